using System.IO;
using System.Text.RegularExpressions;
using AmericasLauncher.Models;

namespace AmericasLauncher.Services;

/// <summary>
/// Launch options: the environment variables and extra arguments for a runner's
/// process, and the placeholders they can use inside a value.
/// </summary>
public static partial class LaunchOptionsService
{
    /// Windows' own cap for an environment variable value.
    public const int MaxValueLength = 32767;

    /// How big a file a {file:...} placeholder may point at.
    public const long MaxFileBytes = 1024 * 1024;

    /// A name must be non-empty, at most 1024 characters, without surrounding
    /// spaces, '=' or null characters.
    public static bool IsValidName(string name)
        => !string.IsNullOrEmpty(name) && name.Length <= 1024
           && name.Trim() == name && name.IndexOfAny(['=', '\0']) < 0;

    /// <summary>
    /// Returns an error message, or null when the value is acceptable; a null value is accepted.
    /// </summary>
    public static string? CheckValue(string? value)
    {
        if (value is null) return null;
        if (value.Length > MaxValueLength)
            return $"Too long ({value.Length:N0} characters, the limit is {MaxValueLength:N0}).";
        if (value.Contains('\0'))
            return "Null characters are not allowed.";
        return null;
    }

    /// Turns NAME=value lines back into a name → value map, in line order.
    /// Blank lines and lines starting with '#' are skipped.
    public static Dictionary<string, string> ParseEnv(string? text, out List<string> errors)
    {
        errors = [];
        // Names compare case-insensitively, as Windows environment names do.
        var rows = new Dictionary<string, (int Line, string Name, string Value)>(StringComparer.OrdinalIgnoreCase);
        // CRLF and lone CR both become LF, so line numbers match what the user sees.
        var lines = (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        for (var i = 0; i < lines.Length; i++)
        {
            var line = lines[i].Trim();
            if (line.Length == 0 || line.StartsWith('#')) continue;
            var eq = line.IndexOf('=');
            // eq < 0 means there is no '=', and eq == 0 means an empty name.
            if (eq <= 0)
            {
                errors.Add($"Line {i + 1}: expected NAME=value.");
                continue;
            }
            var name = line[..eq].Trim();
            // Only the first '=' splits the line, so "A=b=c" gives A → "b=c". Surrounding spaces
            // are lost.
            var value = line[(eq + 1)..].Trim();
            if (!IsValidName(name))
            {
                errors.Add($"Line {i + 1}: \"{Shorten(name)}\" is not a valid name.");
                continue;
            }
            var problem = CheckValue(value);
            if (problem is not null)
            {
                errors.Add($"Line {i + 1}: {problem}");
                continue;
            }
            // The later line wins.
            rows[name] = (i, name, value);
        }
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var row in rows.Values.OrderBy(r => r.Line))
            result[row.Name] = row.Value;
        return result;
    }

    /// Extra arguments go after the launch arguments.
    public static string ComposeArgs(string? launchArgs, RunnerLaunchOptions? options)
    {
        var extra = options?.ExtraArgs?.Trim() ?? "";
        if (extra.Length == 0)
            return launchArgs ?? "";
        // For example, "-x " plus "-y" becomes "-x -y".
        return string.IsNullOrWhiteSpace(launchArgs)
            ? extra
            : launchArgs.TrimEnd() + " " + extra;
    }

    /// Every persisted variable, ready for Apply. `null` clears an inherited one.
    public static Dictionary<string, string?> ResolveEnv(
        RunnerLaunchOptions? options,
        string sourceDir,
        string? gameFolder,
        string? gameExe,
        Action<string> warn)
    {
        var resolved = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
        if (options is null)
            return resolved;

        foreach (var (name, value) in options.Env)
        {
            if (!IsValidName(name))
            {
                warn($"[!] Launch option \"{Shorten(name)}\" skipped: not a valid variable name.");
                continue;
            }
            // An empty value clears the variable instead of setting it to "".
            if (string.IsNullOrEmpty(value))
            {
                resolved[name] = null;
                continue;
            }

            var expanded = ExpandValue(value, sourceDir, gameFolder, gameExe, out var problem);
            // The length is checked after expansion because file contents can grow the value past
            // the limit.
            problem ??= CheckValue(expanded);
            if (problem is not null)
            {
                warn($"[!] Launch option {name} skipped: {problem}");
                continue;
            }
            resolved[name] = expanded;
        }

        return resolved;
    }

    /// Expands the runner's placeholders, then {file:...}, which is replaced by
    /// the trimmed contents of a file inside the runner's folder.
    public static string? ExpandValue(
        string raw,
        string sourceDir,
        string? gameFolder,
        string? gameExe,
        out string? problem)
    {
        string? fileProblem = null;
        // The trailing separator stops the prefix test from accepting a sibling folder. With root
        // C:\runner, C:\runner2\a is rejected.
        var rootWithSlash = Path.GetFullPath(sourceDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        // The fixed placeholders are replaced first and match case-sensitively. Inserted file
        // contents are never expanded again.
        var expanded = raw
            .Replace("{sourceDir}", sourceDir.TrimEnd('\\', '/'))
            .Replace("{gameFolder}", gameFolder?.TrimEnd('\\', '/') ?? "")
            .Replace("{gameExe}", gameExe ?? "");

        var withFiles = FilePlaceholderRegex().Replace(expanded, m =>
        {
            var relative = m.Groups[1].Value.Trim();
            try
            {
                // GetFullPath resolves "..", and a rooted path replaces the root in Path.Combine.
                // The prefix test below catches both.
                var full = Path.GetFullPath(Path.Combine(rootWithSlash, relative));
                if (!full.StartsWith(rootWithSlash, StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first problem is kept. The placeholder becomes "", and ResolveEnv
                    // then skips the whole variable.
                    fileProblem ??= "{file:" + relative + "} points outside the runner's folder.";
                    return "";
                }
                var info = new FileInfo(full);
                if (!info.Exists)
                {
                    fileProblem ??= "file not found: " + full;
                    return "";
                }
                if (info.Length > MaxFileBytes)
                {
                    fileProblem ??= $"{{file:{relative}}} is too big ({info.Length:N0} bytes).";
                    return "";
                }
                // Trimmed so that a file's trailing newline does not end up in the value.
                return File.ReadAllText(full).Trim();
            }
            catch (Exception ex)
            {
                fileProblem ??= "{file:" + relative + "} could not be read: " + ex.Message;
                return "";
            }
        });

        problem = fileProblem;
        return withFiles;
    }

    /// Writes resolved options into a variable map (null removes the variable).
    public static void Apply(IDictionary<string, string?> target, IReadOnlyDictionary<string, string?> env)
    {
        foreach (var (name, value) in env)
        {
            // A null value removes the variable. The target's own comparer decides which name
            // matches.
            if (value is null) target.Remove(name);
            else target[name] = value;
        }
    }

    private static string Shorten(string text)
        => text.Length > 40 ? text[..40] + "..." : text;

    /// <summary>
    /// A path cannot contain '}', so each placeholder ends at its first closing brace.
    /// </summary>
    [GeneratedRegex(@"\{file:([^}]+)\}")]
    private static partial Regex FilePlaceholderRegex();
}
