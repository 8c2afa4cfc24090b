#nullable disable
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Net.Http;
using System.Text.Json;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using AmericasLauncher.Models;
using AmericasLauncher.Services;
namespace AmericasLauncher;
public partial class MainWindow : Window
{
    // ---- FoxHound settings ----------------------------------------------------
    // The page edits FoxHound's ini; keys the page does not show are kept.
    private void LoadFoxSettings()
    {
        if (FoxResBox == null) return;
        FillFoxCombo(FoxResBox, new[] { ("1080", "1080p class: Series S (lightest)"), ("1440", "1440p: Series X (tested)"), ("4k", "4K: Series X profile") });
        FillFoxCombo(FoxDlssBox, new[] { ("off", "Off"), ("dlaa", "DLAA"), ("quality", "Quality"), ("balanced", "Balanced"), ("performance", "Performance") });
        FillFoxCombo(FoxFramegenBox, new[] { ("off", "Off"), ("dlss", "DLSS"), ("fsr", "FSR") });
        FillFoxCombo(FoxDisplayBox, new[] { ("fullscreen", "Fullscreen (borderless)"), ("borderless", "Borderless window"), ("window", "Window with a title bar") });
        FillFoxCombo(FoxFpsBox, new[] { ("title", "30 fps (the title's own)"), ("60", "60 fps (experimental)") });
        FillFoxCombo(FoxTexBox, new[] { ("auto", "Auto"), ("ondemand", "Detail on demand"), ("all", "All detail loaded") });
        FillFoxCombo(FoxPriorityBox, new[] { ("normal", "Normal"), ("above", "Above normal"), ("high", "High") });
        FillFoxCombo(FoxProfileBox, new[] { ("1", "Profile 1"), ("2", "Profile 2"), ("3", "Profile 3"), ("4", "Profile 4") });
        var exists = File.Exists(FoxIniPath);
        FoxSaveButton.IsEnabled = exists;
        FoxSettingsInfo.Text = exists
            ? Localizer.T("Saved in " + FoxIniPath + ". FoxHound reads them when it starts. Keys this page does not show are kept as they are.")
            : Localizer.T("No FoxHound settings yet. Run Foxhound.exe once and choose its game folder; then these settings appear here.");
        var lines = exists ? File.ReadAllLines(FoxIniPath).ToList() : new List<string>();
        FoxGameExeBox.Text = FoxGet(lines, "game_exe") ?? "";
        FoxStreamlineBox.Text = FoxGet(lines, "streamline_dir") ?? "";
        FoxSelect(FoxResBox, FoxGet(lines, "resolution"), "1440");
        FoxSelect(FoxDlssBox, FoxGet(lines, "dlss"), "quality");
        FoxSelect(FoxFramegenBox, FoxGet(lines, "framegen"), "off");
        FoxSelect(FoxDisplayBox, FoxGet(lines, "display"), "fullscreen");
        FoxSelect(FoxFpsBox, FoxGet(lines, "fps"), "title");
        FoxSelect(FoxTexBox, FoxGet(lines, "textures"), "auto");
        FoxSelect(FoxPriorityBox, FoxGet(lines, "priority"), "normal");
        FoxSelect(FoxProfileBox, FoxGet(lines, "profile"), "1");
        FoxVramBox.Text = FoxGet(lines, "vram") ?? "auto";
        FoxAmbientBox.Text = FoxGet(lines, "ambient") ?? "0.8";
        FoxWaterBox.Text = FoxGet(lines, "water") ?? "";
        FoxLogBox.Text = FoxGet(lines, "log") ?? "warn";
        FoxSettingsStatus.Text = "";
    }

    private static void FoxSelect(ComboBox box, string value, string fallback) => NvSelectTag(box, value ?? fallback, fallback);

