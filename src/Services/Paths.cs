using System.IO;

namespace AmericasLauncher.Services;

/// <summary>
/// Application paths. Configuration and the launcher's working files live in
/// the user's local AppData.
/// Root is per user under LocalApplicationData and holds config.json and the agility cache.
/// </summary>
public static class Paths
{
    /// <summary>The launcher's folder inside the user's local AppData.</summary>
    public static readonly string Root = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AmericasLauncher");

    /// <summary>The main configuration file.</summary>
    public static string ConfigFile => Path.Combine(Root, "config.json");
}
