using System;
using System.Collections.Generic;

namespace AmericasLauncher.Models;

/// <summary>
/// Per-launch adjustments on top of a profile's own launch configuration:
/// extra environment variables and extra command-line arguments.
/// Empty for every ordinary launch.
/// </summary>
public sealed class RunnerLaunchOptions
{
    private Dictionary<string, string> _env = new(StringComparer.OrdinalIgnoreCase);

    public Dictionary<string, string> Env
    {
        get => _env;
        // Null becomes a new empty case-insensitive map, so Env is never null; a map assigned
        // directly keeps its own key comparer.
        set => _env = value ?? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    private string _extraArgs = "";

    public string ExtraArgs
    {
        get => _extraArgs;
        set => _extraArgs = value ?? "";
    }

    /// <summary>
    /// Whitespace-only arguments count as none.
    /// </summary>
    public bool IsEmpty => Env.Count == 0 && string.IsNullOrWhiteSpace(ExtraArgs);
}
