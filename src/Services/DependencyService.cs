/*
 * Checks whether the build prerequisites described by a dependency record are present, and
 * installs the missing ones. Commands are found with where.exe, and the Visual Studio C++ tools
 * and Windows SDK are found with vswhere plus folder scans. EnsureAsync calls IsInstalledAsync,
 * runs winget when the check fails, and re-reads PATH so new tools become visible. For Build Tools
 * it then tries to add the C++ workload through ModifyVsAsync before checking once more.
 * FindVcvars64Async and FindMsvcEnvironment give callers either the vcvars64.bat path or ready LIB
 * and INCLUDE strings. Failures come back as false or null with log lines prefixed [ok], [..] or
 * [!!], except a missing winget in EnsureAsync, which throws.
 */
using System.Linq;

namespace AmericasLauncher.Services;

public sealed class DependencyService
{
    /// <summary>
    /// Reads the machine and user PATH from the registry again: tools installed by winget
    /// become visible without restarting the launcher.
    /// </summary>
    public static void RefreshPath()
    {
        // An absent value becomes an empty string, so the joined list then only gains an empty
        // segment next to the separator.
        string machine = System.Environment.GetEnvironmentVariable("Path", System.EnvironmentVariableTarget.Machine) ?? "";
        string user = System.Environment.GetEnvironmentVariable("Path", System.EnvironmentVariableTarget.User) ?? "";
        // Machine entries come before user entries. Any %VAR% references left in the stored values
        // are expanded here, before the list is used for lookups.
        string merged = System.Environment.ExpandEnvironmentVariables(machine + ";" + user);
        // This replaces the whole process PATH, so entries that were added only to this process
        // are lost. Child processes started afterwards, such as where.exe, inherit the new value.
        System.Environment.SetEnvironmentVariable("Path", merged, System.EnvironmentVariableTarget.Process);
    }

    /// <param name="ct">Long-running checks (the VS Build Tools scan) stop here.</param>
    public async System.Threading.Tasks.Task<bool> IsInstalledAsync(
        AmericasLauncher.Models.Dependency d, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
    {
        // The comparison is ordinal and case-sensitive. For example, "command:git" checks for
        // "git" on PATH.
        if (d.Check.StartsWith("command:", System.StringComparison.Ordinal))
            return await IsCommandAvailableAsync(d.Check.Substring("command:".Length), ct);
        if (d.Check == "vsbuildtools")
            return await HasVcToolsAsync(ct);
        // An unrecognised Check value always counts as missing, so EnsureAsync will attempt an
        // install every time it is called.
        return false;
    }

    public static async System.Threading.Tasks.Task<bool> IsCommandAvailableAsync(string command,
        System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
    {
        // where.exe exits with 0 only when it finds a match on the process PATH, so its output is
        // discarded. RefreshPath must run first for tools installed during this session to be
        // found.
        int exit = await ProcessRunner.RunAsync("where.exe", command, null, delegate(string _) {}, ct);
        return exit == 0;
    }

    private static string VsInstallerDir
    {
        get
        {
            // The Visual Studio Installer, including vswhere.exe and setup.exe, is looked up under
            // the x86 Program Files folder.
            return System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86),
                "Microsoft Visual Studio", "Installer");
        }
    }

    private static async System.Threading.Tasks.Task<System.Collections.Generic.List<string>> VswhereAsync(string args,
        System.Threading.CancellationToken ct)
    {
        string vswhere = System.IO.Path.Combine(VsInstallerDir, "vswhere.exe");
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
        // Without vswhere the result is an empty list, which every caller reads as "nothing
        // found".
        if (!System.IO.File.Exists(vswhere)) return lines;
        // The exit code is ignored and only the output lines count. The output callback may not
        // run on the caller's thread, so the adds and the final read share a lock on the list.
        await ProcessRunner.RunAsync(vswhere, args,
            null, delegate(string s) { lock (lines) lines.Add(s.Trim()); }, ct);
        // Blank lines are dropped, so Count > 0 means vswhere printed at least one real result.
        lock (lines)
            return lines.Where(delegate(string l) { return l.Length > 0; }).ToList();
    }

