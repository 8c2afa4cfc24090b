using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class LauncherUpdateServiceTests
{
    [Fact]
    public async Task FinishUpdateDeletesTheListedOldFilesAndKeepsLockedOnes()
    {
        var dir = LaunchOptionsServiceTests.TempDir();
        var locked = Directory.CreateDirectory(Path.Combine(dir, "locked")).FullName;
        string[] files = [Path.Combine(dir, "a.exe.update-old"), Path.Combine(locked, "b.dll.update-old"), Path.Combine(dir, "keep.txt")];
        foreach (var file in files) File.WriteAllText(file, "");
        var list = Path.Combine(Paths.Root, "update-cleanup.txt");
        Directory.CreateDirectory(Paths.Root);
        File.WriteAllLines(list, files.Append(files[0]));
        // A file that cannot be deleted: immutable (this works for root too), or else in a read-only folder.
        await ProcessRunner.RunAsync("/bin/sh", $"-c \"chattr +i '{files[1]}' || chmod 555 '{locked}'\"", null, _ => { });
        try
        {
            LauncherUpdateService.FinishUpdate([]);

            // The cleanup runs in the background: wait (at most 5 s) for the list to be rewritten.
            for (var i = 0; i < 100 && !File.ReadAllLines(list).SequenceEqual([files[1]]); i++) await Task.Delay(50);
            Assert.Equal([files[1]], File.ReadAllLines(list));
            Assert.False(File.Exists(files[0]));
            Assert.True(File.Exists(files[1]));
            Assert.True(File.Exists(files[2]));
        }
        finally
        {
            await ProcessRunner.RunAsync("/bin/sh", $"-c \"chattr -i '{files[1]}'; chmod 755 '{locked}'\"", null, _ => { });
        }
    }
}
