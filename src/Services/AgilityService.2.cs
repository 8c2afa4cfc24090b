using System.IO.Compression;
using System.Linq;

namespace AmericasLauncher.Services;

/// <summary>
/// Windows 10 support for runners built against the D3D12 Agility SDK: the
/// executable has to export D3D12SDKVersion and D3D12SDKPath, and the matching
/// runtime libraries have to sit in a D3D12 folder beside it.
/// </summary>
public static class AgilityService
{
    /// <summary>The Agility SDK version the exports declare.</summary>
    public const int SdkVersion = 620;

    /// <summary>
    /// PackageVersion, PackageUrl, PackageSha256, SdkVersion and the 620 inside ExportsSource
    /// describe one release (1.620.2 declares version 620), so a change to one needs all five
    /// changed together.
    /// </summary>
    private const string PackageVersion = "1.620.2";
    /// <summary>
    /// Lowercase hex; HashMatches compares it ignoring case because Convert.ToHexString returns
    /// uppercase.
    /// </summary>
    private const string PackageSha256 = "70489669c2bbeaf318b62d72b0ac3e753d521387bfc848c9763791c4e920bfcc";

    /// <summary>
    /// Rust source for the exports; compiled once to an object file and put on the
    /// runner's link line.
    /// </summary>
    private const string ExportsSource =
        "//! D3D12 Agility SDK exports, linked into a runner's executable by AmericasLauncher.\r\n" +
        "#![no_std]\r\n" +
        "#![allow(non_upper_case_globals)]\r\n" +
        "#[no_mangle]\r\n" +
        "#[used]\r\n" +
        "pub static D3D12SDKVersion: u32 = 620;\r\n" +
        "#[no_mangle]\r\n" +
        "#[used]\r\n" +
        "pub static D3D12SDKPath: &[u8; 9] = &[0x2E, 0x5C, 0x44, 0x33, 0x44, 0x31, 0x32, 0x5C, 0x00];";

    private static readonly string PackageUrl =
        "https://api.nuget.org/v3-flatcontainer/microsoft.direct3d.d3d12/1.620.2/microsoft.direct3d.d3d12.1.620.2.nupkg";
    /// <summary>
    /// Both are taken from build/native/bin/x64 in the package, and both present beside the
    /// executable counts as already installed.
    /// </summary>
    private static readonly string[] RuntimeDlls = new string[] { "D3D12Core.dll", "d3d12SDKLayers.dll" };
    private static readonly System.Net.Http.HttpClient Http =
        new System.Net.Http.HttpClient { Timeout = System.TimeSpan.FromMinutes(5) };

    /// <summary>
    /// Holds the cached exports object file, its source and the downloaded package.
    /// </summary>
    private static string WorkDir
    {
        get { return System.IO.Path.Combine(Paths.Root, "agility"); }
    }

    /// <summary>Windows builds below 22000 (Windows 10); AMERICAS_AGILITY=1/0 forces it on or off.</summary>
    public static bool Needed
    {
        get
        {
            string diagnostics = System.Environment.GetEnvironmentVariable("AMERICAS_AGILITY");
            if (diagnostics == "1") return true;
            if (diagnostics == "0") return false;
            // Example: build 19045 gives true, build 22000 gives false. The environment variable
            // is read first so the path can be forced on or off on any build.
            return System.OperatingSystem.IsWindows() &&
                System.Environment.OSVersion.Version.Build < 22000;
        }
    }

