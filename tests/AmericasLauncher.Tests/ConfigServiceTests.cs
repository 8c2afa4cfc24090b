/*
 * Exercises ConfigService's round trip through the config file and its fallback to a default
 * AppConfig when the file holds truncated JSON or a JSON null. Each read uses a fresh instance, so
 * the values must come from disk.
 */
using AmericasLauncher.Models;
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class ConfigServiceTests
{
    [Fact]
    public void SavedSettingsAreReadBack()
    {
        var config = new AppConfig { GameFolder = @"C:\Game", Language = "fa", ShowPreLaunchTips = false };
        config.InstalledVersions["xcl"] = "abc1234";
        new ConfigService().Save(config);

        var loaded = new ConfigService().Load();

        Assert.Equal(@"C:\Game", loaded.GameFolder);
        Assert.Equal("fa", loaded.Language);
        Assert.False(loaded.ShowPreLaunchTips);
        Assert.Equal("abc1234", loaded.InstalledVersions["xcl"]);
    }

    [Theory]
    [InlineData("{ \"GameFolder\": ")]
    [InlineData("null")]
    public void DamagedConfigGivesDefaults(string text)
    {
        // The folder has to exist before the damaged text can be written where a saved config
        // would be.
        Directory.CreateDirectory(Paths.Root);
        File.WriteAllText(Paths.ConfigFile, text);

        var loaded = new ConfigService().Load();

        Assert.Equal("", loaded.GameFolder);
        Assert.True(loaded.ShowPreLaunchTips);
        Assert.Empty(loaded.InstalledVersions);
    }
}
