namespace AmericasLauncher.Models;

/// <summary>
/// The environment variables (Env, names compared case-insensitively) and the extra arguments (ExtraArgs) a launch
/// carries.
/// Per-launch adjustments on top of a profile's own launch configuration:
/// extra environment variables and extra command-line arguments.
/// Empty for every ordinary launch.
/// </summary>
public sealed class RunnerLaunchOptions
{
    /// <summary>
    /// Assigning null gives a new empty case-insensitive dictionary. A dictionary assigned directly
    /// keeps its own comparer, which may be case-sensitive.
    /// </summary>
    // Null becomes a new empty case-insensitive map, so Env is never null; a map assigned
    // directly keeps its own key comparer.
    public Dictionary<string, string> Env { get => _env; set => _env = value ?? new(StringComparer.OrdinalIgnoreCase); }

    private Dictionary<string, string> _env = new(StringComparer.OrdinalIgnoreCase);

    public string ExtraArgs { get => _extraArgs; set => _extraArgs = value ?? ""; }

    private string _extraArgs = "";

    /// <summary>
    /// ExtraArgs of only whitespace counts as empty.
    /// Whitespace-only arguments count as none.
    /// </summary>
    public bool IsEmpty => Env.Count == 0 && string.IsNullOrWhiteSpace(ExtraArgs);
}
