/*
 * Loads the bundled runner profiles through ConfigService and fixes their order, the first
 * profile's default GPU and empty build commands, xcl's console variable and amd preset, and that
 * every custom profile has build commands.
 */
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class RunnerProfilesTests
{
    [Fact]
    public void BundledProfilesLoad()
    {
        var profiles = ConfigService.LoadProfiles();

        Assert.Equal(["nvidia", "leila", "xcl", "custom", "custom2", "custom3"], profiles.Select(p => p.Id));
        Assert.Equal("nvidia", profiles[0].DefaultGpu);
        Assert.Empty(profiles[0].BuildCommands);
        Assert.True(profiles[2].UsesConsoleEnv);
        Assert.NotNull(profiles[2].PresetFor("amd"));
        Assert.All(profiles.Where(p => p.IsCustom), p => Assert.NotEmpty(p.BuildCommands));
    }
}
