namespace AmericasLauncher.Models;

/// <summary>
/// The launcher's saved settings: config.json under Paths.Root, written by ConfigService. The
/// initial values are the first-run defaults; collections are never null.
/// </summary>
public sealed class AppConfig
{
    public string GameFolder { get; set; } = "";
    public string GameExe { get; set; } = "";
    public string SelectedRunnerId { get; set; } = "";
    public string Language { get; set; } = "en";

    public bool ReviewBeforeBuild { get; set; }
    /// <summary>Tips are shown before a launch until "Don't show this again" turns them off.</summary>
    public bool ShowPreLaunchTips { get; set; } = true;
    public bool UseRecommended { get; set; }
    public bool AutoUpdate { get; set; }
    public bool DiscordRpcEnabled { get; set; }

    public string NvidiaFolder { get; set; } = "";
    public string NvidiaTag { get; set; } = "";
    public string LeilaFolder { get; set; } = "";
    public string LeilaTag { get; set; } = "";
    public string ReVIctoryFolder { get; set; } = "";
    public string ReVIctoryTag { get; set; } = "";
    public string FoxHoundTag { get; set; } = "";
    public string CnfTag { get; set; } = "";
    public string CnfCommunityTag { get; set; } = "";
    public string CnfAmdTag { get; set; } = "";
    public string CnfFolder { get; set; } = "";
    public string CnfCommunityFolder { get; set; } = "";
    public string CnfAmdFolder { get; set; } = "";

    /// <summary>Where RunnerService keeps sources and caches instead of Paths.Root; "" for the default.</summary>
    public string CustomRunnersDir { get; set; } = "";
    public string CustomCacheDir { get; set; } = "";

    /// <summary>What the Home card plays: a runner id or a CNF build's name; "" before its setup.</summary>
    public string OneClickId { get; set; } = "";

    /// <summary>Runner id → short git hash of the built source.</summary>
    public Dictionary<string, string> InstalledVersions { get => _installedVersions; set => _installedVersions = value ?? new(); }
    private Dictionary<string, string> _installedVersions = new();

    /// <summary>Runner key → installed WorldSmith release tag.</summary>
    public Dictionary<string, string> WorldSmithInstalled { get => _worldSmithInstalled; set => _worldSmithInstalled = value ?? new(); }
    private Dictionary<string, string> _worldSmithInstalled = new();

    /// <summary>Auto-save label → the save set installed there and when.</summary>
    public Dictionary<string, string> AutoSaveInstalled { get => _autoSaveInstalled; set => _autoSaveInstalled = value ?? new(); }
    private Dictionary<string, string> _autoSaveInstalled = new();

    /// <summary>Runner id → the name the user gave it.</summary>
    public Dictionary<string, string> CustomRunnerNames { get => _customRunnerNames; set => _customRunnerNames = value ?? new(); }
    private Dictionary<string, string> _customRunnerNames = new();

    /// <summary>Custom runner slot id → its git URL.</summary>
    public Dictionary<string, string> CustomRunnerUrls { get => _customRunnerUrls; set => _customRunnerUrls = value ?? new(); }
    private Dictionary<string, string> _customRunnerUrls = new();
}