    private void FoxSave_Click(object sender, RoutedEventArgs e)
    {
        if (!File.Exists(FoxIniPath))
        {
            FoxSettingsStatus.Text = "Run Foxhound.exe once first: the settings file is created then.";
            return;
        }
        try
        {
            var lines = File.ReadAllLines(FoxIniPath).ToList();
            FoxSet(lines, "game_exe", FoxGameExeBox.Text.Trim());
            FoxSet(lines, "streamline_dir", FoxStreamlineBox.Text.Trim());
            FoxSet(lines, "resolution", NvSelectedTag(FoxResBox));
            FoxSet(lines, "dlss", NvSelectedTag(FoxDlssBox));
            FoxSet(lines, "framegen", NvSelectedTag(FoxFramegenBox));
            FoxSet(lines, "display", NvSelectedTag(FoxDisplayBox));
            FoxSet(lines, "fps", NvSelectedTag(FoxFpsBox));
            FoxSet(lines, "textures", NvSelectedTag(FoxTexBox));
            FoxSet(lines, "priority", NvSelectedTag(FoxPriorityBox));
            FoxSet(lines, "profile", NvSelectedTag(FoxProfileBox));
            FoxSet(lines, "vram", FoxVramBox.Text.Trim());
            FoxSet(lines, "ambient", FoxAmbientBox.Text.Trim());
            FoxSet(lines, "log", FoxLogBox.Text.Trim());
            if (FoxWaterBox.Text.Trim().Length > 0) FoxSet(lines, "water", FoxWaterBox.Text.Trim());
            File.WriteAllText(FoxIniPath, string.Join("\r\n", lines) + "\r\n", new UTF8Encoding(false));
            FoxSettingsStatus.Text = Localizer.T("Saved. FoxHound uses them the next time it starts.");
        }
        catch (Exception ex)
        {
            FoxSettingsStatus.Text = Localizer.T("Could not save: ") + ex.Message;
        }
    }

