using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace AmericasLauncher.Models;

/// <summary>
/// Installed-build state for the sidebar indicator: dark when the
/// profile has never been built, red when the install is known broken,
/// green when it is up to date, yellow when an update is available.
/// </summary>
public enum RunnerHealthState { NotInstalled, UpToDate, UpdateAvailable, Broken }

// One dependency: what to install and how, checked with the command it names.
/// <summary>
/// Properties bind to the JSON keys named in the attributes; missing keys leave empty strings, and
/// only WingetOverride can be null.
/// The JSON names are fixed by the attributes, so renaming a C# property leaves the file format
/// unchanged.
/// </summary>
public sealed class Dependency
{
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    [JsonPropertyName("wingetId")]
    public string WingetId { get; set; } = "";

    /// <summary>Optional winget override for this dependency.</summary>
    /// <remarks>
    /// WingetOverride stays null when the JSON leaves it out, unlike the other fields, which
    /// default to "".
    /// </remarks>
    [JsonPropertyName("wingetOverride")]
    public string? WingetOverride { get; set; }

    [JsonPropertyName("check")]
    public string Check { get; set; } = "";
}

/// <summary>
/// One environment variable of a recommended preset, with the value it is
/// set to and a description shown to the user.
/// </summary>
public sealed class RecommendedSetting
{
    /// <summary>The env var name.</summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    /// <summary>The value this profile's recommended preset sets it to.</summary>
    [JsonPropertyName("value")]
    public string Value { get; set; } = "";

    /// <summary>Human-readable explanation of what this env var does.</summary>
    [JsonPropertyName("desc")]
    public string Description { get; set; } = "";
}

/// <summary>
/// Recommended settings for one GPU: a summary, the env vars with their
/// values and descriptions, and extra launch arguments.
/// One preset pairs named env settings with a text of extra arguments.
/// </summary>
public sealed class RecommendedPreset
{
    [JsonPropertyName("summary")]
    public string Summary { get; set; } = "";

    /// <summary>
    /// When "env" is left out of the JSON, the list is empty rather than null.
    /// </summary>
    [JsonPropertyName("env")]
    public List<RecommendedSetting> Env { get; set; } = new();

    [JsonPropertyName("args")]
    public string Args { get; set; } = "";
}

/// <summary>
/// One Americas-flavored runner: where to get it, what it depends on,
/// and how to build and launch it.
/// </summary>
public sealed class RunnerProfile : INotifyPropertyChanged
{
    /// <summary>
    /// Not serialized, so every loaded profile starts as NotInstalled, the enum's first value,
    /// until something sets it.
    /// </summary>
    private RunnerHealthState _healthState;

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Exposed for the sidebar's per-item indicator; raises change
    /// notifications for itself and <see cref="StatusColor"/>.
    /// </summary>
    [JsonIgnore]
    public RunnerHealthState HealthState
    {
        get => _healthState;
        set
        {
            // Setting the same state again raises no notification.
            if (_healthState == value) return;
            _healthState = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HealthState)));
            // StatusColor is computed from HealthState and has no setter, so this is its only
            // change notice; without it a bound tint would keep the old color.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StatusColor)));
        }
    }

    /// <summary>Indicator tint for the sidebar row — tracks
    /// <see cref="HealthState"/> so the XAML needs no converter.</summary>
    [JsonIgnore]
    public string StatusColor => HealthState switch
    {
        RunnerHealthState.NotInstalled => "#0F172A",
        RunnerHealthState.Broken => "#EF4444",
        RunnerHealthState.UpdateAvailable => "#EAB308",
        RunnerHealthState.UpToDate => "#22C55E",
        _ => "#0F172A",
    };

    /// <summary>
    /// IsCustom tests this for a "custom" prefix in any case, and only the id "xcl" in any case
    /// turns on UsesConsoleEnv and with it SupportsConsole.
    /// </summary>
    [JsonPropertyName("id")]
    public string Id { get; set; } = "";

    private string _name = "";

    /// <summary>
    /// Raises <see cref="INotifyPropertyChanged.PropertyChanged"/> when set.
    /// </summary>
    [JsonPropertyName("name")]
    public string Name
    {
        get => _name;
        set
        {
            // Same guard as HealthState: an unchanged name raises no notification.
            if (_name == value) return;
            _name = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name)));
        }
    }

    /// <summary>
    /// User-defined entry: its id starts with "custom".
    /// </summary>
    [JsonIgnore]
    public bool IsCustom => Id.StartsWith("custom", StringComparison.OrdinalIgnoreCase);
    [JsonPropertyName("gitUrl")]
    public string GitUrl { get; set; } = "";

    [JsonPropertyName("dependencies")]
    public List<Dependency> Dependencies { get; set; } = new();

    [JsonPropertyName("buildCommands")]
    public List<string> BuildCommands { get; set; } = new();

    [JsonPropertyName("exe")]
    public string Exe { get; set; } = "";

    /// <summary>
    /// DefaultGpu reads this: null, or text without "Nvidia" in any case, gives "amd"; "Needs an
    /// nvidia card" gives "nvidia".
    /// </summary>
    [JsonPropertyName("notes")]
    public string? Notes { get; set; }

    /// <summary>
    /// "nvidia" when the notes mention Nvidia, otherwise "amd".
    /// </summary>
    [JsonIgnore]
    public string DefaultGpu => (Notes ?? "").Contains("Nvidia", StringComparison.OrdinalIgnoreCase) ? "nvidia" : "amd";

    /// <summary>
    /// The GPU variants this profile has recommendations for, keyed
    /// "nvidia"/"amd" (plus "both" for a build that runs unchanged on either).
    /// </summary>
    [JsonPropertyName("recommended")]
    public Dictionary<string, RecommendedPreset> Recommended { get; set; } = new();

    /// <summary>
    /// Base launch arguments.
    /// </summary>
    [JsonPropertyName("launchArgs")]
    public string LaunchArgs { get; set; } = "";

    /// <summary>
    /// The profile's recommended preset for <paramref name="gpu"/> (nvidia/amd),
    /// falling back to the "both" preset if present, or null if none applies.
    /// </summary>
    public RecommendedPreset? PresetFor(string gpu)
        => Recommended.TryGetValue(gpu, out var p) ? p : (Recommended.TryGetValue("both", out var both) ? both : null);

    /// <summary>
    /// True for profiles that use the console environment or whose launch
    /// arguments contain <c>--execute</c>.
    /// </summary>
    [JsonIgnore]
    public bool SupportsConsole => UsesConsoleEnv || LaunchArgs.Contains("--execute");

    /// <summary>
    /// True for the "xcl" profile.
    /// </summary>
    [JsonIgnore]
    public bool UsesConsoleEnv => string.Equals(Id, "xcl", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Lets a list that shows the profile without a template display its name.
    /// </summary>
    public override string ToString() => Name;
}
