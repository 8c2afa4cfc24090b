using System.Runtime.CompilerServices;

namespace AmericasLauncher.Tests;

internal static class TestSetup
{
    /// <summary>
    /// Paths.Root comes from LocalApplicationData, which is $XDG_DATA_HOME on Linux: point it at a
    /// fresh folder before any test reads it, so no test touches the user's own files.
    /// </summary>
    [ModuleInitializer]
    internal static void Init()
    {
        var root = Path.Combine(Path.GetTempPath(), "al-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(root);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", root);
    }
}
