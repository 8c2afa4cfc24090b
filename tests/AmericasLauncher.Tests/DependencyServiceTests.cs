/*
 * Checks that DependencyService.FindMsvcEnvironment picks the newest of several MSVC tool sets and
 * pairs it with the Windows SDK include folders. The tool sets and the SDK are laid out on disk as
 * folders containing empty .lib files.
 */
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

/// <summary>
/// Parallel runs are disabled because the test changes the process-wide current directory.
/// </summary>
[CollectionDefinition(nameof(DependencyServiceTests), DisableParallelization = true)]
[Collection(nameof(DependencyServiceTests))]
public class DependencyServiceTests
{
    [Fact]
    public void FindMsvcEnvironmentTakesTheNewestToolSet()
    {
        // Program Files is "" on Linux, so the folders are looked up in the current directory,
        // which no other test uses while this one runs.
        var before = Environment.CurrentDirectory;
        Environment.CurrentDirectory = LaunchOptionsServiceTests.TempDir();
        try
        {
            string[] libs =
            [
                "Microsoft Visual Studio/2022/BuildTools/VC/Tools/MSVC/14.38.33130/lib/x64/msvcrt.lib",
                "Microsoft Visual Studio/18/BuildTools/VC/Tools/MSVC/14.50.35717/lib/x64/msvcrt.lib",
                "Windows Kits/10/Lib/10.0.26100.0/um/x64/kernel32.lib",
            ];
            foreach (var lib in libs)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(lib)!);
                File.WriteAllText(lib, "");
            }

            // The result is nullable, and .Value throws if no environment was found.
            var (lib64, include) = DependencyService.FindMsvcEnvironment()!.Value;

            // 14.50 is newer than 14.38, and a ';' separator follows it before any further
            // entries.
            Assert.StartsWith("Microsoft Visual Studio/18/BuildTools/VC/Tools/MSVC/14.50.35717/lib/x64;", lib64);
            // The include path is built from the SDK version found under Lib, here 10.0.26100.0.
            Assert.Contains("Windows Kits/10/Include/10.0.26100.0/um", include);
        }
        finally
        {
            // Restoring in finally means a failed assertion still leaves later tests in the
            // original directory.
            Environment.CurrentDirectory = before;
        }
    }
}