    /// <summary>
    /// Environment for `cargo build` / `cargo run`: links the Agility SDK exports
    /// into a runner on Windows 10 (CARGO_ENCODED_RUSTFLAGS).
    /// null when Windows 10 support is not needed, when `sourceDir` already defines
    /// D3D12SDKVersion itself (a second definition would collide), or when the
    /// exports cannot be made.
    /// </summary>
    public static async System.Threading.Tasks.Task<System.Collections.Generic.IReadOnlyDictionary<string, string>>
        BuildEnvironmentAsync(System.Action<string> log, string sourceDir = null,
        System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
    {
        if (!Needed) return null;
        if (sourceDir != null && SourceDefinesExports(sourceDir))
        {
            log("[ok] Windows 10: this runner exports the D3D12 Agility SDK symbols itself; the launcher adds nothing.");
            return null;
        }

        // Cached per SDK version.
        string obj = System.IO.Path.Combine(WorkDir, "agility-exports-" + SdkVersion + ".obj");
        // The cache key is only the SDK version, so an object file built from an older
        // ExportsSource with the same SdkVersion is reused until it is deleted from WorkDir.
        if (!System.IO.File.Exists(obj))
        {
            System.IO.Directory.CreateDirectory(WorkDir);
            string source = System.IO.Path.Combine(WorkDir, "agility-exports.rs");
            await System.IO.File.WriteAllTextAsync(source, ExportsSource, ct);

            log("[..] Windows 10: making the D3D12 Agility SDK exports for the runner");
            // The toolchain override makes rustc emit an MSVC object for link.exe; no_std with
            // panic=abort keeps std and unwinding references out of the object.
            string arguments = "+stable-x86_64-pc-windows-msvc --edition 2021 --crate-type=lib --emit=obj " +
                "-C codegen-units=1 -C opt-level=1 -C panic=abort \"" + source + "\" -o \"" + obj + "\"";
            int exit = await ProcessRunner.RunAsync("rustc", arguments, WorkDir, log, ct);
            // Exit code 0 alone is not taken as proof; the object file must exist too.
            if (exit != 0 || !System.IO.File.Exists(obj))
            {
                log("[!!] Could not make the Agility SDK exports: the runner is built without " +
                    "Windows 10 support.");
                return null;
            }
        }

        // CARGO_ENCODED_RUSTFLAGS entries are separated by 0x1F.
        string flags = string.Join('\x1F',
            new string[] { "-Clink-arg=" + obj, "-Clink-arg=/EXPORT:D3D12SDKVersion,DATA",
                           "-Clink-arg=/EXPORT:D3D12SDKPath,DATA" });
        log("[ok] Windows 10: the runner is built with the D3D12 Agility SDK exports");
        // Cargo uses CARGO_ENCODED_RUSTFLAGS in place of RUSTFLAGS, so RUSTFLAGS from the caller's
        // environment do not apply to this build.
        return new System.Collections.Generic.Dictionary<string, string>
            { { "CARGO_ENCODED_RUSTFLAGS", flags } };
    }

    /// <summary>
    /// Makes sure the D3D12 runtime libraries sit beside the executable.
    /// Returns true when nothing is needed or they are in place; the package is
    /// fetched once, checked against its SHA-256 and cached.
    /// </summary>
    public static async System.Threading.Tasks.Task<bool> EnsureRuntimeAsync(string exePath,
        System.Action<string> log, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
    {
        if (!Needed) return true;

        // A runner that exports another SDK version fetches its own runtime.
        int? exported = ExportedSdkVersion(exePath);
        // A null version (no export, or an unreadable file) falls through to installing this
        // launcher's own SDK version.
        if (exported.HasValue && exported.Value != SdkVersion)
            return await EnsureRunnerRuntimeAsync(exePath, log, ct);

        string target = System.IO.Path.Combine(
            System.IO.Path.GetDirectoryName(exePath), "D3D12");
        // Only the presence of the files is checked; their contents are not compared with the
        // package.
        if (RuntimeDlls.All(delegate (string dll)
            { return System.IO.File.Exists(System.IO.Path.Combine(target, dll)); }))
            return true;

        try
        {
            System.IO.Directory.CreateDirectory(WorkDir);
            string package = System.IO.Path.Combine(WorkDir,
                "microsoft.direct3d.d3d12." + PackageVersion + ".nupkg");
            // A cached package is hashed again on every install, and a mismatch triggers a fresh
            // download.
            if (!System.IO.File.Exists(package) || !HashMatches(package))
            {
                log("[..] Windows 10: downloading the D3D12 Agility SDK " + PackageVersion + " (nuget.org)");
                // Downloading under a ".part" name means an interrupted or wrong download never
                // takes the package name.
                string partial = package + ".part";
                using (System.IO.FileStream file = System.IO.File.Create(partial))
                using (System.IO.Stream body = await Http.GetStreamAsync(PackageUrl, ct))
                    await body.CopyToAsync(file, ct);
                // The using blocks have closed the file by this point, so the whole body is
                // hashed.
                if (!HashMatches(partial))
                {
                    System.IO.File.Delete(partial);
                    log("[!!] The Agility SDK package is not the expected one (SHA-256 differs): not installed.");
                    return false;
                }
                // The overwrite replaces a cached package that failed its hash check.
                System.IO.File.Move(partial, package, overwrite: true);
            }

            System.IO.Directory.CreateDirectory(target);
            using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(package))
            {
                foreach (string dll in RuntimeDlls)
                {
                    System.IO.Compression.ZipArchiveEntry entry =
                        archive.GetEntry("build/native/bin/x64/" + dll) ??
                        throw new System.IO.InvalidDataException(dll + " is missing from the package");
                    entry.ExtractToFile(System.IO.Path.Combine(target, dll), overwrite: true);
                }
            }
            log("[ok] Windows 10: D3D12 Agility SDK " + PackageVersion + " installed in " + target);
            return true;
        }
        catch (System.OperationCanceledException)
        {
            // Cancellation goes back to the caller and is not logged as an install failure.
            throw;
        }
        catch (System.Exception exception)
        {
            log("[!!] Could not install the D3D12 Agility SDK: " + exception.Message);
            return false;
        }
    }

    /// <summary>
    /// True when the checked-out repository already mentions D3D12SDKVersion in its
    /// own source files, so the launcher must not add a second definition.
    /// </summary>
    private static readonly System.Collections.Generic.HashSet<string> IgnoredDirectories =
        new System.Collections.Generic.HashSet<string>(
            new string[] { "target", ".git", "node_modules", "docs", "tests" },
            System.StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Depth-first walk; a directory with an ignored name is skipped at any depth and in any case,
    /// so a nested "tests" folder is skipped too.
    /// </summary>
    public static bool SourceDefinesExports(string sourceDir)
    {
        try
        {
            if (!System.IO.Directory.Exists(sourceDir)) return false;
            System.Collections.Generic.Stack<string> pending =
                new System.Collections.Generic.Stack<string>();
            pending.Push(sourceDir);
            while (pending.Count > 0)
            {
                string directory = pending.Pop();
                foreach (string child in System.IO.Directory.EnumerateDirectories(directory))
                {
                    if (!IgnoredDirectories.Contains(System.IO.Path.GetFileName(child)))
                        pending.Push(child);
                }
                foreach (string file in System.IO.Directory.EnumerateFiles(directory))
                {
                    string extension = System.IO.Path.GetExtension(file).ToLowerInvariant();
                    if (extension != ".rs" && extension != ".c" && extension != ".cc" &&
                        extension != ".cpp" && extension != ".h" && extension != ".def")
                        continue;
                    // Files over MaxSourceFile (4 MiB, 4,194,304 bytes) are not read.
                    if (new System.IO.FileInfo(file).Length > MaxSourceFile) continue;
                    // Plain case-sensitive text match, so a comment or string that names the
                    // symbol also counts as a definition.
                    if (System.IO.File.ReadAllText(file).Contains("D3D12SDKVersion",
                            System.StringComparison.Ordinal)) return true;
                }
            }
        }
        catch
        {
            // An unreadable tree counts as not defining the exports.
        }
        return false;
    }

    private const long MaxSourceFile = 4L * 1024 * 1024;

    /// <summary>
    /// The D3D12SDKVersion value the executable exports, or null when it exports
    /// none or cannot be read.
    /// </summary>
    public static int? ExportedSdkVersion(string exePath)
    {
        try { return ReadExportedUInt32(System.IO.File.ReadAllBytes(exePath), "D3D12SDKVersion"); }
        catch { return null; }
    }

    /// <summary>
    /// Lets a runner fetch its own D3D12 runtime with its 'get-d3d12' command when
    /// D3D12/D3D12Core.dll is not beside it yet.
    /// </summary>
    public static async System.Threading.Tasks.Task<bool> EnsureRunnerRuntimeAsync(string exePath,
        System.Action<string> log, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
    {
        string directory = System.IO.Path.GetDirectoryName(exePath);
        string core = System.IO.Path.Combine(directory, "D3D12", "D3D12Core.dll");
        // Only D3D12Core.dll is checked; if it already exists the runner is not started.
        if (System.IO.File.Exists(core)) return true;

        try
        {
            log("[..] Windows 10: the runner asks for its own D3D12 runtime version; " +
                "running its 'get-d3d12'");
            // The runner runs in its own directory, where it places the D3D12 folder.
            int exit = await ProcessRunner.RunAsync(exePath, "get-d3d12", directory, log, ct);
            if (exit == 0 && System.IO.File.Exists(core)) return true;
            log("[!!] 'get-d3d12' did not finish. Run it yourself: " + exePath + " get-d3d12");
        }
        catch (System.OperationCanceledException)
        {
            throw;
        }
        catch (System.Exception exception)
        {
            log("[!!] Could not run 'get-d3d12': " + exception.Message);
        }
        return false;
    }

    /// <summary>
    /// Copies the D3D12 folder of one executable beside another, when the source has
    /// one and the target does not.
    /// </summary>
    public static void CopyRuntimeFolder(string fromExe, string toExe, System.Action<string> log)
    {
        try
        {
            string sourceDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fromExe), "D3D12");
            string targetDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(toExe), "D3D12");
            if (!System.IO.File.Exists(System.IO.Path.Combine(sourceDir, "D3D12Core.dll"))) return;
            // An existing runtime at the target is never replaced; File.Copy without overwrite
            // throws on a name clash, and that is logged below. Subdirectories of the source
            // folder are not copied.
            if (System.IO.File.Exists(System.IO.Path.Combine(targetDir, "D3D12Core.dll"))) return;
            System.IO.Directory.CreateDirectory(targetDir);
            foreach (string file in System.IO.Directory.EnumerateFiles(sourceDir))
                System.IO.File.Copy(file, System.IO.Path.Combine(targetDir, System.IO.Path.GetFileName(file)), false);
            log("[ok] Windows 10: D3D12 runtime copied to " + targetDir);
        }
        catch (System.Exception exception)
        {
            log("[!!] Could not copy the D3D12 runtime: " + exception.Message);
        }
    }

