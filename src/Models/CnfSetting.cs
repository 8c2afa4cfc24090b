namespace AmericasLauncher.Models;

/// <summary>
/// One cnf setting: its ini key, the name and note the settings page shows, and its choices as
/// (value, label) pairs; the first choice is the default.
/// </summary>
public sealed record CnfSetting(string Key, string Label, string Hint, params (string Value, string Label)[] Values)
{
    public string Default => Values[0].Value;
}