    private void FoxBrowseExe_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new Microsoft.Win32.OpenFileDialog
        {
            Title = Localizer.T("Game exe (game_scarlett_master.exe)"),
            Filter = "Game executable (*.exe)|*.exe",
        };
        if (dialog.ShowDialog(this) == true) FoxGameExeBox.Text = dialog.FileName;
    }

    private void FoxBrowseStreamline_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new Microsoft.Win32.OpenFolderDialog
        {
            Title = Localizer.T("Streamline folder (bin\\x64)"),
        };
        if (dialog.ShowDialog(this) == true) FoxStreamlineBox.Text = dialog.FolderName;
    }

    // ---- Leila --------------------------------------------------------------------
    // Pick the folder that holds leila.exe by downloading a build into it; after that
    // Leila launches from there. Clicking Play starts leila.exe without arguments and
    // the game is picked there.

    private static bool IsLeila(RunnerProfile p) => string.Equals(p.Id, LeilaId, StringComparison.OrdinalIgnoreCase);

    private string LeilaExe => string.IsNullOrWhiteSpace(_config.LeilaFolder) ? "" : Path.Combine(_config.LeilaFolder, LeilaExeName);
    private bool LeilaInstalled => LeilaExe != "" && File.Exists(LeilaExe);

    // Leila counts as installed once its folder holds leila.exe.
    private bool RunnerInstalled(RunnerProfile p) => IsLeila(p) ? LeilaInstalled : _runners.IsInstalled(p);

    private void UpdateLeilaButtons()
    {
        if (LeilaInstallLastButton == null) return;
        var onLeila = Selected is RunnerProfile p && IsLeila(p);
        InstallButton.Visibility = onLeila ? Visibility.Collapsed : Visibility.Visible;
        LeilaInstallLastButton.Visibility = onLeila ? Visibility.Visible : Visibility.Collapsed;
        LeilaInstallOldButton.Visibility = onLeila ? Visibility.Visible : Visibility.Collapsed;
        var idle = !_leilaBusy && _launchCts == null;
        LeilaInstallLastButton.IsEnabled = idle;
        LeilaInstallOldButton.IsEnabled = idle;
    }

    // Download a leila.exe and install it: pick a release (the newest one by default), save it into a
    // folder you choose and remember that folder. Leila is then launched from there.
    private async void LeilaInstallLast_Click(object sender, RoutedEventArgs e)
    {
        await LeilaInstallAsync(null, null);
    }

        private async void LeilaInstallOld_Click(object sender, RoutedEventArgs e)
    {
        if (_leilaBusy || _launchCts != null) return;
        _leilaBusy = true;
        UpdateLeilaButtons();
        List<(string tag, string title, string url)> gold;
        try { gold = await LeilaReleasesAsync(); }
        catch (Exception ex) { Log("Could not load the Leila releases: " + ex.Message); return; }
        finally { _leilaBusy = false; UpdateLeilaButtons(); }
        if (gold.Count == 0) { LocBox.Show("No releases with a leila.exe were found.", "Install old", MessageBoxButton.OK, MessageBoxImage.Information); return; }
        var win = NewDialog("Install an older version", 520, 560);
        var panel = new StackPanel();
        foreach (var (tag, title, url) in gold)
        {
            var current = string.Equals(tag, _config.LeilaTag, StringComparison.OrdinalIgnoreCase);
            var btn = new Button { Content = current ? title + "  (installed)" : title, Style = (Style)FindResource("SecondaryButton"), HorizontalContentAlignment = HorizontalAlignment.Left, Padding = new Thickness(14, 8, 14, 8), Margin = new Thickness(0, 0, 0, 6), ToolTip = tag };
            var (capturedTag, capturedUrl) = (tag, url);
            btn.Click += async (_, _) => { win.Close(); await LeilaInstallAsync(capturedTag, capturedUrl); };
            panel.Children.Add(btn);
        }
        var scroll = new ScrollViewer { Content = panel, Height = 410, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        var close = new Button { Content = "Close", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
        win.Content = DialogLayout(new UIElement[] { Txt("Choose a release of leila.exe to download:", 14, "#F8FAFC"), scroll }, close);
        win.ShowDialog();
    }

        private async Task LeilaInstallAsync(string releaseTag, string downloadUrl)
    {
        if (_leilaBusy || _launchCts != null) return;
        var folderDialog = new Microsoft.Win32.OpenFolderDialog
        {
            Title = Localizer.T("Choose the folder for leila.exe (Leila sets up its game folder on first start)"),
            InitialDirectory = Directory.Exists(_config.LeilaFolder) ? _config.LeilaFolder : "",
        };
        if (folderDialog.ShowDialog(this) != true || string.IsNullOrWhiteSpace(folderDialog.FolderName)) return;
        var folder = folderDialog.FolderName;
        var target = Path.Combine(folder, LeilaExeName);
        var part = target + ".part";
        _leilaBusy = true;
        UpdateLeilaButtons();
        Log(releaseTag == null ? "Downloading the newest leila.exe..." : $"Downloading leila.exe of release {releaseTag}...");
        try
        {
            var tag = releaseTag ?? "";
            var url = downloadUrl;
            if (url == null)
            {
                var newest = (await LeilaReleasesAsync()).FirstOrDefault();
                if (newest.Item3 == null) throw new InvalidOperationException("no release with a leila.exe was found");
                (tag, _, url) = newest;
            }
            using (var resp = await NvidiaHttp.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
            {
                resp.EnsureSuccessStatusCode();
                await using var input = await resp.Content.ReadAsStreamAsync();
                await using (var output = new FileStream(part, FileMode.Create, FileAccess.Write, FileShare.None))
                    await input.CopyToAsync(output);
            }
            await using (var check = File.OpenRead(part))
            {
                var hash = Convert.ToHexString(await SHA256.HashDataAsync(check)).ToLowerInvariant();
                if (LeilaSha256.TryGetValue(tag, out var expected))
                {
                    if (!string.Equals(hash, expected, StringComparison.OrdinalIgnoreCase))
                        throw new InvalidOperationException($"the SHA-256 does not match the release notes of {tag}; leila.exe was not kept");
                    Log($"SHA-256 matches the release notes of {tag}.");
                }
                else
                {
                    Log($"SHA-256 of this release is not listed in the launcher ({hash}); it is not verified.");
                }
            }
            File.Move(part, target, true);
            _config.LeilaFolder = folder;
            _config.LeilaTag = tag;
            _configService.Save(_config);
            Log($"Downloaded: {target}" + (tag.Length > 0 ? $" (release {tag})" : ""));
        }
        catch (Exception ex)
        {
            try { if (File.Exists(part)) File.Delete(part); } catch { }
            Log($"Install failed: {ex.Message}");
        }
        finally
        {
            _leilaBusy = false;
            UpdateLeilaButtons();
            _ = RefreshVersionAsync();
        }
    }

        // Start Leila in its folder. The game itself is then picked inside Leila.
    private void LaunchLeila(RunnerProfile profile)
    {
        var cts = new CancellationTokenSource();
        _launchCts = cts;
        _launchProfile = profile;
        SetLaunchUi(true);
        try
        {
            var psi = new ProcessStartInfo(LeilaExe) { WorkingDirectory = _config.LeilaFolder, UseShellExecute = false };
            var proc = Process.Start(psi) ?? throw new InvalidOperationException("leila.exe did not start");
            proc.EnableRaisingEvents = true;
            proc.Exited += (_, _) =>
            {
                try { Dispatcher.Invoke(() => EndLaunch(cts)); } catch { }
            };
            _runningProcess = proc;
            Log("Started leila.exe.");
        }
        catch (Exception ex)
        {
            Log("ERROR: " + ex.Message);
            EndLaunch(cts);
        }
    }

    private static string JsonText(JsonElement el, string name)
        => el.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() ?? "" : "";

        private async Task ShowNvidiaOldReleasesAsync()
    {
        if (_nvidiaBusy || _nvidiaRunning) return;
        _nvidiaBusy = true;
        UpdateNvidiaState();
        NvidiaStatusText.Text = "Loading releases...";
        List<(string tag, string url)> releases;
        string loadError;
        try { (releases, loadError) = await GetNvidiaLinksAsync(); }
        finally { _nvidiaBusy = false; UpdateNvidiaState(); }
        if (loadError != null)
            LocBox.Show("Could not load the other releases from the release page: " + loadError, "Install old", MessageBoxButton.OK, MessageBoxImage.Warning);
        var win = NewDialog("Install an older version", 520, 560);
        var panel = new StackPanel();
        foreach (var (tag, url) in releases)
        {
            var current = string.Equals(tag, _config.NvidiaTag, StringComparison.OrdinalIgnoreCase);
            var title = tag.Contains("test", StringComparison.OrdinalIgnoreCase) ? tag + "  (experimental)" : tag;
            var btn = new Button { Content = current ? title + "  (installed)" : title, Style = (Style)FindResource("SecondaryButton"), HorizontalContentAlignment = HorizontalAlignment.Left, Padding = new Thickness(14, 8, 14, 8), Margin = new Thickness(0, 0, 0, 6), ToolTip = tag };
            var (capturedTag, capturedUrl) = (tag, url);
            btn.Click += async (_, _) => { win.Close(); await NvidiaInstallAsync(capturedTag, capturedUrl); };
            panel.Children.Add(btn);
        }
        var scroll = new ScrollViewer { Content = panel, Height = 410, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        var close = new Button { Content = "Close", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
        win.Content = DialogLayout(new UIElement[] { Txt("Choose a release of darner.exe to download:", 14, "#F8FAFC"), scroll }, close);
        win.ShowDialog();
    }

    // VICTORY_HOME in the environment changes which folder is used.
    private static string VictoryHome()
    {
        var env = Environment.GetEnvironmentVariable("VICTORY_HOME");
        return string.IsNullOrWhiteSpace(env) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "darner") : env;
    }

    // The folder of the Victory-based runners for this Windows account.
    private static string VictoryBasedHome() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "victory");

    // Saves live in data/<title-id>/saves. The newest title with a saves folder is
    // the one that was used last.
        private static string FindSavesFolderIn(string data)
    {
        try
        {
            if (!Directory.Exists(data)) return null;
            return Directory.EnumerateDirectories(data).Select(d => Path.Combine(d, "saves")).Where(Directory.Exists).OrderByDescending(Directory.GetLastWriteTimeUtc).FirstOrDefault();
        }
        catch { return null; }
    }

        private static string FindSavesFolder()
    {
        var env = Environment.GetEnvironmentVariable("VICTORY_DATA_DIR");
        return FindSavesFolderIn(string.IsNullOrWhiteSpace(env) ? Path.Combine(VictoryHome(), "data") : env);
    }

    // Entries of a folder: path relative to it, "\" after folders.
        private static string FileListText(string root, out int count, bool filesOnly)
    {
        var entries = new List<string>();
        count = 0;
        try
        {
            foreach (var path in Directory.EnumerateFileSystemEntries(root, "*", SearchOption.AllDirectories))
            {
                if (filesOnly && Directory.Exists(path)) continue;
                count++;
                if (entries.Count < MaxListedFiles) entries.Add(Path.GetRelativePath(root, path) + (Directory.Exists(path) ? "\\" : ""));
            }
        }
        catch { }
        entries.Sort(StringComparer.OrdinalIgnoreCase);
        if (count > entries.Count) entries.Add($"... and {count - entries.Count} more");
        return string.Join(Environment.NewLine, entries);
    }

        private static void OpenFolder(string path)
    {
        try { Process.Start(new ProcessStartInfo("explorer.exe", "\"" + path + "\"") { UseShellExecute = true }); }
        catch (Exception ex) { LocBox.Show("Could not open the folder: " + ex.Message, "Open folder", MessageBoxButton.OK, MessageBoxImage.Warning); }
    }

        private void RefreshSavePage()
    {
        if (SavePathBox == null) return;
        _savesFolder = FindSavesFolder();
        SaveOpenButton.IsEnabled = _savesFolder != null;
        if (_savesFolder == null)
        {
            SavePathBox.Text = Path.Combine(VictoryHome(), "data", "<TITLE_ID>", "saves");
            SaveInfoText.Text = "No save folder yet. Install the Darner runner and run the game once; the folder is created automatically.";
            SaveInfoText.Visibility = Visibility.Visible;
            return;
        }
        SavePathBox.Text = _savesFolder;
        SaveInfoText.Visibility = Visibility.Collapsed;
    }

        private void SaveRefresh_Click(object sender, RoutedEventArgs e) => RefreshSavePage();

    private void SaveOpen_Click(object sender, RoutedEventArgs e)
    {
        if (_savesFolder != null && Directory.Exists(_savesFolder)) OpenFolder(_savesFolder);
    }

    // ---- Mods ---------------------------------------------------------------
    // The mods folder sits in the Victory home folder.
        private void RefreshModsPage()
    {
        if (ModsPathBox == null) return;
        _modsFolder = Path.Combine(VictoryHome(), "mods");
        try
        {
            Directory.CreateDirectory(_modsFolder);
        }
        catch (Exception ex)
        {
            ModsOpenButton.IsEnabled = false;
            ModsPathBox.Text = _modsFolder;
            ModsInfoText.Text = "The mods folder could not be created: " + ex.Message;
            ModsListBox.Text = "";
            return;
        }
        ModsOpenButton.IsEnabled = true;
        ModsPathBox.Text = _modsFolder;
        var text = FileListText(_modsFolder, out var count, false);
        ModsInfoText.Text = count == 0 ? "No mods are installed." : $"Installed in the mods folder: {count}";
        ModsListBox.Text = count == 0 ? "No mods are installed." : text;
    }

        private void ModsRefresh_Click(object sender, RoutedEventArgs e) => RefreshModsPage();

    private void ModsOpen_Click(object sender, RoutedEventArgs e)
    {
        if (_modsFolder != null && Directory.Exists(_modsFolder)) OpenFolder(_modsFolder);
    }

    // The same pages for the Victory-based runners, under their own folder.
    private void RefreshVictorySavePage()
    {
        if (SaveVicPathBox == null) return;
        var data = Path.Combine(VictoryBasedHome(), "data");
        _vicSavesFolder = FindSavesFolderIn(data);
        SaveVicOpenButton.IsEnabled = _vicSavesFolder != null;
        if (_vicSavesFolder == null)
        {
            SaveVicPathBox.Text = Path.Combine(data, "<TITLE_ID>", "saves");
            SaveVicInfoText.Text = "No save folder yet. Run a Victory-based runner once; the folder is created automatically.";
            SaveVicInfoText.Visibility = Visibility.Visible;
            return;
        }
        SaveVicPathBox.Text = _vicSavesFolder;
        SaveVicInfoText.Visibility = Visibility.Collapsed;
    }

        private void SaveVicRefresh_Click(object sender, RoutedEventArgs e) => RefreshVictorySavePage();

    private void SaveVicOpen_Click(object sender, RoutedEventArgs e)
    {
        if (_vicSavesFolder != null && Directory.Exists(_vicSavesFolder)) OpenFolder(_vicSavesFolder);
    }

        private void RefreshVictoryModsPage()
    {
        if (ModsVicPathBox == null) return;
        _vicModsFolder = Path.Combine(VictoryBasedHome(), "mods");
        try
        {
            Directory.CreateDirectory(_vicModsFolder);
        }
        catch (Exception ex)
        {
            ModsVicOpenButton.IsEnabled = false;
            ModsVicPathBox.Text = _vicModsFolder;
            ModsVicInfoText.Text = "The mods folder could not be created: " + ex.Message;
            ModsVicListBox.Text = "";
            return;
        }
        ModsVicOpenButton.IsEnabled = true;
        ModsVicPathBox.Text = _vicModsFolder;
        var text = FileListText(_vicModsFolder, out var count, false);
        ModsVicInfoText.Text = count == 0 ? "No mods are installed." : $"Installed in the mods folder: {count}";
        ModsVicListBox.Text = count == 0 ? "No mods are installed." : text;
    }

        private void ModsVicRefresh_Click(object sender, RoutedEventArgs e) => RefreshVictoryModsPage();

    private void ModsVicOpen_Click(object sender, RoutedEventArgs e)
    {
        if (_vicModsFolder != null && Directory.Exists(_vicModsFolder)) OpenFolder(_vicModsFolder);
    }
}