    private static bool HashMatches(string path)
    {
        using (System.IO.FileStream file = System.IO.File.OpenRead(path))
        {
            string actual = System.Convert.ToHexString(
                System.Security.Cryptography.SHA256.HashData(file));
            return string.Equals(actual, PackageSha256, System.StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>True when the executable itself exports D3D12SDKVersion.</summary>
    public static bool HasExports(string exePath)
    {
        try { return ExportNames(System.IO.File.ReadAllBytes(exePath)).Contains("D3D12SDKVersion"); }
        catch { return false; }
    }

    /// <summary>
    /// Reads a 64-bit PE image only. A read past the end of the array throws from BitConverter;
    /// ExportedSdkVersion turns that into null.
    /// </summary>
    internal static int? ReadExportedUInt32(byte[] image, string symbol)
    {
        int table;
        int sections;
        int I32(int at) { return System.BitConverter.ToInt32(image, at); }
        int U16(int at) { return System.BitConverter.ToUInt16(image, at); }
        // Relative virtual address -> file offset through the section headers.
        int offset(int rva)
        {
            for (int i = 0; i < sections; i++)
            {
                // Section headers are 40 bytes: VirtualSize at +8, VirtualAddress at +12,
                // SizeOfRawData at +16, PointerToRawData at +20. Example: RVA 0x3010 in a section
                // at 0x3000 with raw data at 0x2400 maps to file offset 0x2410.
                int header = table + i * 40;
                int size = System.Math.Max(I32(header + 8), I32(header + 16));
                int address = I32(header + 12);
                if (rva >= address && rva < address + size)
                    return rva - address + I32(header + 20);
            }
            // -1 means the RVA lies in no section, for example inside the headers.
            return -1;
        }

        // IMAGE_DOS_SIGNATURE 'MZ', IMAGE_NT_SIGNATURE 'PE\0\0',
        // IMAGE_OPTIONAL_HDR64_MAGIC; IMAGE_DIRECTORY_ENTRY_EXPORT is the first directory.
        if (image.Length < 0x40 || U16(0) != 0x5A4D) return null;
        int lfanew = I32(0x3C);
        if (lfanew <= 0 || lfanew + 24 > image.Length || I32(lfanew) != 0x00004550) return null;
        sections = U16(lfanew + 6);
        // The section table follows the 4-byte signature, the 20-byte file header and the optional
        // header, whose size is stored at lfanew + 20.
        table = lfanew + 24 + U16(lfanew + 20);
        int optional = lfanew + 24;
        if (U16(optional) != 0x20B) return null;
        // In the PE32+ optional header the data directories begin at offset 112; this value is an
        // RVA.
        int exportDirectory = I32(optional + 112);
        if (exportDirectory == 0) return null;

        int exports = offset(exportDirectory);
        if (exports < 0) return null;
        // Export directory fields: NumberOfFunctions +20, NumberOfNames +24, AddressOfFunctions
        // +28, AddressOfNames +32, AddressOfNameOrdinals +36.
        int functionCount = I32(exports + 20);
        int count = I32(exports + 24);
        int functions = offset(I32(exports + 28));
        int names = offset(I32(exports + 32));
        int ordinals = offset(I32(exports + 36));
        // The 65536 cap bounds the loop when a count field is corrupt.
        if (functions < 0 || names < 0 || ordinals < 0 || count < 0 || count > 65536) return null;

        for (int i = 0; i < count; i++)
        {
            int rva = I32(names + i * 4);
            int name = offset(rva);
            if (name < 0) continue;
            int stop = System.Array.IndexOf(image, (byte)0, name);
            // No terminator (-1) or an empty name skips the entry.
            if (stop <= name) continue;
            if (System.Text.Encoding.ASCII.GetString(image, name, stop - name) != symbol) continue;

            // The name ordinal indexes the function table directly; it carries no ordinal base.
            int ordinal = U16(ordinals + i * 2);
            if (ordinal >= functionCount) return null;
            // For a DATA export the function entry is the RVA of the variable, so its first four
            // bytes are the value, for example 620.
            int value = offset(I32(functions + ordinal * 4));
            if (value < 0 || value + 4 > image.Length) return null;
            return I32(value);
        }
        return null;
    }

    /// <summary>
    /// Same header walk as ReadExportedUInt32, but any mismatch gives an empty set; exceptions
    /// still reach HasExports.
    /// </summary>
    internal static System.Collections.Generic.HashSet<string> ExportNames(byte[] image)
    {
        System.Collections.Generic.HashSet<string> names =
            new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal);
        int I32(int at) { return System.BitConverter.ToInt32(image, at); }
        int U16(int at) { return System.BitConverter.ToUInt16(image, at); }
        int table;
        int sections;
        // Relative virtual address -> file offset through the section headers.
        int offset(int rva)
        {
            for (int i = 0; i < sections; i++)
            {
                int header = table + i * 40;
                int size = System.Math.Max(I32(header + 8), I32(header + 16));
                int address = I32(header + 12);
                if (rva >= address && rva < address + size)
                    return rva - address + I32(header + 20);
            }
            return -1;
        }

        if (image.Length < 0x40 || U16(0) != 0x5A4D) return names;
        int lfanew = I32(0x3C);
        if (lfanew <= 0 || lfanew + 24 > image.Length || I32(lfanew) != 0x00004550) return names;
        sections = U16(lfanew + 6);
        table = lfanew + 24 + U16(lfanew + 20);
        int optional = lfanew + 24;
        if (U16(optional) != 0x20B) return names;
        int exportRva = I32(optional + 112);
        if (exportRva == 0) return names;

        int exports = offset(exportRva);
        if (exports < 0) return names;
        int count = I32(exports + 24);
        int namesRva = offset(I32(exports + 32));
        if (namesRva < 0 || count < 0 || count > 65536) return names;
        for (int i = 0; i < count; i++)
        {
            int name = offset(I32(namesRva + i * 4));
            if (name < 0) continue;
            int stop = System.Array.IndexOf(image, (byte)0, name);
            if (stop > name)
                names.Add(System.Text.Encoding.ASCII.GetString(image, name, stop - name));
        }
        return names;
    }
}
