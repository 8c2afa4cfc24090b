using System.Diagnostics;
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
    /// <summary>The variable that the VIctory runner (UsesConsoleEnv) reads the console mode from.</summary>
    public const string ConsoleEnvName = "VICTORY_CONSOLE";

    /// <summary>
    /// Input and output are redirected: output lines go to log, and the returned process takes
    /// input. onExited runs once the process has exited; cancelling kills its tree.
    /// </summary>
    public Task<Process> Launch(RunnerProfile profile, string gameFolder, string gameExe, Action<string> log,
        Action onExited, CancellationToken cancellationToken, RunnerLaunchOptions? options,
        string consoleMode, string gpu, bool useRecommended)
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
        // The console mode is the Xbox model the game runs as, "series-s" or "series-x". The "xcl"
        // runner reads it from the variable, a runner given --execute from --console; others
        // have no choice of model.
        if (profile.UsesConsoleEnv)
            env[ConsoleEnvName] = consoleMode;
        else if (profile.SupportsConsole)
            args = (args + " --console " + consoleMode).Trim();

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
        process.Exited += (_, _) => onExited();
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
