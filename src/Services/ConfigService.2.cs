using System.Text.Json;

namespace AmericasLauncher.Services;

/// <summary>
/// Root is per user under LocalApplicationData and holds config.json and the agility cache.
/// </summary>
public static class Paths
{
    public static readonly string Root = System.IO.Path.Combine(
        System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
        "AmericasLauncher");

    public static string ConfigFile => System.IO.Path.Combine(Root, "config.json");
}

public sealed class ConfigService
{
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };

    public AmericasLauncher.Models.AppConfig Load()
    {
        try
        {
            // A missing file or a JSON null gives default settings. Only JsonException is
            // swallowed; I/O errors reach the caller.
            if (System.IO.File.Exists(Paths.ConfigFile))
            {
                string json = System.IO.File.ReadAllText(Paths.ConfigFile);
                return JsonSerializer.Deserialize<AmericasLauncher.Models.AppConfig>(json) ?? new AmericasLauncher.Models.AppConfig();
            }
        }
        catch (JsonException) { }
        return new AmericasLauncher.Models.AppConfig();
    }

    public void Save(AmericasLauncher.Models.AppConfig config)
    {
        System.IO.Directory.CreateDirectory(Paths.Root);
        System.IO.File.WriteAllText(Paths.ConfigFile, JsonSerializer.Serialize(config, Options));
    }

    public static System.Collections.Generic.List<AmericasLauncher.Models.RunnerProfile> LoadProfiles()
    {
        string path = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Data", "runners.json");
        // Throws when Data/runners.json is missing beside the executable.
        return JsonSerializer.Deserialize<System.Collections.Generic.List<AmericasLauncher.Models.RunnerProfile>>(System.IO.File.ReadAllText(path)) ?? new();
    }
}
