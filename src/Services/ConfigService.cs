using System.IO;
using System.Text.Json;
using AmericasLauncher.Models;

namespace AmericasLauncher.Services;

/// <summary>
/// Reads and writes config.json. A missing or invalid file yields the
/// default configuration.
/// </summary>
public sealed class ConfigService
{
    /// <summary>
    /// Indentation applies only when writing. Load uses the default options, so property names are
    /// matched case-sensitively.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };

    /// <summary>Loads the configuration, falling back to the defaults when it is missing or invalid.</summary>
    public AppConfig Load()
    {
        // Only JsonException falls back to defaults. IO errors such as access denied reach the
        // caller.
        try
        {
            if (File.Exists(Paths.ConfigFile))
            {
                // A file holding the JSON literal null also yields the defaults.
                return JsonSerializer.Deserialize<AppConfig>(File.ReadAllText(Paths.ConfigFile)) ?? new AppConfig();
            }
        }
        catch (JsonException)
        {
            // A damaged config file must not stop the launcher from starting.
            // A missing file or a JSON null gives default settings. Only JsonException is
            // swallowed; I/O errors reach the caller.
        }
        return new AppConfig();
    }

    /// <summary>Writes the configuration, creating its folder when needed.</summary>
    public void Save(AppConfig config)
    {
        Directory.CreateDirectory(Paths.Root);
        // The file is overwritten in place. A write that fails partway leaves a file that Load
        // then treats like a missing one.
        File.WriteAllText(Paths.ConfigFile, JsonSerializer.Serialize(config, Options));
    }

    /// <summary>The bundled runner profiles, read from Data/runners.json.</summary>
    public static List<RunnerProfile> LoadProfiles()
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Data", "runners.json");
        // Unlike Load, a missing or invalid runners.json throws to the caller.
        // Throws when Data/runners.json is missing beside the executable.
        return JsonSerializer.Deserialize<List<RunnerProfile>>(File.ReadAllText(file)) ?? [];
    }
}
