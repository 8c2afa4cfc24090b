using System.Text.Json;
using System.Text.Json.Serialization;

namespace AmericasLauncher.Models;

// One dependency: what to install and how, checked with the command it names.
public sealed class Dependency
{
    /// <summary>
    /// The JSON names are fixed by the attributes, so renaming a C# property leaves the file format
    /// unchanged.
    /// </summary>
    [JsonPropertyName("name")] public string Name { get; set; } = "";
    [JsonPropertyName("wingetId")] public string WingetId { get; set; } = "";
    [JsonPropertyName("check")] public string Check { get; set; } = "";
    /// <summary>
    /// WingetOverride stays null when the JSON leaves it out, unlike the other fields, which
    /// default to "".
    /// </summary>
    [JsonPropertyName("wingetOverride")] public string? WingetOverride { get; set; }
}

public sealed class RecommendedSetting
{
    [JsonPropertyName("name")] public string Name { get; set; } = "";
    [JsonPropertyName("value")] public string Value { get; set; } = "";
    [JsonPropertyName("desc")] public string Description { get; set; } = "";
}

/// <summary>
/// One preset pairs named env settings with a text of extra arguments.
/// </summary>
public sealed class RecommendedPreset
{
    [JsonPropertyName("summary")] public string Summary { get; set; } = "";
    /// <summary>
    /// When "env" is left out of the JSON, the list is empty rather than null.
    /// </summary>
    [JsonPropertyName("env")] public List<RecommendedSetting> Env { get; set; } = new();
    [JsonPropertyName("args")] public string Args { get; set; } = "";
}
