using System.IO;
using System.IO.Compression;
using System.Net.Http;

namespace AmericasLauncher.Services;

/// <summary>
/// D3D12 Agility SDK support for runners on Windows versions older than
/// Windows 11: the export symbols for runners the launcher builds, and the
/// pinned runtime DLLs beside a runner's executable.
/// Windows 10 support for runners built against the D3D12 Agility SDK: the
/// executable has to export D3D12SDKVersion and D3D12SDKPath, and the matching
/// runtime libraries have to sit in a D3D12 folder beside it.
/// </summary>
public static class AgilityService
{
    /// <summary>
    /// Must equal the D3D12SDKVersion literal in ExportsSource. It is also part of the cached
    /// object's file name and is compared against a runner's own export in EnsureRuntimeAsync.
    /// </summary>
    /// <summary>The Agility SDK version the exports declare.</summary>
    public const int SdkVersion = 620;
    private static readonly string PackageUrl =
        "https://api.nuget.org/v3-flatcontainer/microsoft.direct3d.d3d12/1.620.2/microsoft.direct3d.d3d12.1.620.2.nupkg";
    /// <summary>SHA-256 of the .nupkg.</summary>
    /// <remarks>
    /// Lowercase hex; HashMatches compares it ignoring case because Convert.ToHexString returns
    /// uppercase.
    /// </remarks>
    private const string PackageSha256 = "70489669c2bbeaf318b62d72b0ac3e753d521387bfc848c9763791c4e920bfcc";
    /// <summary>
    /// Both are taken from build/native/bin/x64 in the package, and both present beside the
    /// executable counts as already installed.
    /// </summary>
    private static readonly string[] RuntimeDlls = ["D3D12Core.dll", "d3d12SDKLayers.dll"];
    /// <summary>
    /// Must match the version in PackageUrl. The cached package file is named with it, and
    /// PackageSha256 belongs to that one file.
    /// PackageVersion, PackageUrl, PackageSha256, SdkVersion and the 620 inside ExportsSource
    /// describe one release (1.620.2 declares version 620), so a change to one needs all five
    /// changed together.
    /// </summary>
    private const string PackageVersion = "1.620.2";
    /// <summary>
    /// This timeout covers the whole package download, not just the connection.
    /// </summary>
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromMinutes(5) };
    /// <summary>
    /// Holds the cached exports object file, its source and the downloaded package.
    /// </summary>
    private static string WorkDir => Path.Combine(Paths.Root, "agility");

    /// <summary>
    /// Whether Agility support is needed: AMERICAS_AGILITY=1 or 0 forces the
    /// answer, otherwise it is needed on Windows builds older than 22000.
    /// </summary>
    /// <summary>Windows builds below 22000 (Windows 10); AMERICAS_AGILITY=1/0 forces it on or off.</summary>
    public static bool Needed
    {
        get
        {
            string? flag = Environment.GetEnvironmentVariable("AMERICAS_AGILITY");
            // Only the exact values "1" and "0" override. Any other value falls through to the OS
            // check, and non-Windows hosts then get false.
            if (flag == "1")
            {
                return true;
            }
            if (flag == "0")
            {
                return false;
            }
            // Example: build 19045 gives true, build 22000 gives false. The environment variable
            // is read first so the path can be forced on or off on any build.
            return OperatingSystem.IsWindows() && Environment.OSVersion.Version.Build < 22000;
        }
    }

    /// <summary>
    /// Environment for building: the launcher's exports object and the linker
    /// switches, each inside its own "-Clink-arg=". Null when Agility is not
    /// needed, when the source defines the exports itself, or when the object
    /// could not be made.
    /// Environment for `cargo build` / `cargo run`: links the Agility SDK exports
    /// into a runner on Windows 10 (CARGO_ENCODED_RUSTFLAGS).
    /// null when Windows 10 support is not needed, when `sourceDir` already defines
    /// D3D12SDKVersion itself (a second definition would collide), or when the
    /// exports cannot be made.
    /// </summary>
    public static async Task<IReadOnlyDictionary<string, string>?> BuildEnvironmentAsync(
        Action<string> log, string? sourceDir = null, CancellationToken ct = default)
    {
        if (!Needed)
        {
            return null;
        }
        // The source scan runs only when a directory is given. Without one, the exports object is
        // always linked.
        if (sourceDir is not null && SourceDefinesExports(sourceDir))
        {
            log("[ok] Windows 10: this runner exports the D3D12 Agility SDK symbols itself; the launcher adds nothing.");
            return null;
        }
        // An existing object with this name is reused as is. Because the name carries SdkVersion,
        // a new version builds a fresh object.
        // The cache key is only the SDK version, so an object file built from an older
        // ExportsSource with the same SdkVersion is reused until it is deleted from WorkDir.
        // Cached per SDK version.
        string obj = Path.Combine(WorkDir, $"agility-exports-{SdkVersion}.obj");
        if (!File.Exists(obj))
        {
            Directory.CreateDirectory(WorkDir);
            string source = Path.Combine(WorkDir, "agility-exports.rs");
            await File.WriteAllTextAsync(source, ExportsSource, ct);
            log("[..] Windows 10: making the D3D12 Agility SDK exports for the runner");
            // The toolchain override makes rustc emit an MSVC object for link.exe; no_std with
            // panic=abort keeps std and unwinding references out of the object.
            // A zero exit that produced no object still counts as failure.
            // Exit code 0 alone is not taken as proof; the object file must exist too.
            if (await ProcessRunner.RunAsync("rustc",
                    "+stable-x86_64-pc-windows-msvc --edition 2021 --crate-type=lib --emit=obj "
                    + $"-C codegen-units=1 -C opt-level=1 -C panic=abort \"{source}\" -o \"{obj}\"",
                    WorkDir, log, ct) != 0
                || !File.Exists(obj))
            {
                log("[!!] Could not make the Agility SDK exports: the runner is built without Windows 10 support.");
                return null;
            }
        }
        // Cargo splits this variable only on the 0x1F separator, so an object path with spaces
        // stays one argument. The ",DATA" suffix exports the two statics as data, not as
        // functions.
        // CARGO_ENCODED_RUSTFLAGS entries are separated by 0x1F.
        string encoded = string.Join('\u001F',
            "-Clink-arg=" + obj,
            "-Clink-arg=/EXPORT:D3D12SDKVersion,DATA",
            "-Clink-arg=/EXPORT:D3D12SDKPath,DATA");
        log("[ok] Windows 10: the runner is built with the D3D12 Agility SDK exports");
        // Cargo uses CARGO_ENCODED_RUSTFLAGS in place of RUSTFLAGS, so RUSTFLAGS from the caller's
        // environment do not apply to this build.
        return new Dictionary<string, string> { ["CARGO_ENCODED_RUSTFLAGS"] = encoded };
    }

    /// <summary>
    /// Copies the pinned D3D12 runtime next to a runner. Returns false when
    /// agility is needed but the package could not be installed; true otherwise.
    /// Makes sure the D3D12 runtime libraries sit beside the executable.
    /// Returns true when nothing is needed or they are in place; the package is
    /// fetched once, checked against its SHA-256 and cached.
    /// </summary>
    public static async Task<bool> EnsureRuntimeAsync(string exePath, Action<string> log, CancellationToken ct = default)
    {
        if (!Needed)
        {
            return true;
        }
        // A runner that exports a different SDK version gets its own runtime.
        // A null version (no export, or an unreadable file) falls through to installing this
        // launcher's own SDK version.
        // A runner that exports another SDK version fetches its own runtime.
        if (ExportedSdkVersion(exePath) is { } exported && exported != SdkVersion)
        {
            return await EnsureRunnerRuntimeAsync(exePath, log, ct);
        }
        string target = Path.Combine(Path.GetDirectoryName(exePath)!, "D3D12");
        // Only the presence of the files is checked. DLLs already there are not hashed or
        // version-checked.
        // Only the presence of the files is checked; their contents are not compared with the
        // package.
        if (RuntimeDlls.All(d => File.Exists(Path.Combine(target, d))))
        {
            return true;
        }
        try
        {
            Directory.CreateDirectory(WorkDir);
            // Download the package when it is absent or its hash is wrong.
            string package = Path.Combine(WorkDir, $"microsoft.direct3d.d3d12.{PackageVersion}.nupkg");
            // A cached package is hashed again on every install, and a mismatch triggers a fresh
            // download.
            if (!File.Exists(package) || !HashMatches(package))
            {
                log($"[..] Windows 10: downloading the D3D12 Agility SDK {PackageVersion} (nuget.org)");
                // The download lands in a .part file and is renamed only after its hash matches,
                // so an interrupted download never sits under the package name. File.Create
                // truncates any leftover .part.
                // Downloading under a ".part" name means an interrupted or wrong download never
                // takes the package name.
                string partial = package + ".part";
                // Both streams are closed at the end of this block, before HashMatches opens the
                // file again.
                await using (var file = File.Create(partial))
                await using (var body = await Http.GetStreamAsync(PackageUrl, ct))
                {
                    await body.CopyToAsync(file, ct);
                }
                // The using blocks have closed the file by this point, so the whole body is
                // hashed.
                if (!HashMatches(partial))
                {
                    File.Delete(partial);
                    log("[!!] The Agility SDK package is not the expected one (SHA-256 differs): not installed.");
                    return false;
                }
                // Overwrite covers a cached package whose hash was wrong.
                // The overwrite replaces a cached package that failed its hash check.
                File.Move(partial, package, overwrite: true);
            }
            Directory.CreateDirectory(target);
            using var archive = System.IO.Compression.ZipFile.OpenRead(package);
            foreach (string dll in RuntimeDlls)
            {
                (archive.GetEntry($"build/native/bin/x64/{dll}") ?? throw new InvalidDataException($"{dll} is missing from the package"))
                    .ExtractToFile(Path.Combine(target, dll), overwrite: true);
            }
            log($"[ok] Windows 10: D3D12 Agility SDK {PackageVersion} installed in {target}");
            return true;
        }
        catch (OperationCanceledException)
        {
            // Cancellation reaches the caller instead of being logged as an install failure.
            // Cancellation goes back to the caller and is not logged as an install failure.
            throw;
        }
        catch (Exception e)
        {
            log($"[!!] Could not install the D3D12 Agility SDK: {e.Message}");
            return false;
        }
    }

    private static bool HashMatches(string path)
    {
        using var stream = File.OpenRead(path);
        // ToHexString returns uppercase, so the comparison ignores case against the lowercase
        // constant.
        return string.Equals(Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(stream)), PackageSha256,
            StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Whether this source tree mentions D3D12SDKVersion in one of its source
    /// files (.rs, .c, .cc, .cpp, .h, .def up to 4 MB), skipping build output,
    /// .git, node_modules, docs and tests.
    /// Such a tree needs no exports from the launcher: a second definition would collide.
    /// True when the checked-out repository already mentions D3D12SDKVersion in its
    /// own source files, so the launcher must not add a second definition.
    /// Depth-first walk; a directory with an ignored name is skipped at any depth and in any case,
    /// so a nested "tests" folder is skipped too.
    /// </summary>
    public static bool SourceDefinesExports(string sourceDir)
    {
        // Any IO error, such as access denied, ends the scan with false, so the launcher's own
        // exports get linked.
        try
        {
            if (!Directory.Exists(sourceDir)) return false;
            // Folders are skipped by name at any depth, ignoring case.
            string[] skip = ["target", ".git", "node_modules", "docs", "tests"];
            var pending = new Stack<string>();
            pending.Push(sourceDir);
            while (pending.Count > 0)
            {
                string current = pending.Pop();
                foreach (string directory in Directory.EnumerateDirectories(current))
                {
                    if (!skip.Contains(Path.GetFileName(directory), StringComparer.OrdinalIgnoreCase))
                        pending.Push(directory);
                }
                foreach (string file in Directory.EnumerateFiles(current))
                {
                    string extension = Path.GetExtension(file).ToLowerInvariant();
                    if (extension is not ".rs" and not ".c" and not ".cc" and not ".cpp" and not ".h" and not ".def")
                        continue;
                    // Files over 4 MB (4 × 1024 × 1024 bytes) are skipped unread.
                    if (new FileInfo(file).Length > 4 * 1024 * 1024) continue;
                    // A plain text match, so a mention in a comment also counts.
                    // Plain case-sensitive text match, so a comment or string that names the
                    // symbol also counts as a definition.
                    if (File.ReadAllText(file).Contains("D3D12SDKVersion", StringComparison.Ordinal))
                        return true;
                }
            }
        }
        // An unreadable tree counts as not defining the exports.
        catch { }
        return false;
    }

    /// <summary>
    /// The value a PE's own D3D12SDKVersion export holds, or null when it
    /// exports none or cannot be read.
    /// The D3D12SDKVersion value the executable exports, or null when it exports
    /// none or cannot be read.
    /// </summary>
    public static int? ExportedSdkVersion(string exePath)
    {
        try
        {
            return ReadExportedUInt32(File.ReadAllBytes(exePath), "D3D12SDKVersion");
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Lets a runner fetch its own D3D12 runtime by running its 'get-d3d12'
    /// command. True when D3D12Core.dll is there afterwards (or already was).
    /// Lets a runner fetch its own D3D12 runtime with its 'get-d3d12' command when
    /// D3D12/D3D12Core.dll is not beside it yet.
    /// </summary>
    public static async Task<bool> EnsureRunnerRuntimeAsync(string exePath, Action<string> log,
        CancellationToken ct = default)
    {
        string directory = Path.GetDirectoryName(exePath)!;
        string core = Path.Combine(directory, "D3D12", "D3D12Core.dll");
        // An existing D3D12Core.dll is accepted without checking its version.
        // Only D3D12Core.dll is checked; if it already exists the runner is not started.
        if (File.Exists(core)) return true;
        try
        {
            log("[..] Windows 10: the runner asks for its own D3D12 runtime version; running its 'get-d3d12'");
            // The runner's own directory is the working directory.
            // The runner runs in its own directory, where it places the D3D12 folder.
            if (await ProcessRunner.RunAsync(exePath, "get-d3d12", directory, log, ct) == 0 && File.Exists(core))
                return true;
            log($"[!!] 'get-d3d12' did not finish. Run it yourself: {exePath} get-d3d12");
        }
        catch (OperationCanceledException) { throw; }
        catch (Exception ex)
        {
            log($"[!!] Could not run 'get-d3d12': {ex.Message}");
        }
        return false;
    }

    /// <summary>
    /// Copies one runner's D3D12 runtime folder to another runner. Skipped
    /// when the source has no D3D12Core.dll or the target already has one.
    /// Copies the D3D12 folder of one executable beside another, when the source has
    /// one and the target does not.
    /// </summary>
    public static void CopyRuntimeFolder(string fromExe, string toExe, Action<string> log)
    {
        try
        {
            string from = Path.Combine(Path.GetDirectoryName(fromExe)!, "D3D12");
            string to = Path.Combine(Path.GetDirectoryName(toExe)!, "D3D12");
            // With overwrite false, a file already present in the target throws. The catch below
            // logs it, and files copied before that stay.
            // Subdirectories of the source folder are not copied.
            // An existing runtime at the target is never replaced; File.Copy without overwrite
            // throws on a name clash, and that is logged below. Subdirectories of the source
            // folder are not copied.
            if (!File.Exists(Path.Combine(from, "D3D12Core.dll")) || File.Exists(Path.Combine(to, "D3D12Core.dll")))
                return;
            Directory.CreateDirectory(to);
            foreach (string file in Directory.EnumerateFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), overwrite: false);
            log($"[ok] Windows 10: D3D12 runtime copied to {to}");
        }
        catch (Exception ex)
        {
            log($"[!!] Could not copy the D3D12 runtime: {ex.Message}");
        }
    }

    /// <summary>Whether the exe exports D3D12SDKVersion at all.</summary>
    /// <summary>True when the executable itself exports D3D12SDKVersion.</summary>
    public static bool HasExports(string exePath)
    {
        try
        {
            // A non-PE32+ or unreadable image gives an empty set, hence false.
            return ExportNames(File.ReadAllBytes(exePath)).Contains("D3D12SDKVersion");
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Reads the uint32 the PE's export <paramref name="symbol"/> names
    /// (export directory, name, ordinal, address); null when the image has
    /// no such export or is not PE32+.
    /// Reads a 64-bit PE image only. A read past the end of the array throws from BitConverter;
    /// ExportedSdkVersion turns that into null.
    /// </summary>
    internal static int? ReadExportedUInt32(byte[] image, string symbol)
    {
        // Offsets past the array throw. ExportedSdkVersion catches that and returns null.
        int I32(int at) => BitConverter.ToInt32(image, at);
        int U16(int at) => BitConverter.ToUInt16(image, at);

        // IMAGE_DOS_SIGNATURE 'MZ', IMAGE_NT_SIGNATURE 'PE\0\0',
        // IMAGE_OPTIONAL_HDR64_MAGIC; IMAGE_DIRECTORY_ENTRY_EXPORT is the first directory.
        if (image.Length < 64 || U16(0) != 0x5A4D) return null; // 'MZ'
        // e_lfanew, the PE header's file offset, sits at byte 60 of the DOS header.
        int pe = I32(60);
        if (pe <= 0 || pe + 24 > image.Length || I32(pe) != 0x00004550) return null; // 'PE\0\0'
        // NumberOfSections is at +6 and SizeOfOptionalHeader at +20. The section table starts
        // right after the optional header.
        int sections = U16(pe + 6), optionalSize = U16(pe + 20);
        int optional = pe + 24;
        // A PE32 (32-bit) image returns null, because its data directories sit at different
        // offsets.
        if (U16(optional) != 0x020B) return null; // PE32+ only
        // In a PE32+ optional header, data directory 0 (exports) starts at offset 112, and its
        // first field is the RVA.
        // In the PE32+ optional header the data directories begin at offset 112; this value is an
        // RVA.
        int exportRva = I32(optional + 112);
        if (exportRva == 0) return null; // no export directory

        // The section table follows the 4-byte signature, the 20-byte file header and the optional
        // header, whose size is stored at lfanew + 20.
        int table = optional + optionalSize;
        // Maps an RVA to a file offset through the 40-byte section headers: VirtualSize at +8,
        // VirtualAddress at +12, SizeOfRawData at +16, PointerToRawData at +20. For example, RVA
        // 0x3010 in a section at 0x3000 with raw data at 0x1200 gives 0x1210. An RVA outside every
        // section gives -1.
        // Relative virtual address -> file offset through the section headers.
        int Offset(int rva)
        {
            for (int n = 0; n < sections; n++)
            {
                // Section headers are 40 bytes: VirtualSize at +8, VirtualAddress at +12,
                // SizeOfRawData at +16, PointerToRawData at +20. Example: RVA 0x3010 in a section
                // at 0x3000 with raw data at 0x2400 maps to file offset 0x2410.
                int section = table + n * 40;
                int size = Math.Max(I32(section + 8), I32(section + 16));
                int start = I32(section + 12);
                if (rva >= start && rva < start + size) return rva - start + I32(section + 20);
            }
            // -1 means the RVA lies in no section, for example inside the headers.
            return -1;
        }
        int directory = Offset(exportRva);
        if (directory < 0) return null;
        // Export directory fields: NumberOfFunctions at +20, NumberOfNames at +24, and the
        // function, name and ordinal table RVAs at +28, +32 and +36.
        // Export directory fields: NumberOfFunctions +20, NumberOfNames +24, AddressOfFunctions
        // +28, AddressOfNames +32, AddressOfNameOrdinals +36.
        int functionCount = I32(directory + 20);
        int names = I32(directory + 24), functions = Offset(I32(directory + 28));
        int nameTable = Offset(I32(directory + 32)), ordinals = Offset(I32(directory + 36));
        // The 65536 cap bounds the loop when the header is corrupt.
        // The 65536 cap bounds the loop when a count field is corrupt.
        if (functions < 0 || nameTable < 0 || ordinals < 0 || names < 0 || names > 65536) return null;
        for (int n = 0; n < names; n++)
        {
            int nameAt = Offset(I32(nameTable + n * 4));
            if (nameAt < 0) continue;
            // IndexOf gives -1 when there is no terminator, and such names are skipped.
            int end = Array.IndexOf(image, (byte)0, nameAt);
            // No terminator (-1) or an empty name skips the entry.
            if (end <= nameAt || System.Text.Encoding.ASCII.GetString(image, nameAt, end - nameAt) != symbol) continue;
            // The name ordinal indexes the function table directly. The export Base is not
            // subtracted.
            // The name ordinal indexes the function table directly; it carries no ordinal base.
            int ordinal = U16(ordinals + n * 2);
            if (ordinal >= functionCount) return null;
            // For a DATA export the function entry is the RVA of the variable, so its first four
            // bytes are the value, for example 620.
            int at = Offset(I32(functions + ordinal * 4));
            // Reads the four bytes stored at the export's address, which is the static's initial
            // value in the file.
            return at >= 0 && at + 4 <= image.Length ? I32(at) : null;
        }
        return null;
    }

    /// <summary>
    /// Names a PE64 image exports (header plus export table only); empty when
    /// unreadable or not PE32+.
    /// Same header walk as ReadExportedUInt32, but any mismatch gives an empty set; exceptions
    /// still reach HasExports.
    /// </summary>
    internal static HashSet<string> ExportNames(byte[] image)
    {
        var names = new HashSet<string>(StringComparer.Ordinal);
        int I32(int at) => BitConverter.ToInt32(image, at);
        int U16(int at) => BitConverter.ToUInt16(image, at);

        if (image.Length < 64 || U16(0) != 0x5A4D) return names; // 'MZ'
        int pe = I32(60);
        if (pe <= 0 || pe + 24 > image.Length || I32(pe) != 0x00004550) return names; // 'PE\0\0'
        int sections = U16(pe + 6), optionalSize = U16(pe + 20);
        int optional = pe + 24;
        if (U16(optional) != 0x020B) return names; // PE32+ only
        int exportRva = I32(optional + 112);
        if (exportRva == 0) return names; // no export directory
        int table = optional + optionalSize;
        // Relative virtual address -> file offset through the section headers.
        int Offset(int rva)
        {
            for (int n = 0; n < sections; n++)
            {
                int section = table + n * 40;
                int size = Math.Max(I32(section + 8), I32(section + 16));
                int start = I32(section + 12);
                if (rva >= start && rva < start + size) return rva - start + I32(section + 20);
            }
            return -1;
        }
        int directory = Offset(exportRva);
        if (directory < 0) return names;
        // Same layout as in ReadExportedUInt32, but only the names are read. The 65536 cap bounds
        // the loop.
        int count = I32(directory + 24), nameTable = Offset(I32(directory + 32));
        if (nameTable < 0 || count < 0 || count > 65536) return names;
        for (int n = 0; n < count; n++)
        {
            int at = Offset(I32(nameTable + n * 4));
            if (at < 0) continue;
            int end = Array.IndexOf(image, (byte)0, at);
            if (end > at) names.Add(System.Text.Encoding.ASCII.GetString(image, at, end - at));
        }
        return names;
    }

    // Rust source of the object that defines the two Agility exports.
    /// <summary>
    /// Rust source for the exports; compiled once to an object file and put on the
    /// runner's link line.
    /// </summary>
    private const string ExportsSource =
        "//! D3D12 Agility SDK exports, linked into a runner's executable by AmericasLauncher.\r\n"
        + "#![no_std]\r\n"
        + "#![allow(non_upper_case_globals)]\r\n"
        + "#[no_mangle]\r\n"
        + "#[used]\r\n"
        + "pub static D3D12SDKVersion: u32 = 620;\r\n"
        + "#[no_mangle]\r\n"
        + "#[used]\r\n"
        + "pub static D3D12SDKPath: &[u8; 9] = &[0x2E, 0x5C, 0x44, 0x33, 0x44, 0x31, 0x32, 0x5C, 0x00];";
}
