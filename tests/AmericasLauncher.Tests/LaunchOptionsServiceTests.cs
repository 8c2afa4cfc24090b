/*
 * Unit tests for the static LaunchOptionsService helpers that turn user launch options into runner
 * arguments and environment: parsing NAME=value text, checking names and values, composing
 * arguments, expanding placeholders and file contents, resolving variables and applying them to a
 * target. TempDir makes a unique directory under XDG_DATA_HOME, and RunnerServiceTests reuses it.
 */
using AmericasLauncher.Models;
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class LaunchOptionsServiceTests
{
    [Fact]
    public void ParseEnvKeepsValidLinesInOrderAndReportsTheRest()
    {
        var env = LaunchOptionsService.ParseEnv("A=1\r\nB = x=y\n# note\n\nnoeq\n=v\nZ\0=1\nC=a\0b\na=2", out var errors);

        // A is missing and "a" comes last, so a later name equal apart from case replaces the
        // earlier one and takes the later position.
        Assert.Equal(["B", "a"], env.Keys);
        Assert.Equal(["x=y", "2"], env.Values);
        // Error numbers count every line, including skipped comment and blank lines.
        Assert.Equal(["Line 5:", "Line 6:", "Line 7:", "Line 8:"], errors.Select(e => e[..7]));
    }

    [Theory]
    [InlineData("DXVK_HUD", true)]
    [InlineData("", false)]
    [InlineData(" A", false)]
    [InlineData("A=B", false)]
    public void IsValidName(string name, bool valid)
        => Assert.Equal(valid, LaunchOptionsService.IsValidName(name));

    [Fact]
    public void CheckValueRejectsTooLongAndNullCharacters()
    {
        // A null result means the value passes, and null itself passes.
        Assert.Null(LaunchOptionsService.CheckValue(null));
        Assert.Null(LaunchOptionsService.CheckValue("ok"));
        Assert.StartsWith("Too long", LaunchOptionsService.CheckValue(new string('x', LaunchOptionsService.MaxValueLength + 1)));
        Assert.StartsWith("Null characters", LaunchOptionsService.CheckValue("a\0"));
    }

    /// <summary>
    /// Launch args are trimmed and extra args are joined after them with one space; whitespace
    /// alone counts as nothing, and two nulls give "".
    /// </summary>
    [Theory]
    [InlineData("-x ", "-y", "-x -y")]
    [InlineData(" ", "-y", "-y")]
    [InlineData(null, null, "")]
    public void ComposeArgsPutsExtraArgumentsLast(string? launchArgs, string? extra, string expected)
        => Assert.Equal(expected, LaunchOptionsService.ComposeArgs(launchArgs, extra is null ? null : new RunnerLaunchOptions { ExtraArgs = extra }));

    [Fact]
    public void ExpandValueFillsPlaceholdersAndFileContents()
    {
        var dir = TempDir();
        File.WriteAllText(Path.Combine(dir, "v.txt"), " 42\n");

        // Trailing slashes are removed from both folders, {gameExe} is inserted unchanged, and
        // {file:v.txt} reads the file under the source dir trimmed, so " 42\n" becomes "42".
        var value = LaunchOptionsService.ExpandValue("{sourceDir}|{gameFolder}|{gameExe}|{file:v.txt}", dir + "/", "/g/", "g.exe", out var problem);

        Assert.Null(problem);
        Assert.Equal($"{dir}|/g|g.exe|42", value);
    }

    [Theory]
    [InlineData("{file:../v.txt}", "{file:../v.txt} points outside")]
    [InlineData("{file:none.txt}", "file not found")]
    [InlineData("{file:big.txt}", "{file:big.txt} is too big")]
    public void ExpandValueReportsBadFilePlaceholders(string raw, string problemStart)
    {
        var dir = TempDir();
        File.WriteAllText(Path.Combine(dir, "big.txt"), new string('x', (int)LaunchOptionsService.MaxFileBytes + 1));

        // A failing placeholder expands to nothing, which leaves "a", and the problem text starts
        // with the placeholder or its reason.
        var value = LaunchOptionsService.ExpandValue("a" + raw, dir, null, null, out var problem);

        Assert.Equal("a", value);
        Assert.StartsWith(problemStart, problem);
    }

    [Fact]
    public void ResolveEnvExpandsClearsAndSkips()
    {
        var dir = TempDir();
        var options = new RunnerLaunchOptions();
        // With a null game folder, {gameFolder} expands to "", so GOOD becomes dir + "/bin;".
        options.Env["GOOD"] = "{sourceDir}/bin;{gameFolder}";
        options.Env["CLEARED"] = "";
        options.Env["BAD=NAME"] = "1";
        options.Env["MISSING"] = "{file:none}";
        var warnings = new List<string>();

        // CLEARED maps to null, meaning unset, while BAD=NAME and MISSING are dropped with one
        // warning each; null options give an empty result.
        var env = LaunchOptionsService.ResolveEnv(options, dir, null, null, warnings.Add);

        Assert.Equal(dir + "/bin;", env["GOOD"]);
        Assert.Null(env["CLEARED"]);
        Assert.Equal(2, env.Count);
        Assert.Equal(2, warnings.Count);
        Assert.Empty(LaunchOptionsService.ResolveEnv(null, dir, null, null, warnings.Add));
    }

    [Fact]
    public void ApplySetsAndRemovesVariables()
    {
        var target = new Dictionary<string, string?> { ["A"] = "1", ["B"] = "2" };

        // A null value removes the variable from the target, and any other value sets or adds it.
        LaunchOptionsService.Apply(target, new Dictionary<string, string?> { ["A"] = null, ["B"] = "3", ["C"] = "4" });

        Assert.Equal(new Dictionary<string, string?> { ["B"] = "3", ["C"] = "4" }, target);
    }

    internal static string TempDir()
    {
        // The test environment must define XDG_DATA_HOME; the "N" Guid format gives a unique name
        // without dashes.
        var dir = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME")!, "t-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }
}
