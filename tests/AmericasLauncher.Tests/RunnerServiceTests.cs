/*
 * Tests RunnerService against a local git repository made in a temp directory. It walks a source
 * through cloning, version reading, update checks and health checks, then follows the failure path
 * when the repository URL points nowhere. Git runs through ProcessRunner.RunAndCaptureAsync with a
 * fixed identity, so commits work without any user configuration. Each profile gets a random id,
 * so concurrent clones do not share a directory.
 */
using AmericasLauncher.Models;
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class RunnerServiceTests
{
    private static async Task<string> Git(string dir, string args)
        => (await ProcessRunner.RunAndCaptureAsync("git", "-c user.name=t -c user.email=t@t " + args, dir)).Trim();

    private static async Task<string> Origin()
    {
        var dir = LaunchOptionsServiceTests.TempDir();
        await Git(dir, "init -q -b main");
        // An empty commit gives the new repository a HEAD to clone and compare against.
        await Git(dir, "commit -q --allow-empty -m one");
        return dir;
    }

    private static RunnerProfile Profile(string gitUrl)
        => new() { Id = "t" + Guid.NewGuid().ToString("N"), Name = "T", GitUrl = gitUrl, Exe = "runner.exe" };

    [Fact]
    public async Task SourceIsClonedCheckedAndUpdatedFromTheRepository()
    {
        var origin = await Origin();
        var p = Profile(origin);
        var service = new RunnerService();
        var log = new List<string>();
        Action<string> add = l => { lock (log) log.Add(l); };

        // Before cloning, the version is "" and the source-only check reports NotInstalled.
        Assert.Equal("", await service.GetSourceVersionAsync(p));
        Assert.Equal(UpdateStatus.NotInstalled, await service.CheckForUpdateAsync(p, sourceOnly: true));
        Assert.True(await service.UpdateSourceAsync(p, add));
        Assert.Contains(log, l => l.StartsWith("[ok] Source downloaded"));
        Assert.Equal(await Git(origin, "rev-parse --short HEAD"), await service.GetSourceVersionAsync(p));
        Assert.Equal(UpdateStatus.UpToDate, await service.CheckForUpdateAsync(p, sourceOnly: true));
        // A full check and the health check stay NotInstalled until the runner executable exists,
        // even though the source is current.
        Assert.Equal(UpdateStatus.NotInstalled, await service.CheckForUpdateAsync(p));
        Assert.Equal(RunnerHealthState.NotInstalled, await service.CheckHealthAsync(p));

        // An empty file at ExePath is enough to count as installed.
        File.WriteAllText(RunnerService.ExePath(p), "");
        Assert.Equal(RunnerHealthState.UpToDate, await service.CheckHealthAsync(p));
        await Git(origin, "commit -q --allow-empty -m two");
        // A new upstream commit makes both the update check and the health check report an update.
        Assert.Equal(UpdateStatus.UpdateAvailable, await service.CheckForUpdateAsync(p));
        Assert.Equal(RunnerHealthState.UpdateAvailable, await service.CheckHealthAsync(p));

        log.Clear();
        Assert.True(await service.UpdateSourceAsync(p, add));
        Assert.Contains(log, l => l.StartsWith("[ok] Source updated"));
        // The update log includes the new commit's subject, "two".
        Assert.Contains(log, l => l.EndsWith(" two"));
        Assert.Equal(await Git(origin, "rev-parse --short HEAD"), await service.GetSourceVersionAsync(p));

        log.Clear();
        Assert.True(await service.UpdateSourceAsync(p, add));
        // A third update with nothing new is still a success.
        Assert.Contains(log, l => l.StartsWith("[ok] Source is already up to date"));
    }

    [Fact]
    public async Task UnreachableRepositoryFailsEachCheck()
    {
        var p = Profile(await Origin());
        var service = new RunnerService();
        // First a real clone plus an executable, so the later checks fail only because of the URL.
        Assert.True(await service.UpdateSourceAsync(p, _ => { }));
        File.WriteAllText(RunnerService.ExePath(p), "");
        var missing = Profile(p.GitUrl + "-missing");
        var log = new List<string>();

        p.GitUrl = missing.GitUrl;
        // An installed runner whose remote cannot be reached reports Unknown for updates and
        // Broken for health.
        Assert.Equal(UpdateStatus.Unknown, await service.CheckForUpdateAsync(p));
        Assert.Equal(RunnerHealthState.Broken, await service.CheckHealthAsync(p));
        Assert.False(await service.UpdateSourceAsync(missing, l => { lock (log) log.Add(l); }));
        Assert.Contains("[!!] git clone failed.", log);
        // A failed clone leaves no source directory behind.
        Assert.False(RunnerService.HasSource(missing));
    }
}
