/*
 * Checks GameLauncher.Launch end to end by putting a /bin/sh script where the runner executable is
 * expected and reading back what it echoes: its arguments, chosen environment variables and a line
 * read from stdin. Runner writes the script and returns its profile. Each test passes Launch an
 * output callback and an end callback, then waits on TaskCompletionSources with a ten-second
 * limit. The tests need a Unix platform because they rely on a shebang script and SetUnixFileMode.
 */
using AmericasLauncher.Models;
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class GameLauncherTests
{
    /// <summary>A sh script standing in for the built runner, where RunnerService.ExePath looks.</summary>
    private static RunnerProfile Runner(string id, string launchArgs, string script)
    {
        var profile = new RunnerProfile { Id = id, Exe = "runner.sh", LaunchArgs = launchArgs };
        var exe = RunnerService.ExePath(profile);
        Directory.CreateDirectory(Path.GetDirectoryName(exe)!);
        File.WriteAllText(exe, "#!/bin/sh\n" + script);
        // Without the execute bit the runner script could not be started as a program.
        File.SetUnixFileMode(exe, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        return profile;
    }

    [Fact]
    public async Task RunsTheRunnerWithComposedArgsAndEnvAndReportsTheEnd()
    {
        // The script prints its arguments and four variables, then blocks on read until the test
        // writes to stdin.
        var profile = Runner("xcl", "\"{gameExe}\"",
            "echo \"args:$*\"\necho \"env:$PRESET $SAVED $HOME $VICTORY_CONSOLE\"\nread line\necho \"in:$line\"\n");
        // The "amd" preset adds "-fast" after the profile's launch args and sets PRESET and SAVED.
        profile.Recommended["amd"] = new RecommendedPreset
        {
            Args = "-fast",
            Env = [new RecommendedSetting { Name = "PRESET", Value = "p" }, new RecommendedSetting { Name = "SAVED", Value = "x" }],
        };
        // User options override the preset: SAVED becomes the expanded game folder, and HOME set
        // to "" is cleared, which leaves the empty gap between the two spaces in the expected env
        // line.
        var options = new RunnerLaunchOptions { ExtraArgs = "-x", Env = { ["SAVED"] = "{gameFolder}", ["HOME"] = "" } };
        var game = Directory.CreateTempSubdirectory().FullName;
        var lines = new List<string>();
        var ended = new TaskCompletionSource();

        // Output arrives on another thread, hence the lock; with the last argument true the
        // console mode reaches the script as VICTORY_CONSOLE.
        var process = await new GameLauncher().Launch(profile, game, "/g/game.exe", s => { lock (lines) lines.Add(s); },
            () => ended.TrySetResult(), CancellationToken.None, options, "series-s", "amd", true);
        process.StandardInput.WriteLine("hi");
        await ended.Task.WaitAsync(TimeSpan.FromSeconds(10));
        process.WaitForExit();

        // Argument order is launch args, then preset args, then extra args; the shell has already
        // removed the quotes around {gameExe}.
        Assert.Equal(["args:/g/game.exe -fast -x", $"env:p {game}  series-s", "in:hi"], lines);
    }

    [Fact]
    public async Task ConsoleModeGoesAsArgumentAndCancellingKills()
    {
        // The 30-second sleep means only cancellation can end the script within the test's wait.
        var profile = Runner("console-test", "--execute \"{gameExe}\"", "echo \"args:$*\"\nsleep 30\n");
        var line = new TaskCompletionSource<string>();
        var ended = new TaskCompletionSource();
        using var cts = new CancellationTokenSource();

        var process = await new GameLauncher().Launch(profile, Path.GetTempPath(), "/g/game.exe", s => line.TrySetResult(s),
            () => ended.TrySetResult(), cts.Token, null, "series-x", "nvidia", false);
        // With the last argument false the console mode is appended as "--console series-x", and
        // no preset args appear because this profile defines none.
        Assert.Equal("args:--execute /g/game.exe --console series-x", await line.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        cts.Cancel();
        await ended.Task.WaitAsync(TimeSpan.FromSeconds(10));

        // HasExited is true long before the sleep would finish, so cancelling the token killed the
        // process.
        Assert.True(process.HasExited);
    }
}
