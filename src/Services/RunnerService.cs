/*
 * Manages runners whose source is a git checkout under a configurable root folder. It finds paths,
 * compares the local HEAD commit with the remote HEAD from git ls-remote, syncs the checkout by
 * fetch plus hard reset or by a shallow clone, and builds it. Each build command runs from a
 * temporary cmd script that first sets up the MSVC environment and the Cargo path. A runner counts
 * as installed only when its exe exists inside the checkout, and BuildAsync needs a .git folder,
 * so UpdateSourceAsync must run first; InstallOrUpdateAsync chains the two. A successful build
 * records the short HEAD in config.InstalledVersions, and a later BuildAsync uses it to skip
 * rebuilding.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using AmericasLauncher.Models;

namespace AmericasLauncher.Services;

/// <summary>
/// Instala, actualiza y compila un runner:
///   1. Comprueba sus dependencias (git / rustup / MSVC) e instala las que falten.
///   2. Clona (o actualiza con `git fetch` + reset) su repositorio en sources\&lt;id&gt; bajo la raíz de runners.
///   3. Compila desde ese código con vcvars64.bat + los comandos de build del perfil.
/// </summary>
public sealed class RunnerService
{
    /// <summary>
    /// Ensures each profile dependency before a sync or build; a false result from it aborts the
    /// caller.
    /// </summary>
    private readonly DependencyService _dependencies = new();

    /// <summary>
    /// Empty or whitespace means fall back to Paths.Root; it is read on every path computation, so
    /// changing it moves every later path.
    /// </summary>
    public static string CustomRunnersRoot { get; set; } = "";

    /// <summary>
    /// Empty or whitespace selects the LocalAppData default; otherwise this folder is used as is.
    /// </summary>
    public static string CustomCacheRoot { get; set; } = "";

    /// <summary>Carpeta raíz de los runners (la personalizada si se configuró una).</summary>
    public static string EffectiveRunnersRoot =>
        string.IsNullOrWhiteSpace(CustomRunnersRoot) ? Paths.Root : CustomRunnersRoot;

    /// <summary>
    /// Example: with root C:\R and Id "x" the checkout is C:\R\sources\x.
    /// </summary>
    public static string SourceDir(RunnerProfile p) => Path.Combine(EffectiveRunnersRoot, "sources", p.Id);

    /// <summary>
    /// p.Exe is relative to the checkout, so the build must leave its output at that path;
    /// IsInstalled and the process lookup both depend on it.
    /// </summary>
    public static string ExePath(RunnerProfile p) => Path.Combine(SourceDir(p), p.Exe);

    /// <summary>Cachés de pipelines de render bajo LocalAppData\victory\cache.</summary>
    public static string PipelineCacheDir =>
        string.IsNullOrWhiteSpace(CustomCacheRoot)
            ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "victory", "cache")
            : CustomCacheRoot;

    /// <summary>
    /// Recursively sums the size of every file under <paramref name="path"/>.
    /// Returns 0 if the directory does not exist or is not accessible.
    /// </summary>
    public static long GetDirectorySize(string path)
    {
        // A missing directory counts as zero bytes rather than an error.
        if (!Directory.Exists(path)) return 0L;
        long total = 0L;
        // If enumeration itself fails partway, the outer catch returns the total gathered so far.
        try
        {
            foreach (string file in Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories))
            {
                // Files that vanish or cannot be read are skipped, so the sum can undercount.
                try { total += new FileInfo(file).Length; }
                catch { /* skip unreadable entries */ }
            }
        }
        catch { }
        return total;
    }

    /// <summary>Formats a byte count as "12.3 MB" / "1.02 GB" etc.</summary>
    public static string FormatBytes(long bytes)
    {
        string[] units = { "B", "KB", "MB", "GB", "TB" };
        double value = bytes;
        int unitIndex = 0;
        // Divides by 1024 until the value is below 1024 or the last unit is reached, so huge sizes
        // stay in TB. Example: 1536 becomes 1.5 KB.
        while (value >= 1024 && unitIndex < units.Length - 1) { value /= 1024; unitIndex++; }
        // "0.##" drops trailing zeros, so 1024 prints "1 KB". The decimal separator follows the
        // current culture.
        return $"{value:0.##} {units[unitIndex]}";
    }

    /// <summary>
    /// Deletes a directory tree, clearing read-only bits first so that git .git/objects
    /// files (which are read-only) can also be removed. Throws on failure.
    /// </summary>
    public static void DeleteDirectorySafe(string path)
    {
        if (!Directory.Exists(path)) return;
        // Attributes are cleared on every file first, because Directory.Delete fails on read-only
        // files. Any exception from either step reaches the caller.
        foreach (string file in Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories))
            File.SetAttributes(file, FileAttributes.Normal);
        Directory.Delete(path, recursive: true);
    }

    public bool IsInstalled(RunnerProfile p) => File.Exists(ExePath(p));

    /// <summary>Mata cualquier instancia del runner que siga abierta (p.ej. tras salir al menú).</summary>
    public static int KillRunnerProcesses(RunnerProfile p)
    {
        int killed = 0;
        foreach (Process proc in FindRunnerProcesses(p))
        {
            // Kills the whole process tree. Failures are ignored and not counted, so the result is
            // the number actually killed; every process is disposed either way.
            try { proc.Kill(entireProcessTree: true); killed++; }
            catch { }
            finally { proc.Dispose(); }
        }
        return killed;
    }

    /// <summary>
    /// CPU acumulado (kernel + user) and the number of processes of this runner, or zero.
    /// </summary>
    public static (TimeSpan Cpu, int Count) GetRunnerCpuTime(RunnerProfile p)
    {
        TimeSpan cpu = TimeSpan.Zero;
        int count = 0;
        foreach (Process proc in FindRunnerProcesses(p))
        {
            try
            {
                // TotalProcessorTime can throw for a process that has already exited; such a
                // process is neither counted nor added.
                cpu += proc.TotalProcessorTime;
                count++;
            }
            catch { }
            finally { proc.Dispose(); }
        }
        return (cpu, count);
    }

    /// <summary>Processes running with the path of the installation exe (not just the same name).</summary>
    private static List<Process> FindRunnerProcesses(RunnerProfile p)
    {
        // Normalises the expected path so it can be compared with each process's module path,
        // ignoring case.
        string exe = Path.GetFullPath(ExePath(p));
        var found = new List<Process>();
        // Candidates are found by file name and then filtered by full path. Matched processes are
        // returned undisposed and the caller must dispose them; the rest are disposed here.
        foreach (Process proc in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exe)))
        {
            try
            {
                string? path = proc.MainModule?.FileName;
                if (path != null && string.Equals(Path.GetFullPath(path), exe, StringComparison.OrdinalIgnoreCase))
                {
                    found.Add(proc);
                    // Skips the Dispose below so the matched process stays usable for the caller.
                    continue;
                }
            }
            catch
            {
                // No access to the module (different session) — not ours.
            }
            proc.Dispose();
        }
        return found;
    }

    /// <summary>Commit del código local (o "" si aún no se descargó).</summary>
    public async Task<string> GetInstalledVersionAsync(RunnerProfile p, CancellationToken ct = default)
    {
        string dir = SourceDir(p);
        // Returns the short hash; a missing .git folder or any git failure gives "".
        if (!Directory.Exists(Path.Combine(dir, ".git"))) return "";
        try { return await GetHeadAsync(dir, ct); }
        catch { return ""; }
    }

    /// <summary>
    /// Compara el commit local con la punta del repositorio del runner (`git ls-remote`).
    /// </summary>
    public async Task<UpdateStatus> CheckForUpdateAsync(
        RunnerProfile p, CancellationToken ct = default, bool sourceOnly = false)
    {
        // sourceOnly checks for the .git folder instead of the built exe.
        if (sourceOnly ? !HasSource(p) : !IsInstalled(p)) return UpdateStatus.NotInstalled;

        try
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
            // One 20-second budget covers both git calls. A timeout or a cancelled ct ends in the
            // catch and yields Unknown rather than an exception.
            cts.CancelAfter(TimeSpan.FromSeconds(20));

            // The full hash is needed because the remote hash is compared as 40 characters.
            string local = await GetHeadAsync(SourceDir(p), cts.Token, full: true);
            if (local == "") return UpdateStatus.Unknown;

            // Both the output callback and the later read take the same lock on this list.
            var lines = new List<string>();
            int code = await ProcessRunner.RunAsync(
                "git", $"ls-remote \"{p.GitUrl}\" HEAD", null,
                s => { lock (lines) lines.Add(s); }, cts.Token);

            if (code != 0) return UpdateStatus.Unknown;

            string remote;
            // Takes the first trimmed line whose first 40 characters are hex, as in "<40
            // hex>\tHEAD", and keeps those 40; warning lines are skipped.
            lock (lines)
                remote = lines.Select(l => l.Trim()).FirstOrDefault(l =>
                        l.Length >= 40 && l[..40].All(Uri.IsHexDigit))?[..40] ?? "";
            if (remote == "") return UpdateStatus.Unknown;

            return string.Equals(local, remote, StringComparison.OrdinalIgnoreCase)
                ? UpdateStatus.UpToDate
                : UpdateStatus.UpdateAvailable;
        }
        catch
        {
            return UpdateStatus.Unknown;
        }
    }

    /// <summary>
    /// Very fast health check: just runs `git ls-remote` (a few KB) to see whether the
    /// remote repository is reachable, and does not clone or build anything.
    /// </summary>
    public async Task<RunnerHealthState> CheckHealthAsync(RunnerProfile p, CancellationToken ct = default)
    {
        try
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
            // Reachability is checked first, so an unreachable remote reports Broken even when the
            // runner is installed.
            cts.CancelAfter(TimeSpan.FromSeconds(15));

            var lines = new List<string>();
            int code = await ProcessRunner.RunAsync(
                "git", $"ls-remote \"{p.GitUrl}\" HEAD", null,
                s => { lock (lines) lines.Add(s); }, cts.Token);

            if (code != 0) return RunnerHealthState.Broken;
            // When git exits with 0, the runner is reported NotInstalled without comparing any
            // commits if its exe is missing.
            if (!IsInstalled(p)) return RunnerHealthState.NotInstalled;

            // The remote is reachable: compare the local commit.
            string local = await GetHeadAsync(SourceDir(p), cts.Token, full: true);
            string remote;
            lock (lines)
                remote = lines.Select(l => l.Trim()).FirstOrDefault(l => l.Length >= 40 && l[..40].All(Uri.IsHexDigit))?[..40] ?? "";

            // If either hash is missing the result is UpToDate, not an unknown state.
            if (local != "" && remote != "" && !string.Equals(local, remote, StringComparison.OrdinalIgnoreCase))
                return RunnerHealthState.UpdateAvailable;

            return RunnerHealthState.UpToDate;
        }
        catch
        {
            // Any exception, including the 15-second timeout, falls back on the exe check alone.
            return IsInstalled(p) ? RunnerHealthState.UpToDate : RunnerHealthState.NotInstalled;
        }
    }

    public static bool HasSource(RunnerProfile p) => Directory.Exists(Path.Combine(SourceDir(p), ".git"));

    /// <summary>Commit of the local source, or "" if it has not been downloaded yet.</summary>
    public async Task<string> GetSourceVersionAsync(RunnerProfile p, CancellationToken ct = default)
    {
        if (!HasSource(p)) return "";
        try { return await GetHeadAsync(SourceDir(p), ct); }
        catch { return ""; }
    }

    /// <summary>Syncs the local source with the repository of the runner's configured <c>git_url</c>, without building.</summary>
    public async Task<bool> UpdateSourceAsync(RunnerProfile p, Action<string> log, bool reviewStep = true, CancellationToken ct = default)
    {
        // reviewStep only changes log wording and adds the final "Review" hint; it does not change
        // what git does.
        string notBuilt = reviewStep ? " Nothing was built." : "";
        log($"=== {p.Name}: checking git ===");

        // 1) Dependencies needed to download (git)
        foreach (Dependency dep in p.Dependencies.Where(d => string.Equals(d.Check, "command:git", StringComparison.OrdinalIgnoreCase)))
            if (!await _dependencies.EnsureAsync(dep, log, ct)) return false;

        string dir = SourceDir(p);
        // An empty value marks a fresh clone, which picks the first branch of the report below.
        string before = "";

        if (HasSource(p))
        {
            // The full hash is used both for the same-commit test and for the log and diff range.
            before = await GetHeadAsync(dir, ct, full: true);
            log(reviewStep ? "=== Updating source (download only, nothing is built) ===" : "=== Updating source ===");
            // Contact the same repository URL that the runner profile points to (a Custom Runner uses your fork).
            if (await ProcessRunner.RunAsync("git", "fetch --prune origin", dir, log, ct) != 0)
            {
                log("[!!] git fetch failed.");
                return false;
            }
            // Branch de seguimiento si existe; si no, origin/HEAD del remoto.
            string tracking = await ProcessRunner.RunAndCaptureAsync("git", "rev-parse --abbrev-ref --symbolic-full-name @{u}", dir, ct);
            // Uses the upstream of the current branch if one exists, else origin/HEAD. The hard
            // reset discards local changes to tracked files.
            string upstream = string.IsNullOrWhiteSpace(tracking) ? "origin/HEAD" : tracking.Trim();
            if (await ProcessRunner.RunAsync("git", $"reset --hard {upstream}", dir, log, ct) != 0)
            {
                log("[!!] git reset failed.");
                return false;
            }
        }
        else
        {
            log(reviewStep ? "=== Downloading source (nothing is built) ===" : "=== Downloading source ===");
            // A folder without .git is removed first, because git clone will not clone into a
            // non-empty directory.
            if (Directory.Exists(dir)) Directory.Delete(dir, recursive: true);
            // The clone target's parent (the sources folder) may not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(dir)!);
            // --depth 1 downloads only the latest commit.
            if (await ProcessRunner.RunAsync("git", $"clone --depth 1 \"{p.GitUrl}\" \"{dir}\"", null, log, ct) != 0)
            {
                log("[!!] git clone failed.");
                log("If it says the repository was not found, the runner may have been deleted or the URL is wrong (for a Custom Runner, check the GitHub URL in Settings). The launcher never asks for a GitHub login.");
                return false;
            }
        }

        string after = await GetHeadAsync(dir, ct, full: true);
        // Abbreviates to 7 characters, while shorter strings are kept as they are; for example, ""
        // stays "".
        string after7 = after.Length > 7 ? after[..7] : after;

        if (before == "")
        {
            log($"[ok] Source downloaded ({after7}).{notBuilt}");
        }
        else if (string.Equals(before, after, StringComparison.OrdinalIgnoreCase))
        {
            log($"[ok] Source is already up to date ({after7}). Nothing new was downloaded.");
            // An unchanged checkout returns here, so the review hint is not logged.
            return true;
        }
        else
        {
            string before7 = before.Length > 7 ? before[..7] : before;
            log($"[ok] Source updated {before7} -> {after7}.{notBuilt} New commits:");
            // Lists up to 30 new commits; TrimEnd removes the \r that remains after splitting on
            // \n.
            foreach (string line in (await ProcessRunner.RunAndCaptureAsync("git", $"log --oneline --no-decorate -n 30 {before}..{after}", dir, ct))
                         .Split('\n', StringSplitOptions.RemoveEmptyEntries))
                log("    " + line.TrimEnd());

            string stat = await ProcessRunner.RunAndCaptureAsync("git", $"diff --shortstat {before} {after}", dir, ct);
            if (!string.IsNullOrWhiteSpace(stat)) log("   " + stat.Trim());
        }

        if (reviewStep) log($"Review the source in {dir}, then click 'Build'.");
        return true;
    }

    /// <summary>Updates the source from the profile's 'git_url' repository and then builds it.</summary>
    public async Task<bool> InstallOrUpdateAsync(RunnerProfile p, AppConfig config, Action<string> log, CancellationToken ct = default)
    {
        // reviewStep is false, so the sync logs no review hint before the build starts.
        if (!await UpdateSourceAsync(p, log, reviewStep: false, ct)) return false;
        return await BuildAsync(p, config, log, ct);
    }

    public async Task<bool> BuildAsync(RunnerProfile p, AppConfig config, Action<string> log, CancellationToken ct = default)
    {
        if (!HasSource(p))
        {
            log($"[!!] {p.Name} has no source yet. Click 'Update Source' first.");
            return false;
        }

        log($"=== {p.Name}: checking requirements ===");
        // Every dependency is ensured in order; the first one that fails aborts the build.
        foreach (Dependency dep in p.Dependencies)
            if (!await _dependencies.EnsureAsync(dep, log, ct)) return false;

        // Windows 10 SDK: LNK1181 si el linker no encuentra kernel32.lib (Build Tools sin SDK).
        if (p.Dependencies.Any(d => d.Check == "vsbuildtools"))
            if (!await DependencyService.EnsureWindowsSdkAsync(log, ct)) return false;

        string dir = SourceDir(p);
        // The short hash is both the value stored in InstalledVersions and the one compared
        // against it.
        string head = await GetHeadAsync(dir, ct);

        // Forces a rebuild when AgilityService.Needed is set and the existing exe fails
        // HasExports.
        bool force = AgilityService.Needed && IsInstalled(p) && !AgilityService.HasExports(ExePath(p));
        // Skips the build only if the exe exists, no rebuild is forced, and the recorded hash
        // equals the current short HEAD.
        if (IsInstalled(p) && !force && config.InstalledVersions.TryGetValue(p.Id, out string? built) &&
            string.Equals(built, head, StringComparison.OrdinalIgnoreCase))
        {
            log($"Already built from this source ({head}).");
            // A skipped build still runs EnsureRuntimeAsync on the existing exe.
            await AgilityService.EnsureRuntimeAsync(ExePath(p), log, ct);
            return true;
        }
        if (force) log("Windows 10: this runner was built without the D3D12 Agility SDK; building it again.");

        log($"=== Building {head} from the local source (this can take several minutes) ===");

        // Agility SDK build environment for the commands in p.BuildCommands.
        IReadOnlyDictionary<string, string>? buildEnv =
            await AgilityService.BuildEnvironmentAsync(log, dir, ct);

        // The DependencyService lookup is tried first and the fixed-folder scan second. The manual
        // LIB/INCLUDE paths are used only when both fail.
        string? vcvars = await DependencyService.FindVcvars64Async(ct) ?? FindVcvars64();
        (string libPaths, string includePaths)? manualEnv = vcvars == null ? DependencyService.FindMsvcEnvironment() : null;
        if (vcvars == null && manualEnv == null)
            log("[!!] vcvars64.bat was not found and the MSVC / Windows SDK folders could not be used: the build may fail to find link.exe or msvcrt.lib.");
        else if (manualEnv != null)
            log("[..] vcvars64.bat was not found: using the MSVC and Windows SDK folders directly.");

        // One fixed script path in the temp folder is overwritten for each command.
        string buildScript = Path.Combine(Path.GetTempPath(), "AmericasLauncher-build.cmd");
        foreach (string cmd in p.BuildCommands)
        {
            log("> " + cmd);
            // Each command gets a fresh script that switches the console to code page 65001
            // (UTF-8) before running anything.
            var lines = new List<string> { "@echo off", "chcp 65001 >NUL" };
            if (vcvars != null)
            {
                lines.Add("set \"VSCMD_SKIP_SENDTELEMETRY=1\"");
                // vcvars output is suppressed, so the LIB check below is the only sign that it did
                // not set up the environment.
                lines.Add($"call \"{vcvars}\" >NUL 2>&1");
                lines.Add("if not defined LIB echo [!!] vcvars did not set LIB: the Windows SDK or C++ tools are not installed correctly.");
            }
            if (manualEnv != null)
            {
                // Prepends the found paths, keeping any LIB or INCLUDE that is already set.
                lines.Add($"set \"LIB={manualEnv.Value.libPaths};%LIB%\"");
                lines.Add($"set \"INCLUDE={manualEnv.Value.includePaths};%INCLUDE%\"");
            }
            // CARGO_HOME, if set, overrides the default %USERPROFILE%\.cargo.
            lines.Add("set \"AL_CARGO_BIN=%USERPROFILE%\\.cargo\\bin\"");
            lines.Add("if defined CARGO_HOME set \"AL_CARGO_BIN=%CARGO_HOME%\\bin\"");
            // The Cargo bin folder is added to PATH only if rustup.exe exists there.
            lines.Add("if exist \"%AL_CARGO_BIN%\\rustup.exe\" set \"PATH=%AL_CARGO_BIN%;%PATH%\"");
            lines.Add(cmd);
            // Passes the command's exit code out as the script's exit code, which RunAsync
            // returns.
            lines.Add("exit /b %ERRORLEVEL%");
            // Written without a BOM, because cmd would read BOM bytes as part of the first line.
            await File.WriteAllLinesAsync(buildScript, lines,
                new UTF8Encoding(encoderShouldEmitUTF8Identifier: false), ct);

            bool duplicateSymbols = false;
            // /d skips cmd AutoRun commands, and the doubled quotes satisfy cmd's /c quoting rules
            // for a path with spaces.
            int code = await ProcessRunner.RunAsync("cmd.exe", $"/d /c \"\"{buildScript}\"\"", dir,
                line =>
                {
                    // The linker codes LNK2005 and LNK1169 mark duplicate symbols, which triggers
                    // the single retry below.
                    if (line.Contains("LNK2005", StringComparison.Ordinal) ||
                        line.Contains("LNK1169", StringComparison.Ordinal))
                        duplicateSymbols = true;
                    log(line);
                }, ct, buildEnv);

            // El runner ya exporta D3D12SDKVersion/D3D12SDKPath: los exports del launcher
            // chocan en el linker. Reintenta sin ellos.
            if (code != 0 && duplicateSymbols && buildEnv != null)
            {
                log("[!!] Duplicate D3D12SDKVersion / D3D12SDKPath symbols: the runner exports them itself. Building again without the launcher's exports.");
                // buildEnv stays null for the retry and for every later command in the loop.
                buildEnv = null;
                code = await ProcessRunner.RunAsync("cmd.exe", $"/d /c \"\"{buildScript}\"\"", dir, log, ct);
            }

            // Any failing command stops the remaining ones, and InstalledVersions is left
            // unchanged.
            if (code != 0)
            {
                log($"[!!] Command failed with exit code {code}.");
                // The SDK hint is shown for exit code 1181 and also whenever no Windows SDK is
                // detected.
                if (code == 1181 || !DependencyService.HasWindowsSdk())
                    log("[!!] LNK1181 means the linker cannot find a system library. Install \"Windows 11 SDK\" (or Windows 10 SDK) with the Visual Studio Installer (Modify on Build Tools), then run Install / Update (or Build) again.");
                return false;
            }
        }

        // Success of all commands is not enough; the exe must also exist at p.Exe.
        if (!IsInstalled(p))
        {
            log($"[!!] Build finished, but '{p.Exe}' was not found.");
            return false;
        }

        if (AgilityService.Needed)
        {
            if (AgilityService.HasExports(ExePath(p)))
                await AgilityService.EnsureRuntimeAsync(ExePath(p), log, ct);
            else
                log("[!!] Windows 10: the built runner has no D3D12 Agility SDK exports; it may fail with \"the device supports SM 0x65 only\" (not a Rust/cargo runner?).");
        }

        // The hash is recorded only after every check has passed.
        config.InstalledVersions[p.Id] = head;
        log($"[ok] {p.Name} is ready ({head}).");
        return true;
    }

    /// <summary>
    /// Returns the first output line trimmed, or "" on a nonzero exit. Exceptions from the process
    /// run reach the caller.
    /// </summary>
    private static async Task<string> GetHeadAsync(string dir, CancellationToken ct, bool full = false)
    {
        var lines = new List<string>();
        int code = await ProcessRunner.RunAsync(
            "git", full ? "rev-parse HEAD" : "rev-parse --short HEAD", dir,
            s => { lock (lines) lines.Add(s); }, ct);
        lock (lines)
            return code != 0 ? "" : lines.FirstOrDefault()?.Trim() ?? "";
    }

    private static string FindVcvars64()
    {
        // Folders are searched in order: Program Files (x86) first, then each listed version, then
        // each edition; the first vcvars64.bat found wins.
        string pf86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        string pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        string[] bases = [pf86, pf];
        string[] versions = ["2022", "2019", "18"];
        string[] skus = ["BuildTools", "Community", "Professional", "Enterprise"];

        foreach (string baseDir in bases)
        {
            // GetFolderPath returns an empty string when the folder does not exist, and such a
            // base is skipped.
            if (string.IsNullOrEmpty(baseDir)) continue;
            foreach (string ver in versions)
                foreach (string sku in skus)
                {
                    string candidate = Path.Combine(baseDir, "Microsoft Visual Studio", ver, sku,
                                                    "VC", "Auxiliary", "Build", "vcvars64.bat");
                    if (File.Exists(candidate)) return candidate;
                }
        }
        return null;
    }
}
