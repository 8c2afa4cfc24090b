/*
 * Tests that LaunchOptionsStore keeps options per runner id in a JSON file. A fresh store reads
 * back what another store saved. A file that does not parse shows up in LoadProblem, is moved to
 * file + ".bad" by the next Save, and that move is announced once through TakeNotice. Each test
 * gets its own temp directory.
 */
using AmericasLauncher.Models;
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class LaunchOptionsStoreTests
{
    private static string NewFile() => Path.Combine(Directory.CreateTempSubdirectory().FullName, "launch-options.json");

    [Fact]
    public void SavedOptionsAreReadByANewStore()
    {
        var file = NewFile();
        var store = new LaunchOptionsStore(file);
        store.Set("xcl", new RunnerLaunchOptions { ExtraArgs = "-x", Env = { ["A"] = "1" } });

        // A null result from Save is treated as success.
        Assert.Null(store.Save());

        var loaded = new LaunchOptionsStore(file).Get("xcl")!;
        Assert.Equal("-x", loaded.ExtraArgs);
        Assert.Equal("1", loaded.Env["A"]);
        Assert.Null(new LaunchOptionsStore(file).Get("custom"));
    }

    [Fact]
    public void DamagedFileIsReportedAndKeptAsideOnSave()
    {
        var file = NewFile();
        // The JSON is cut off, so loading it must fail.
        File.WriteAllText(file, "{ \"xcl\": ");
        var store = new LaunchOptionsStore(file);

        Assert.NotNull(store.LoadProblem);
        store.Set("xcl", new RunnerLaunchOptions());
        Assert.Null(store.Save());

        Assert.Null(store.LoadProblem);
        // TakeNotice hands out the notice once and then returns null.
        Assert.Contains(".bad", store.TakeNotice());
        Assert.Null(store.TakeNotice());
        // The damaged content is kept unchanged beside the new file.
        Assert.Equal("{ \"xcl\": ", File.ReadAllText(file + ".bad"));
        Assert.Null(new LaunchOptionsStore(file).LoadProblem);
    }
}