    /// <summary>
    /// Visual Studio without the C++ workload has no link.exe and no Windows
    /// libraries, and nothing can be built.
    /// </summary>
    private static async System.Threading.Tasks.Task<bool> HasVcToolsAsync(System.Threading.CancellationToken ct)
    {
        // The first check asks vswhere for any product that registers the x86/x64 VC tools
        // component.
        if ((await VswhereAsync("-products * -requires Microsoft.VisualStudio.Component.VC.Tools.x86.x64 " +
            "-property installationPath", ct)).Count > 0)
            return true;
        // The second check asks vswhere for a link.exe under any MSVC version folder, in case the
        // component is not reported.
        if ((await VswhereAsync("-products * -find VC\\Tools\\MSVC\\**\\bin\\Hostx64\\x64\\link.exe", ct)).Count > 0)
            return true;
        // The last resort scans both Program Files roots for <product>\<sku>\VC\Tools\MSVC and any
        // link.exe below that folder.
        foreach (string programFiles in new string[] {
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86),
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) })
        {
            // An IO error under one root, such as denied access, abandons that root and moves on
            // to the next.
            try
            {
                string folder = System.IO.Path.Combine(programFiles, "Microsoft Visual Studio");
                if (!System.IO.Directory.Exists(folder)) continue;
                foreach (string product in System.IO.Directory.EnumerateDirectories(folder))
                {
                    foreach (string sku in System.IO.Directory.EnumerateDirectories(product))
                    {
                        string msvc = System.IO.Path.Combine(sku, "VC", "Tools", "MSVC");
                        if (System.IO.Directory.Exists(msvc) &&
                            System.IO.Directory.EnumerateFiles(msvc, "link.exe", System.IO.SearchOption.AllDirectories).Any())
                            return true;
                    }
                }
            }
            catch { }
        }
        return false;
    }

    private static System.Threading.Tasks.Task<bool> AddVcWorkloadAsync(System.Action<string> log,
        System.Threading.CancellationToken ct)
    {
        return ModifyVsAsync("--add Microsoft.VisualStudio.Workload.VCTools --includeRecommended",
            "Visual Studio is installed, but without the C++ tools. Adding the " +
            "\"Desktop development with C++\" workload", log, ct);
    }

    private static async System.Threading.Tasks.Task<bool> ModifyVsAsync(string addArgs, string what,
        System.Action<string> log, System.Threading.CancellationToken ct)
    {
        // With -latest, vswhere reports at most one installation, so installs[0] is the one that
        // gets modified.
        var installs = await VswhereAsync("-products * -prerelease -latest -property installationPath", ct);
        string setup = System.IO.Path.Combine(VsInstallerDir, "setup.exe");
        // When there is no installation to modify, the method returns false without logging
        // anything.
        if (installs.Count == 0 || !System.IO.File.Exists(setup)) return false;

        log("[..] " + what + " — accept the Windows permission prompt and wait...");
        // --wait keeps setup.exe alive until the change is done, so the exit of the process means
        // the modification has finished.
        var info = new System.Diagnostics.ProcessStartInfo
        {
            FileName = setup,
            Arguments = $"modify --installPath \"{installs[0]}\" {addArgs} --passive --norestart --wait",
            UseShellExecute = true, // required for Verb=runas
            Verb = "runas"
        };
        try
        {
            using (var proc = System.Diagnostics.Process.Start(info))
            {
                // Process.Start can return null, and that case is reported as failure.
                if (proc == null) return false;
                await proc.WaitForExitAsync(ct);
                log($"[..] Visual Studio Installer finished (exit code {proc.ExitCode}).");
                // Any exit code returns true. Callers decide success by checking the disk again,
                // not by this result.
                return true;
            }
        }
        catch (System.ComponentModel.Win32Exception) // prompt cancelled
        {
            log("[!!] The permission prompt was cancelled.");
            return false;
        }
    }

    /// <summary>
    /// The Windows SDK (kernel32.lib and friends) is a separate part of the C++
    /// workload; the plain workload does not include it, and without it every
    /// linker invocation fails with LNK1104.
    /// </summary>
    public static bool HasWindowsSdk()
    {
        try
        {
            string libRoot = System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86),
                "Windows Kits", "10", "Lib");
            // Any version folder under Windows Kits\10\Lib counts, as long as it holds
            // um\x64\kernel32.lib.
            return System.IO.Directory.Exists(libRoot) &&
                System.IO.Directory.EnumerateDirectories(libRoot)
                    .Any(delegate(string v)
                        { return System.IO.File.Exists(System.IO.Path.Combine(v, "um", "x64", "kernel32.lib")); });
        }
        catch { return false; }
    }

    /// <summary>
    /// Makes sure the linker will find the Windows libraries: installs the SDK beside
    /// Visual Studio (one UAC prompt), with winget as a fallback.
    /// </summary>
    public static async System.Threading.Tasks.Task<bool> EnsureWindowsSdkAsync(System.Action<string> log,
        System.Threading.CancellationToken ct)
    {
        if (HasWindowsSdk())
        {
            return true;
        }

        log("[..] The Windows SDK is missing (the linker needs kernel32.lib). Installing it...");
        // The result is not used; the HasWindowsSdk check that follows decides what happens next.
        await ModifyVsAsync("--add Microsoft.VisualStudio.Component.Windows11SDK.22621 --includeRecommended",
            "Adding the Windows SDK to Visual Studio Build Tools", log, ct);

        // winget is tried only when the Visual Studio route left the SDK missing. If winget cannot
        // be started, the exception is swallowed so that the final check still logs guidance.
        if (!HasWindowsSdk())
        {
            try
            {
                await ProcessRunner.RunAsync("winget",
                    "install --id Microsoft.WindowsSDK.10.0.22621 --exact " +
                    "--accept-package-agreements --accept-source-agreements --silent",
                    null, Filter(log), ct);
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        if (HasWindowsSdk())
        {
            log("[ok] Windows SDK installed.");
            return true;
        }
        log("[!!] The Windows SDK could not be installed automatically. Open the Visual Studio " +
            "Installer, click Modify on Build Tools and tick \"Windows 11 SDK\" (or \"Windows 10 SDK\") " +
            "under Desktop development with C++, then try again.");
        return false;
    }

    public static async System.Threading.Tasks.Task<string> FindVcvars64Async(
        System.Threading.CancellationToken ct)
    {
        // Returns null when vswhere is absent or when the installation has no vcvars64.bat.
        var installs = await VswhereAsync("-products * -prerelease -latest -property installationPath", ct);
        foreach (string installation in installs)
        {
            string candidate = System.IO.Path.Combine(installation, "VC", "Auxiliary", "Build", "vcvars64.bat");
            if (System.IO.File.Exists(candidate)) return candidate;
        }
        return null;
    }

    /// <summary>
    /// LIB and INCLUDE for the newest MSVC tool set and Windows SDK found on disk, so
    /// that link.exe finds KERNEL32 and the rest outside a developer prompt.
    /// null when either is missing.
    ///
    /// Folder names are searched generically, not fixed to one Visual Studio or one
    /// MSVC / SDK version.
    /// </summary>
    public static System.Nullable<System.ValueTuple<string, string>> FindMsvcEnvironment()
    {
        try
        {
            string toolSet = null;
            // ProgramFiles is searched before ProgramFilesX86. The first root that yields a usable
            // tool set wins, even if the other root holds a newer one.
            foreach (string programFiles in new string[] {
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles),
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86) })
            {
                string folder = System.IO.Path.Combine(programFiles, "Microsoft Visual Studio");
                if (!System.IO.Directory.Exists(folder)) continue;
                // The search walks <product>\<sku>\VC\Tools\MSVC\<version>, keeps versions that
                // contain lib\x64\msvcrt.lib, sorts them by folder name as text, and takes the
                // last one. For example, 14.38.33130 sorts after 14.29.30133 because '3' > '2' at
                // the fourth character.
                string latest = System.IO.Directory.EnumerateDirectories(folder)
                    .SelectMany(delegate(string product)
                        { return System.IO.Directory.EnumerateDirectories(product); })
                    .Select(delegate(string sku)
                        { return System.IO.Path.Combine(sku, "VC", "Tools", "MSVC"); })
                    .Where(delegate(string dir)
                        { return System.IO.Directory.Exists(dir); })
                    .SelectMany(delegate(string dir)
                        { return System.IO.Directory.EnumerateDirectories(dir); })
                    .Where(delegate(string tool)
                        { return System.IO.File.Exists(System.IO.Path.Combine(tool, "lib", "x64", "msvcrt.lib")); })
                    .OrderBy(delegate(string tool) { return System.IO.Path.GetFileName(tool); }, System.StringComparer.OrdinalIgnoreCase)
                    .LastOrDefault();
                if (latest != null) { toolSet = latest; break; }
            }
            if (toolSet == null) return null;

            string kitRoot = System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86),
                "Windows Kits", "10");
            // All candidates share the Lib parent, so sorting the full paths orders them by
            // version folder. For example, 10.0.22621.0 is picked over 10.0.19041.0.
            string sdk = System.IO.Directory.Exists(System.IO.Path.Combine(kitRoot, "Lib"))
                ? System.IO.Directory.EnumerateDirectories(System.IO.Path.Combine(kitRoot, "Lib"))
                    .Where(delegate(string v)
                        { return System.IO.File.Exists(System.IO.Path.Combine(v, "um", "x64", "kernel32.lib")); })
                    .OrderBy(delegate(string v) { return v; }, System.StringComparer.OrdinalIgnoreCase)
                    .LastOrDefault()
                : null;
            if (sdk == null) return null;
            // The same version name selects the matching Include folders under the kit root.
            string sdkVersion = System.IO.Path.GetFileName(sdk);

            // The tool set's own libraries come first, followed by the SDK's ucrt and um
            // libraries.
            string lib = string.Join(';',
                System.IO.Path.Combine(toolSet, "lib", "x64"),
                System.IO.Path.Combine(sdk, "ucrt", "x64"),
                System.IO.Path.Combine(sdk, "um", "x64"));
            string include = string.Join(';',
                System.IO.Path.Combine(toolSet, "include"),
                System.IO.Path.Combine(kitRoot, "Include", sdkVersion, "ucrt"),
                System.IO.Path.Combine(kitRoot, "Include", sdkVersion, "um"),
                System.IO.Path.Combine(kitRoot, "Include", sdkVersion, "shared"),
                System.IO.Path.Combine(kitRoot, "Include", sdkVersion, "winrt"));
            // The tuple converts to the nullable return type. Any exception during the scan
            // returns null instead.
            return (lib, include);
        }
        catch { return null; }
    }

    /// <summary>Installs a dependency if it is missing.</summary>
    public async System.Threading.Tasks.Task<bool> EnsureAsync(AmericasLauncher.Models.Dependency d, System.Action<string> log,
        System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
    {
        if (await IsInstalledAsync(d, ct))
        {
            log("[ok] " + d.Name + " is already installed.");
            return true;
        }

        log("[..] Installing " + d.Name + " with winget. A Windows permission prompt may appear and this can take a while.");
        // --exact makes winget match the id exactly rather than by partial search.
        string args = "install --id " + d.WingetId + " --exact --accept-package-agreements --accept-source-agreements";
        // A WingetOverride replaces the installer's own arguments, and --silent is added only when
        // no override is given.
        if (string.IsNullOrWhiteSpace(d.WingetOverride))
            args += " --silent";
        else
            args += " --override \"" + d.WingetOverride + "\"";

        try
        {
            // winget's exit code is ignored; success is judged by the checks that follow.
            await ProcessRunner.RunAsync("winget", args, null, Filter(log), ct);
        }
        catch (System.ComponentModel.Win32Exception)
        {
            // A Win32Exception here means the winget executable could not be launched, and it is
            // turned into a message for the user.
            throw new System.InvalidOperationException(
                "winget was not found. Install or update 'App Installer' from the Microsoft Store, then try again.");
        }

        // The process PATH was fixed when the launcher started, so new tools only become visible
        // after it is re-read.
        RefreshPath();
        // For Build Tools, winget may finish without the C++ workload, so the workload is added
        // through the Visual Studio Installer and the check is repeated.
        if (!await IsInstalledAsync(d, ct) && d.Check == "vsbuildtools")
        {
            await AddVcWorkloadAsync(log, ct);
            RefreshPath();
        }
        if (await IsInstalledAsync(d, ct))
        {
            log("[ok] " + d.Name + " installed.");
            return true;
        }
        log("[!!] " + d.Name + " could not be verified after installation. If the installer finished, " +
            "close and reopen the launcher, then try again. " +
            (d.Check == "vsbuildtools"
                ? "Open the Visual Studio Installer, click Modify on your Build Tools and tick " +
                  "\"Desktop development with C++\"."
                : ""));
        return false;
    }

    private static System.Action<string> Filter(System.Action<string> log)
    {
        // winget draws progress bars; lines without any letter or digit are dropped
        // so the redraws do not flood the view.
        return delegate(string line)
        {
            string clean = line.Trim();
            // Lines of length 0 or 1, and lines with no letter or digit, are dropped. For example,
            // "\" and a bar made only of block characters are dropped, while "Found Git [Git.Git]"
            // is kept.
            if (clean.Length > 1 && clean.Any(char.IsLetterOrDigit))
                log(clean);
        };
    }
}
