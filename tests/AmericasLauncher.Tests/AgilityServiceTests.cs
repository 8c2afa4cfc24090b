/*
 * Checks AgilityService against a hand-built 64-bit PE image whose export table holds two names.
 * It reads exports both from byte arrays and from a file written to a temporary folder. Each
 * failure test starts from the same image and damages one field, so only that field explains the
 * empty result. Other tests cover truncated and missing files and the scan of source folders for
 * an export definition.
 */
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class AgilityServiceTests
{
    /// <summary>
    /// A minimal PE32+ image: DOS header, PE header, one section at RVA 0x1000 (file offset 0x200)
    /// holding an export directory with D3D12SDKVersion = 620 and D3D12SDKPath.
    /// </summary>
    private static byte[] Image()
    {
        // 0x400 bytes: the headers fill the first 0x200 and the single section's raw data fills
        // the second 0x200.
        var image = new byte[0x400];
        void W32(int at, int value) => BitConverter.GetBytes(value).CopyTo(image, at);
        void W16(int at, int value) => BitConverter.GetBytes((ushort)value).CopyTo(image, at);
        // Maps an RVA inside the section to its file offset, for example Rva(0x1040) = 0x1040 -
        // 0x1000 + 0x200 = 0x240.
        int Rva(int rva) => rva - 0x1000 + 0x200;
        W16(0, 0x5A4D);
        // Per the PE format, offset 60 points to the PE header at 64. The optional header starts
        // at 64 + 24 = 88, and with a 240-byte optional header the section table starts at 88 +
        // 240 = 328.
        W32(60, 64);
        W32(64, 0x4550);
        W16(64 + 6, 1);
        W16(64 + 20, 240);
        W16(88, 0x20B);
        // Optional-header offset 112 holds the export directory's RVA, which lands at file offset
        // 200, the field the theory cases at 200 overwrite.
        W32(88 + 112, 0x1000);
        // Section header: VirtualSize, VirtualAddress, SizeOfRawData, PointerToRawData.
        W32(328 + 8, 0x200); W32(328 + 12, 0x1000); W32(328 + 16, 0x200); W32(328 + 20, 0x200);
        // Export directory: NumberOfFunctions, NumberOfNames, then the function, name and ordinal tables.
        W32(Rva(0x1000) + 20, 2); W32(Rva(0x1000) + 24, 2);
        W32(Rva(0x1000) + 28, 0x1040); W32(Rva(0x1000) + 32, 0x1050); W32(Rva(0x1000) + 36, 0x1060);
        // Name 0 (0x10B0, D3D12SDKPath) has ordinal 0 and name 1 (0x1090, D3D12SDKVersion) has
        // ordinal 1, so the version resolves to function slot 1 = 0x1080, where 620 is stored.
        W32(Rva(0x1040), 0x1084); W32(Rva(0x1044), 0x1080);
        W32(Rva(0x1050), 0x10B0); W32(Rva(0x1054), 0x1090);
        W16(Rva(0x1060), 0); W16(Rva(0x1062), 1);
        W32(Rva(0x1080), 620);
        "D3D12SDKVersion\0"u8.ToArray().CopyTo(image, Rva(0x1090));
        "D3D12SDKPath\0"u8.ToArray().CopyTo(image, Rva(0x10B0));
        return image;
    }

    [Fact]
    public void ExportsAreReadFromThePeImage()
    {
        var exe = Path.Combine(LaunchOptionsServiceTests.TempDir(), "runner.exe");
        File.WriteAllBytes(exe, Image());

        // Sorting makes the comparison independent of the order in which the names are returned.
        Assert.Equal(["D3D12SDKPath", "D3D12SDKVersion"], AgilityService.ExportNames(Image()).Order());
        Assert.Null(AgilityService.ReadExportedUInt32(Image(), "Missing"));
        Assert.True(AgilityService.HasExports(exe));
        Assert.Equal(620, AgilityService.ExportedSdkVersion(exe));
    }

    [Theory]
    [InlineData(0, 0)]          // no 'MZ'
    [InlineData(64, 0)]         // no 'PE\0\0'
    [InlineData(88, 0x10B)]     // PE32, not PE32+
    [InlineData(200, 0)]        // no export directory
    [InlineData(200, 0x5000)]   // export directory outside every section
    public void ImagesWithoutReadableExportsGiveNone(int at, int value)
    {
        var image = Image();
        BitConverter.GetBytes(value).CopyTo(image, at);

        Assert.Empty(AgilityService.ExportNames(image));
        Assert.Null(AgilityService.ReadExportedUInt32(image, "D3D12SDKVersion"));
    }

    [Fact]
    public void OrdinalPastTheFunctionTableGivesNone()
    {
        var image = Image();
        // Sets NumberOfFunctions to 1, so D3D12SDKVersion's ordinal 1 no longer indexes a slot in
        // the function table.
        BitConverter.GetBytes(1).CopyTo(image, 0x200 + 20);

        Assert.Null(AgilityService.ReadExportedUInt32(image, "D3D12SDKVersion"));
    }

    [Fact]
    public void TruncatedOrMissingFilesHaveNoExports()
    {
        var exe = Path.Combine(LaunchOptionsServiceTests.TempDir(), "runner.exe");
        // 0x100 bytes keep the DOS and PE signatures but drop the section table at 328 and all
        // export data.
        File.WriteAllBytes(exe, Image()[..0x100]);

        Assert.False(AgilityService.HasExports(exe));
        Assert.Null(AgilityService.ExportedSdkVersion(exe));
        Assert.False(AgilityService.HasExports(exe + ".missing"));
        Assert.Null(AgilityService.ExportedSdkVersion(exe + ".missing"));
    }

    [Theory]
    [InlineData("src/lib.rs", true)]
    [InlineData("Tests/t.rs", false)]
    [InlineData("src/notes.txt", false)]
    [InlineData(null, false)]
    public void SourceDefinesExportsScansSourceFiles(string? file, bool expected)
    {
        var dir = LaunchOptionsServiceTests.TempDir();
        // A null file stands for a folder that does not exist at all.
        if (file is not null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, file))!);
            // Every case writes the same definition, so only the file's folder and extension
            // decide the expected result.
            File.WriteAllText(Path.Combine(dir, file), "pub static D3D12SDKVersion: u32 = 616;");
        }
        else dir += "-missing";

        Assert.Equal(expected, AgilityService.SourceDefinesExports(dir));
    }
}
