using System.IO;
using System.Text.Json;
using AmericasLauncher.Models;

namespace AmericasLauncher.Services;

/// <summary>
/// Each runner's launch options by runner id, kept in one JSON file (launch-options.json under
/// Paths.Root). A file that cannot be read is reported by LoadProblem and kept aside as
/// "&lt;file&gt;.bad" by the first save, which TakeNotice then reports once.
/// </summary>
public sealed class LaunchOptionsStore
{
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };

    private readonly string _file;
    private readonly Dictionary<string, RunnerLaunchOptions> _all = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Set when the file could not be read, so a save does not write over it.</summary>
    private bool _damaged;

    private string? _notice;

    /// <summary>Why the file could not be read, or null; cleared by the next successful save.</summary>
    public string? LoadProblem { get; private set; }

    public LaunchOptionsStore(string? file = null)
    {
        _file = file ?? Path.Combine(Paths.Root, "launch-options.json");
        try
        {
            if (File.Exists(_file))
                foreach (var (id, options) in JsonSerializer.Deserialize<Dictionary<string, RunnerLaunchOptions>>(File.ReadAllText(_file)) ?? new())
                    _all[id] = options;
        }
        catch (Exception ex)
        {
            _damaged = true;
            LoadProblem = $"The saved launch options could not be read ({ex.Message}). Saving keeps that file aside and starts a new one.";
        }
    }

    public RunnerLaunchOptions? Get(string id) => _all.TryGetValue(id, out var options) ? options : null;

    public void Set(string id, RunnerLaunchOptions options) => _all[id] = options;

    /// <summary>Writes every runner's options; returns the error message, or null when saved.</summary>
    public string? Save()
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_file)!);
            if (_damaged && File.Exists(_file))
            {
                File.Move(_file, _file + ".bad", overwrite: true);
                _notice = $"The old file could not be read and was kept as {_file}.bad.";
            }
            _damaged = false;
            File.WriteAllText(_file, JsonSerializer.Serialize(_all, Options));
            LoadProblem = null;
            return null;
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    /// <summary>The notice from the last save, given once, or null.</summary>
    public string? TakeNotice()
    {
        var notice = _notice;
        _notice = null;
        return notice;
    }
}
