using System.IO;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AmericasLauncher.Models;
using AmericasLauncher.Services;
using Microsoft.Win32;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    private void NvidiaInstall_Click(object sender, RoutedEventArgs e) => NvidiaInstallMenu.IsOpen = true;
    private void NvidiaGear_Click(object sender, RoutedEventArgs e) => NvidiaGearMenu.IsOpen = true;

    // Removes darner.exe from the current game folder (with its partial-download file).
    private void NvidiaDeleteExe_Click(object sender, RoutedEventArgs e)
    {
        NvidiaGearMenu.IsOpen = false;
        if (_nvidiaBusy || _nvidiaRunning) { LocBox.Show("Stop the game before deleting darner.exe.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information); return; }
        var target = NvidiaExe;
        if (target == "" || !File.Exists(target)) { LocBox.Show("There is no darner.exe to delete yet. Install the runner first.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information); return; }
        try
        {
            File.Delete(target);
            var part = target + ".part";
            if (File.Exists(part)) File.Delete(part);
            _config.NvidiaTag = "";
            _configService.Save(_config);
        }
        catch (Exception ex)
        {
            LocBox.Show("Could not delete darner.exe: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        UpdateNvidiaState();
    }

    private async void NvidiaInstallLast_Click(object sender, RoutedEventArgs e)
    {
        NvidiaInstallMenu.IsOpen = false;
        await NvidiaInstallAsync(null, null);
    }

    private async void NvidiaInstallOld_Click(object sender, RoutedEventArgs e)
    {
        NvidiaInstallMenu.IsOpen = false;
        await ShowNvidiaOldReleasesAsync();
    }

    private async Task NvidiaInstallAsync(string? releaseTag, string? downloadUrl)
    {
        if (_nvidiaBusy || _nvidiaRunning) return;

        LocBox.Show("darner.exe must be downloaded into the folder where your game files and the game's exe are (the folder that contains game_scarlett_master.exe).\n\nNext, choose that folder.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
        var fd = new OpenFolderDialog
        {
            Title = Localizer.T("Choose the folder with your game files and exe"),
            InitialDirectory = Directory.Exists(_config.NvidiaFolder) ? _config.NvidiaFolder : (Directory.Exists(_config.GameFolder) ? _config.GameFolder : "")
        };
        if (fd.ShowDialog(this) != true || string.IsNullOrWhiteSpace(fd.FolderName)) return;

        string folder = fd.FolderName;
        string target = Path.Combine(folder, "darner.exe");
        string part = target + ".part";

        _nvidiaBusy = true;
        UpdateNvidiaState();
        NvidiaStatusText.Text = "Downloading darner.exe...";
        NvidiaLog(releaseTag == null
            ? $"Downloading the newest darner.exe from {NvidiaSite}/{NvidiaRepo}/releases ..."
            : $"Downloading darner.exe of release {releaseTag} from {NvidiaSite}/{NvidiaRepo}/releases ...");

        try
        {
            string tag = releaseTag ?? "";
            string url;
            if (releaseTag == null)
            {
                var latest = await GetLatestNvidiaAsync();
                tag = latest.Tag;
                url = latest.DllUrl;
            }
            else
            {
                // A specific (older) release: no API lookup, the asset has a fixed name.
                url = downloadUrl ?? $"{NvidiaSite}/{NvidiaRepo}/releases/download/{tag}/darner.exe";
            }

            using var resp = await NvidiaHttp.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
            resp.EnsureSuccessStatusCode();
            long total = resp.Content.Headers.ContentLength ?? 0;
            await using var input = await resp.Content.ReadAsStreamAsync();
            await using var output = new FileStream(part, FileMode.Create, FileAccess.Write, FileShare.None);
            var buffer = new byte[81920];
            long done = 0;
            var lastShown = DateTime.MinValue;
            int n;
            while ((n = await input.ReadAsync(buffer)) > 0)
            {
                await output.WriteAsync(buffer.AsMemory(0, n));
                done += n;
                if (DateTime.UtcNow - lastShown > TimeSpan.FromMilliseconds(300))
                {
                    lastShown = DateTime.UtcNow;
                    NvidiaStatusText.Text = total > 0 ? $"Downloading darner.exe... {done * 100 / total}%" : $"Downloading darner.exe... {done / 1048576} MB";
                }
            }
            output.Close();
            File.Move(part, target, overwrite: true);

            _config.NvidiaFolder = folder;
            _config.NvidiaTag = tag;
            _configService.Save(_config);
            NvidiaLog("Downloaded: " + target + (tag.Length > 0 ? " (release " + tag + ")" : ""));
        }
        catch (Exception ex)
        {
            try { if (File.Exists(part)) File.Delete(part); } catch { }
            NvidiaLog("Install failed: " + ex.Message);
            NvidiaStatusText.Text = "Install failed: " + ex.Message;
        }
        finally
        {
            _nvidiaBusy = false;
            UpdateNvidiaState();
        }
    }

    private async void NvidiaCheck_Click(object sender, RoutedEventArgs e)
    {
        _nvidiaBusy = true;
        UpdateNvidiaState();
        NvidiaStatusText.Text = "Checking for updates...";

        string message;
        try
        {
            var latest = await GetLatestNvidiaAsync();
            if (latest.Tag.Length == 0)
                message = "Could not read the latest release.";
            else if (string.IsNullOrEmpty(_config.NvidiaTag))
                message = "Latest release: " + latest.Tag + ". The installed version is unknown: click Install to update.";
            else if (string.Equals(latest.Tag, _config.NvidiaTag, StringComparison.OrdinalIgnoreCase))
                message = "Up to date (release " + latest.Tag + ").";
            else
                message = $"An update is available ({_config.NvidiaTag} -> {latest.Tag}). Click Install to update.";
        }
        catch (Exception)
        {
            message = "Could not check (offline?).";
        }

        _nvidiaBusy = false;
        UpdateNvidiaState();
        NvidiaStatusText.Text = message;
    }

    private async void NvidiaFramegen_Click(object sender, RoutedEventArgs e)
    {
        if (!NvidiaInstalled || _nvidiaRunning) return;
        string exe = NvidiaExe;
        var cts = new CancellationTokenSource();
        _nvidiaCts = cts;
        _nvidiaRunning = true;
        UpdateNvidiaState();
        NvidiaLog("> " + exe);

        bool preload = NvPreloadCheck.IsChecked == true;
        if (preload)
        {
            NvPreloadCheck.IsChecked = false;
            NvidiaLog("Preloading shaders first (VICTORY_PRELOAD=1): this can take a while.");
        }

        try
        {
            int code = await ProcessRunner.RunInteractiveAsync(exe, "", Path.GetDirectoryName(exe)!,
                NvidiaLog, send => _nvidiaSend = send, cts.Token,
                preload ? new Dictionary<string, string> { ["VICTORY_PRELOAD"] = "1" } : null, false);
            NvidiaLog($"darner.exe exited with code {code}.");
        }
        catch (OperationCanceledException)
        {
            NvidiaLog("Stopped.");
        }
        catch (Exception ex)
        {
            NvidiaLog("ERROR: " + ex.Message);
        }
        finally
        {
            _nvidiaSend = null;
            _nvidiaCts = null;
            cts.Dispose();
            _nvidiaRunning = false;
            UpdateNvidiaState();
            LoadNvidiaSettings();
        }
    }

    private void NvidiaStop_Click(object sender, RoutedEventArgs e) => _nvidiaCts?.Cancel();

    private void NvidiaInputBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter) return;
        e.Handled = true;
        SendNvidiaInput();
    }

    private void NvidiaInputSend_Click(object sender, RoutedEventArgs e) => SendNvidiaInput();

    private void SendNvidiaInput()
    {
        string text = NvidiaInputBox.Text;
        NvidiaInputBox.Clear();
        NvidiaLog("> " + text);
        if (_nvidiaSend != null) _nvidiaSend(text);
        else NvidiaLog("(darner.exe is not running, so nothing received this.)");
    }

    // ------------------------------------------------------------------ darner.exe settings

    // The settings file darner.exe wrote when it last ran.
    private static string NvSettingsPath()
    {
        string home = Environment.GetEnvironmentVariable("VICTORY_HOME");
        if (string.IsNullOrWhiteSpace(home))
            home = Path.Combine(Environment.GetEnvironmentVariable("LOCALAPPDATA") ?? "", "darner");
        return Path.Combine(home, "darner-settings.txt");
    }

    private static Dictionary<string, string> NvReadSettings()
    {
        var map = new Dictionary<string, string>(StringComparer.Ordinal);
        try
        {
            string path = NvSettingsPath();
            if (!File.Exists(path)) return map;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq <= 0) continue;
                string name = line.Substring(0, eq).Trim();
                if (name.StartsWith("DARNER_", StringComparison.Ordinal))
                    map[name] = line.Substring(eq + 1).Trim();
            }
        }
        catch { }
        return map;
    }

    private static string NvSelectedTag(ComboBox box) => (box.SelectedItem as ComboBoxItem)?.Tag as string ?? "";

    private static void NvSelectTag(ComboBox box, string tag, string fallback)
    {
        foreach (var item in box.Items.OfType<ComboBoxItem>())
            if (string.Equals(item.Tag as string, tag, StringComparison.Ordinal))
            {
                box.SelectedItem = item;
                return;
            }
        if (tag != fallback) NvSelectTag(box, fallback, fallback);
    }

    private static string NvSizeForMode(string mode)
        => NvSeriesSModes.FirstOrDefault(m => m.Mode == mode).Size ?? "720";

    // Values come from the settings file when there is one; unsaved changes are left alone.
    private void LoadNvidiaSettings()
    {
        if (NvDlssBox == null) return;
        bool available = File.Exists(NvSettingsPath());
        NvSettingsBody.IsEnabled = available;
        NvSettingsLockText.Visibility = available ? Visibility.Collapsed : Visibility.Visible;
        if (!available) { NvSettingsStatus.Text = ""; return; }
        if (_nvDirty) return;

        var f = NvReadSettings();
        static string Ini(Dictionary<string, string> map, string name, string fallback = "")
            => map.TryGetValue(name, out var value) ? value : fallback;
        _nvLoading = true;
        try
        {
            string dlss = Ini(f, "DARNER_MENU_DLSS", "quality");
            NvSelectTag(NvDlssBox, dlss, "quality");
            string fg = Ini(f, "DARNER_MENU_FRAMEGEN", "0");
            NvSelectTag(NvFramegenBox, fg == "1" ? "2" : fg, "0"); // 1 in the file = on
            NvSelectTag(NvFgTypeBox, Ini(f, "DARNER_MENU_FG_TYPE", "auto"), "auto");
            NvSelectTag(NvFpsBox, Ini(f, "DARNER_MENU_FPS", "1000"), "1000");
            NvSelectTag(NvConsoleBox, Ini(f, "DARNER_MENU_CONSOLE", "series-x"), "series-x");
            NvSelectTag(NvXResBox, Ini(f, "DARNER_MENU_RES", "1440"), "1440");
            NvSelectTag(NvSResBox, Ini(f, "DARNER_MENU_S_RES", NvSizeForMode(dlss)), "720");
            NvSelectTag(NvModelBox, Ini(f, "DARNER_DLSS_PRESET"), "");
            NvSelectTag(NvTexQualityBox, Ini(f, "DARNER_TEXTURE_QUALITY", "full"), "full");
            NvMfgCheck.IsChecked = Ini(f, "DARNER_MFG_UNLOCKER") == "1";
            NvFpsLineCheck.IsChecked = Ini(f, "DARNER_FPS_LINE", "1") != "0";
            NvPanelCheck.IsChecked = Ini(f, "DARNER_PANEL", "0") == "1";
            NvFullscreenCheck.IsChecked = Ini(f, "DARNER_FULLSCREEN") == "1";
            NvMouseCheck.IsChecked = Ini(f, "DARNER_MOUSE_CAPTURE") == "1";
            NvMnkCheck.IsChecked = Ini(f, "DARNER_MNK") == "1";
            LoadNvOther(f);
            NvUpdatePictureRows();
        }
        finally { _nvLoading = false; }

        NvSettingsStatus.Text = "Loaded from " + NvSettingsPath();
    }

    private void NvSettingsExpander_Expanded(object sender, RoutedEventArgs e) => LoadNvidiaSettings();

    // The keybinds editor works in the folder of the settings file.
    private void NvKeybinds_Click(object sender, RoutedEventArgs e)
    {
        var win = new KeybindsWindow(Path.GetDirectoryName(NvSettingsPath()) ?? "") { Owner = this };
        win.ShowDialog();
    }

    // ------------------------------------------------------------------ All other settings editor

    private void BuildNvOtherSettings()
    {
        var labelBrush = new SolidColorBrush(Color.FromRgb(0x94, 0xA3, 0xB8));
        foreach (var group in NvOtherSettings.All.GroupBy(s => s.Group))
        {
            NvOtherPanel.Children.Add(new TextBlock
            {
                Text = group.Key,
                FontSize = 12.5,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                Margin = new Thickness(0, 8, 0, 8)
            });
            var wrap = new WrapPanel();
            foreach (var def in group)
                wrap.Children.Add(BuildNvOtherRow(def, labelBrush));
            NvOtherPanel.Children.Add(wrap);
        }
    }

    // Settings with just an On and an Off choice are switches, not dropdowns.
    private static bool NvIsSwitch(NvOtherSetting def)
        => !def.IsText && def.Values.Length == 2
           && def.Values.Any(v => v.Item2 == "On") && def.Values.Any(v => v.Item2 == "Off");

    private FrameworkElement BuildNvOtherRow(NvOtherSetting def, Brush labelBrush)
    {
        if (NvIsSwitch(def))
        {
            var switchBox = new CheckBox
            {
                Content = def.Label,
                ToolTip = def.Hint,
                Width = 270,
                Margin = new Thickness(0, 0, 24, 10),
                FontSize = 13
            };
            switchBox.Checked += NvSetting_Changed;
            switchBox.Unchecked += NvSetting_Changed;
            _nvOtherControls[def.Key] = switchBox;
            return switchBox;
        }

        var cell = new StackPanel { Margin = new Thickness(0, 0, 24, 12), Width = 270 };
        cell.Children.Add(new TextBlock
        {
            Text = def.Label.ToUpperInvariant(), FontSize = 11.5, FontWeight = FontWeights.SemiBold, Foreground = labelBrush,
            TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 4), ToolTip = def.Hint
        });

        if (def.IsText)
        {
            var text = new TextBox { Width = 260, HorizontalAlignment = HorizontalAlignment.Left, ToolTip = def.Hint, FontSize = 13 };
            if (TryFindResource("ModernTextBox") is Style ts) text.Style = ts;
            text.TextChanged += (_, _) => { if (!_nvLoading && IsLoaded) _nvDirty = true; };
            _nvOtherControls[def.Key] = text;
            cell.Children.Add(text);
        }
        else
        {
            var combo = new ComboBox { Width = 260, HorizontalAlignment = HorizontalAlignment.Left, ToolTip = def.Hint };
            if (TryFindResource("ModernComboBox") is Style cs) combo.Style = cs;
            foreach (var (key, display) in def.Values)
                combo.Items.Add(new ComboBoxItem { Tag = key, Content = display });
            combo.SelectedIndex = 0;
            combo.SelectionChanged += NvSetting_Changed;
            _nvOtherControls[def.Key] = combo;
            cell.Children.Add(combo);
        }
        return cell;
    }

    private void LoadNvOther(Dictionary<string, string> file)
    {
        foreach (var def in NvOtherSettings.All)
        {
            if (!_nvOtherControls.TryGetValue(def.Key, out var control)) continue;
            string raw = file.TryGetValue(def.Key, out var v) ? v : def.Default;
            if (def.Key == "DARNER_WATER_LIGHT" && raw != "0") raw = "";
            if (def.Key == "DARNER_SHADOW_LIFT" && raw == "") raw = "0";
            if (control is CheckBox box)
                box.IsChecked = raw == def.Values.First(x => x.Item2 == "On").Key;
            else if (control is TextBox text)
                text.Text = raw;
            else if (control is ComboBox combo)
                NvSelectTag(combo, raw, def.Default);
        }
    }

    // The controls' current values as (key, value, default).
    private IEnumerable<(string Key, string Value, string Default)> NvOtherWanted()
    {
        foreach (var def in NvOtherSettings.All)
        {
            if (!_nvOtherControls.TryGetValue(def.Key, out var control)) continue;
            string raw = control is CheckBox box
                ? def.Values.First(x => x.Item2 == (box.IsChecked == true ? "On" : "Off")).Key
                : control is TextBox text
                    ? text.Text.Replace("\r", "").Replace("\n", "").Trim()
                    : control is ComboBox combo
                        ? NvSelectedTag(combo) : def.Default;
            yield return (def.Key, raw, def.Default);
        }
    }

    private void NvUpdatePictureRows()
    {
        bool series = NvSelectedTag(NvConsoleBox) == "series-s";
        NvSResRow.Visibility = series ? Visibility.Visible : Visibility.Collapsed;
        NvXResRow.Visibility = series ? Visibility.Collapsed : Visibility.Visible;
    }

    private void NvSetting_Changed(object sender, RoutedEventArgs e)
    {
        if (!_nvLoading && IsLoaded) _nvDirty = true;
    }

    private void NvDlss_Changed(object sender, RoutedEventArgs e)
    {
        if (_nvLoading || !IsLoaded) return;
        _nvDirty = true;
        if (NvSelectedTag(NvConsoleBox) != "series-s") return;
        _nvLoading = true;
        try { NvSelectTag(NvSResBox, NvSizeForMode(NvSelectedTag(NvDlssBox)), "720"); }
        finally { _nvLoading = false; }
    }

    // Picking a picture size picks the matching DLSS mode; 720 leaves DLSS off when it is off.
    private void NvSRes_Changed(object sender, RoutedEventArgs e)
    {
        if (_nvLoading || !IsLoaded) return;
        _nvDirty = true;
        if (NvSelectedTag(NvConsoleBox) != "series-s") return;
        string size = NvSelectedTag(NvSResBox);
        if (NvSelectedTag(NvDlssBox) == "off" && size == "720") return;
        var match = NvSeriesSModes.FirstOrDefault(m => m.Size == size);
        if (match.Mode == null) return;
        _nvLoading = true;
        try { NvSelectTag(NvDlssBox, match.Mode, "quality"); }
        finally { _nvLoading = false; }
    }

    private void NvConsole_Changed(object sender, RoutedEventArgs e)
    {
        if (_nvLoading || !IsLoaded) return;
        _nvDirty = true;
        NvUpdatePictureRows();
    }
}
