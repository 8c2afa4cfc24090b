using System.Diagnostics;
using System.Text.RegularExpressions;
using AmericasLauncher.Models;

namespace AmericasLauncher.Services;

/// <summary>
/// Starts a built runner (RunnerService.ExePath) for the chosen game. The arguments are the
/// profile's LaunchArgs, the recommended preset's, then the saved extra arguments; the
/// placeholders {sourceDir}, {gameFolder}, {gameExe} and {file:...} are expanded in them as in
/// the saved variables.
/// </summary>
public sealed class GameLauncher
{
    /// <summary>The variable that opens the console of the runners that read it (UsesConsoleEnv).</summary>
    public const string ConsoleEnvName = "XCL_CONSOLE";

    /// <summary>
    /// Input and output are redirected: output lines go to log, and the returned process takes
    /// input. onProcessEnsured runs once the process has exited; cancelling kills its tree.
    /// </summary>
    public Task<Process> Launch(RunnerProfile profile, string gameFolder, string gameExe, Action<string> log,
        Action onProcessEnsured, CancellationToken cancellationToken, RunnerLaunchOptions? options,
        bool consoleMode, string gpu, bool useRecommended)
    {
        cancellationToken.ThrowIfCancellationRequested();
        string sourceDir = RunnerService.SourceDir(profile);
        string args = profile.LaunchArgs;
        var env = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
        if (useRecommended && profile.PresetFor(gpu) is { } preset)
        {
            foreach (RecommendedSetting setting in preset.Env)
                env[setting.Name] = setting.Value;
            args = (args + " " + preset.Args).Trim();
        }
        // Console mode opens the runner's own console, which reads the lines sent to its input.
        // The "xcl" runner opens it when the variable is set. A runner given --execute runs the
        // game at once, so the flag is left out and the runner waits at its console instead.
        if (consoleMode && profile.UsesConsoleEnv)
            env[ConsoleEnvName] = "1";
        else if (consoleMode && profile.SupportsConsole)
            args = Regex.Replace(args, @"(^|\s)--execute(?=\s|$)", "").Trim();

        args = LaunchOptionsService.ExpandValue(LaunchOptionsService.ComposeArgs(args, options) ?? "",
            sourceDir, gameFolder, gameExe, out string? problem) ?? "";
        if (problem != null) log("[!] Launch arguments: " + problem);
        var saved = LaunchOptionsService.ResolveEnv(options, sourceDir, gameFolder, gameExe, log);

        var start = new ProcessStartInfo
        {
            FileName = RunnerService.ExePath(profile),
            Arguments = args,
            WorkingDirectory = gameFolder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        LaunchOptionsService.Apply(start.Environment, env);
        // The saved variables go in last, so they win over the preset's; an empty one clears it.
        LaunchOptionsService.Apply(start.Environment, saved);
        var process = new Process { StartInfo = start, EnableRaisingEvents = true };
        process.OutputDataReceived += (_, e) => { if (e.Data is not null) log(e.Data); };
        process.ErrorDataReceived += (_, e) => { if (e.Data is not null) log(e.Data); };
        process.Exited += (_, _) => onProcessEnsured();
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        cancellationToken.Register(() =>
        {
            try { process.Kill(entireProcessTree: true); }
            catch { /* Already exited. */ }
        });
        return Task.FromResult(process);
    }
}
