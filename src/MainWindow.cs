/*
 * Backs the settings and install pages for three runners inside MainWindow. FoxHound settings
 * travel one way through launcher.ini: LoadFoxSettings reads the file into the combos and text
 * boxes, and FoxSave_Click writes them back through FoxSet, keeping every other line.
 * LeilaInstallAsync picks a folder, downloads leila.exe beside it as a .part file, checks its
 * SHA-256 and only then moves it into place and saves the folder and tag to _config; LaunchLeila
 * starts that file. The ReVIctory part reads releases from the repository's JSON API and keeps its
 * buttons in line with _reviBusy, _reviRunning and _reviNote. The _leilaBusy and _nvidiaBusy flags
 * block a second install while one is running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Encodings.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using AmericasLauncher.Models;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using ButtonBase = System.Windows.Controls.Primitives.ButtonBase;
using ComboBox = System.Windows.Controls.ComboBox;
using Cursors = System.Windows.Input.Cursors;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using MouseEventHandler = System.Windows.Input.MouseEventHandler;
using Orientation = System.Windows.Controls.Orientation;
using ProgressBar = System.Windows.Controls.ProgressBar;
using RowDefinition = System.Windows.Controls.RowDefinition;
using TextBox = System.Windows.Controls.TextBox;
using TextChangedEventArgs = System.Windows.Controls.TextChangedEventArgs;
using ToolTip = System.Windows.Controls.ToolTip;
using Window = System.Windows.Window;

namespace AmericasLauncher;

public partial class MainWindow
{
    // ===================== FoxHound settings =====================
    // ---- FoxHound settings ----------------------------------------------------
    // launcher.ini: FoxHound reads it when it starts.
    // The page edits FoxHound's ini; keys the page does not show are kept.

    /// <summary>Sets key=value in the launcher.ini lines: replaces an existing key anywhere in the
    /// file (exact key, keeping its place), appends it otherwise.</summary>
    private static void FoxSet(List<string> lines, string key, string value)
    {
        // Keys listed in FoxPathKeys have every backslash doubled before storing, so C:\Games
        // becomes C:\\Games; all other values are written exactly as given.
        string stored = FoxPathKeys.Contains(key) ? value.Replace("\\", "\\\\") : value;
        bool done = false;
        // The loop does not stop at the first match, so every line carrying this key is rewritten,
        // and done records that at least one was found.
        for (int i = 0; i < lines.Count; i++)
        {
            // Lines without '=' (section headers, blank lines) and lines starting with '=' (eq ==
            // 0) are never matched. The key is compared after Trim, so "dlss = off" matches "dlss"
            // but is rewritten as "dlss=value".
            int eq = lines[i].IndexOf('=');
            if (eq > 0 && lines[i].Substring(0, eq).Trim() == key)
            {
                lines[i] = key + "=" + stored;
                done = true;
            }
        }
        // A key that is not in the file yet is appended at the end, after any section header,
        // rather than placed inside one.
        if (!done)
            lines.Add(key + "=" + stored);
    }

    /// <summary>Adds the combo items once.</summary>
    private static void FillCombo(System.Windows.Controls.ComboBox box, params (string Tag, string Text)[] items)
    {
        // Returns when the box already has items, so LoadFoxSettings can run again without adding
        // duplicate entries; the items passed on a later call are ignored.
        if (box.Items.Count > 0)
            return;
        foreach (var it in items)
            box.Items.Add(new System.Windows.Controls.ComboBoxItem { Tag = it.Tag, Content = it.Text });
    }

    /// <summary>Install page: fills the combos, writes the current launcher.ini values into them.</summary>
    private void LoadFoxSettings()
    {
        // Returns while FoxResBox is null, before any other Fox control is used.
        if (FoxResBox == null)
            return;
        FillCombo(FoxResBox,
            ("1080", "1080p class: Series S (lightest)"),
            ("1440", "1440p: Series X (tested)"),
            ("4k", "4K: Series X profile"));
        FillCombo(FoxDlssBox,
            ("off", "Off"),
            ("dlaa", "DLAA"),
            ("quality", "Quality"),
            ("balanced", "Balanced"),
            ("performance", "Performance"));
        FillCombo(FoxFramegenBox,
            ("off", "Off"),
            ("dlss", "DLSS"),
            ("fsr", "FSR"));
        FillCombo(FoxDisplayBox,
            ("fullscreen", "Fullscreen (borderless)"),
            ("borderless", "Borderless window"),
            ("window", "Window with a title bar"));
        FillCombo(FoxFpsBox,
            ("title", "30 fps (the title's own)"),
            ("60", "60 fps (experimental)"));
        FillCombo(FoxTexBox,
            ("auto", "Auto"),
            ("ondemand", "Detail on demand"),
            ("all", "All detail loaded"));
        FillCombo(FoxPriorityBox,
            ("normal", "Normal"),
            ("above", "Above normal"),
            ("high", "High"));
        FillCombo(FoxProfileBox,
            ("1", "Profile 1"),
            ("2", "Profile 2"),
            ("3", "Profile 3"),
            ("4", "Profile 4"));

        // Save stays disabled until Foxhound.exe has created launcher.ini; this page only edits an
        // existing file and never creates one.
        bool exists = File.Exists(FoxIniPath);
        FoxSaveButton.IsEnabled = exists;
        FoxSettingsInfo.Text = exists
            ? "Saved in " + FoxIniPath + ". FoxHound reads them when it starts. Keys this page does not show are kept as they are."
            : "No FoxHound settings yet. Run Foxhound.exe once and choose its game folder; then these settings appear here.";

        // With no file the list is empty, and each box takes the default after its ?? or the
        // fallback passed to FoxSelect, e.g. "1440" for resolution and "warn" for log.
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

    /// <summary>
    /// The fallback goes to NvSelectTag twice: once as the value when the key is missing from the
    /// file, and once as NvSelectTag's own fallback argument.
    /// </summary>
    private static void FoxSelect(ComboBox box, string? value, string fallback)
    {
        NvSelectTag(box, value ?? fallback, fallback);
    }

    /// <summary>Writes the combo/text values into launcher.ini; every other key of the file is kept.</summary>
    private void FoxSave_Click(object sender, RoutedEventArgs e)
    {
        // Checked again here because the file can be deleted after LoadFoxSettings enabled the
        // button; saving never creates the file.
        if (!File.Exists(FoxIniPath))
        {
            FoxSettingsStatus.Text = "Run Foxhound.exe once first: the settings file is created then.";
            return;
        }
        try
        {
            // Reads the file fresh instead of reusing the lines from load, so edits made to
            // launcher.ini while the page was open survive for every key this page does not set.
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
            // Water is the only key that can be removed; it is matched with the same "text before
            // '=' trimmed" rule FoxSet uses.
            if (FoxWaterBox.Text.Trim().Length > 0)
                FoxSet(lines, "water", FoxWaterBox.Text.Trim());
            // An empty box takes the water line out of the file.
            else lines.RemoveAll(l => l.IndexOf('=') > 0 && l[..l.IndexOf('=')].Trim() == "water");
            // Lines are joined with CRLF and a final CRLF is added. UTF8Encoding(false) writes no
            // byte-order mark, so the first key's line does not begin with one.
            File.WriteAllText(FoxIniPath, string.Join("\r\n", lines) + "\r\n",
                              new UTF8Encoding(false));
            FoxSettingsStatus.Text = "Saved. FoxHound uses them the next time it starts.";
        }
        catch (Exception ex)
        {
            // Any read or write error, such as the file being locked, lands here and the file
            // keeps its previous contents.
            FoxSettingsStatus.Text = "Could not save: " + ex.Message;
        }
    }

    private void FoxBrowseExe_Click(object sender, RoutedEventArgs e)
    {
        // Only fills the text box; nothing reaches launcher.ini until Save is clicked.
        var dlg = new OpenFileDialog
        {
            Title = AmericasLauncher.Services.Localizer.T("Game exe (game_scarlett_master.exe)"),
            Filter = AmericasLauncher.Services.Localizer.T("Game executable (*.exe)") + "|*.exe"
        };
        if (dlg.ShowDialog(this) == true)
            FoxGameExeBox.Text = dlg.FileName;
    }

    private void FoxBrowseStreamline_Click(object sender, RoutedEventArgs e)
    {
        var dlg = new OpenFolderDialog { Title = AmericasLauncher.Services.Localizer.T("Streamline folder (bin\\x64)") };
        if (dlg.ShowDialog(this) == true)
            FoxStreamlineBox.Text = dlg.FolderName;
    }

    // ===================== Leila =====================
    // ---- Leila --------------------------------------------------------------------
    // Pick the folder that holds leila.exe by downloading a build into it; after that
    // Leila launches from there. Clicking Play starts leila.exe without arguments and
    // the game is picked there.

    /// <summary>True for the Leila runner; its page shows Install latest / Install older only.</summary>
    private static bool IsLeila(RunnerProfile p) =>
        string.Equals(p.Id, LeilaId, StringComparison.OrdinalIgnoreCase);

    /// <summary>Full path of leila.exe in Leila's folder ("" when not set).</summary>
    private string LeilaExe => string.IsNullOrWhiteSpace(_config.LeilaFolder)
        ? "" : Path.Combine(_config.LeilaFolder, LeilaExeName);

    /// <summary>
    /// Both checks matter: LeilaExe is "" when no folder is saved, and the folder can exist without
    /// the exe, e.g. after a failed download.
    /// </summary>
    private bool LeilaInstalled => LeilaExe != "" && File.Exists(LeilaExe);

    // Leila counts as installed once its folder holds leila.exe.
    private bool RunnerInstalled(RunnerProfile p) =>
        IsLeila(p) ? LeilaInstalled : _runners.IsInstalled(p);

    /// <summary>The detail page behind the Leila button: Install latest / Install older.</summary>
    private void UpdateLeilaButtons()
    {
        // Returns while LeilaInstallLastButton is null, before any other button is touched.
        if (LeilaInstallLastButton == null)
            return;
        var profile = Selected;
        bool leila = profile != null && IsLeila(profile);
        InstallButton.Visibility = leila ? Visibility.Collapsed : Visibility.Visible;
        LeilaInstallLastButton.Visibility = leila ? Visibility.Visible : Visibility.Collapsed;
        LeilaInstallOldButton.Visibility = leila ? Visibility.Visible : Visibility.Collapsed;
        // Both Leila buttons are disabled while a download runs (_leilaBusy) and while any launch
        // holds _launchCts, so an install cannot replace leila.exe while it is running.
        bool idle = !_leilaBusy && _launchCts == null;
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
        // Same guard as LeilaInstallAsync. _leilaBusy is set here only for the release fetch, so
        // the buttons are disabled while the list loads.
        if (_leilaBusy || _launchCts != null)
            return;
        _leilaBusy = true;
        UpdateLeilaButtons();
        List<(string Tag, string Name, string DownloadUrl)> releases;
        try
        {
            releases = await FetchLeilaReleasesAsync();
        }
        catch (Exception ex)
        {
            Log("Could not load the Leila releases: " + ex.Message);
            return;
        }
        finally
        {
            // Cleared in finally, before the dialog opens, because LeilaInstallAsync refuses to
            // run while _leilaBusy is true and is called from the release buttons below.
            _leilaBusy = false;
            UpdateLeilaButtons();
        }
        // An empty list is not an error: the fetch succeeded but no release carried a leila.exe
        // asset.
        if (releases.Count == 0)
        {
            AmericasLauncher.Services.LocBox.Show("No releases with a leila.exe were found.", "Install old", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }

        Window win = NewDialog("Install an older version", 520, 560);
        var list = new StackPanel();
        foreach (var (tag, label, url) in releases)
        {
            // Marks the release whose tag matches the one saved by the last successful install;
            // the comparison ignores case.
            bool installed = string.Equals(tag, _config.LeilaTag, StringComparison.OrdinalIgnoreCase);
            var b = new Button
            {
                Content = installed ? label + "  (installed)" : label,
                Style = (Style)FindResource("SecondaryButton"),
                HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left,
                Padding = new Thickness(14, 8, 14, 8),
                Margin = new Thickness(0, 0, 0, 6),
                ToolTip = tag
            };
            // The dialog closes before the download starts, so the modal ShowDialog call returns
            // and the folder picker in LeilaInstallAsync can open over the main window.
            b.Click += async (_, _) =>
            {
                win.Close();
                await LeilaInstallAsync(tag, url);
            };
            list.Children.Add(b);
        }
        var scroll = new ScrollViewer
        {
            Content = list,
            Height = 410,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };
        var close = new Button
        {
            Content = "Close",
            Style = (Style)FindResource("SecondaryButton"),
            Padding = new Thickness(18, 8, 18, 8),
            IsCancel = true
        };
        win.Content = DialogLayout(new UIElement[] { Txt("Choose a release of leila.exe to download:", 14, "#F8FAFC"), scroll },
                                   new[] { close });
        win.ShowDialog();
    }

    /// <summary>Folder picker, then download of leila.exe into that folder.</summary>
    private async Task LeilaInstallAsync(string? releaseTag, string? downloadUrl)
    {
        // Checked before the folder picker opens, so a click during a running install or launch
        // does nothing and shows no dialog.
        if (_leilaBusy || _launchCts != null)
            return;
        // InitialDirectory is set only when the saved folder still exists; otherwise it stays "".
        var folderDlg = new OpenFolderDialog
        {
            Title = AmericasLauncher.Services.Localizer.T("Choose the folder for leila.exe (Leila sets up its game folder on first start)"),
            InitialDirectory = Directory.Exists(_config.LeilaFolder) ? _config.LeilaFolder : ""
        };
        if (folderDlg.ShowDialog(this) != true || string.IsNullOrWhiteSpace(folderDlg.FolderName))
            return;
        string folder = folderDlg.FolderName;
        // The download goes to leila.exe.part next to the target, so an installed leila.exe is
        // untouched until the new file is complete and its hash has been checked.
        string target = Path.Combine(folder, LeilaExeName);
        string part = target + ".part";

        _leilaBusy = true;
        UpdateLeilaButtons();
        Log(releaseTag == null ? "Downloading the newest leila.exe..." : "Downloading leila.exe of release " + releaseTag + "...");
        try
        {
            string tag = releaseTag ?? "";
            string? url = downloadUrl;
            if (url == null)
            {
                // "Install the latest": the first entry of the release list.
                var releases = await FetchLeilaReleasesAsync();
                // FirstOrDefault on an empty list gives a tuple with null members, so a null
                // latestUrl means no release was found; the first entry is taken as the newest.
                var (latestTag, _, latestUrl) = releases.FirstOrDefault();
                if (latestUrl == null)
                    throw new InvalidOperationException("no release with a leila.exe was found");
                tag = latestTag;
                url = latestUrl;
            }
            // ResponseHeadersRead returns once the headers arrive, and the body is streamed to the
            // .part file instead of being held in memory. A non-success status throws before the
            // file is opened.
            using (var resp = await NvidiaHttp.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
            {
                resp.EnsureSuccessStatusCode();
                using var input = await resp.Content.ReadAsStreamAsync();
                using var output = new FileStream(part, FileMode.Create, FileAccess.Write, FileShare.None);
                await input.CopyToAsync(output);
            }
            // Integrity check: compare against the SHA-256 the release notes list.
            string hash;
            // The .part file is reopened after its write stream has been disposed, so the hash
            // covers everything that was written. Lowercase hex matches the case-insensitive
            // comparison below.
            using (var downloaded = File.OpenRead(part))
            {
                byte[] sha = await System.Security.Cryptography.SHA256.HashDataAsync(downloaded);
                hash = Convert.ToHexString(sha).ToLowerInvariant();
            }
            // A tag found in LeilaSha256 with a different hash throws, and the catch block deletes
            // the .part file. A tag not listed there is logged with its hash and still installed.
            if (LeilaSha256.TryGetValue(tag, out var expected))
            {
                if (!string.Equals(hash, expected, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidOperationException(
                        "the SHA-256 does not match the release notes of " + tag + "; leila.exe was not kept");
                Log("SHA-256 matches the release notes of " + tag + ".");
            }
            else
            {
                Log("SHA-256 of this release is not listed in the launcher (" + hash + "); it is not verified.");
            }
            // Only now replace a previous leila.exe.
            File.Move(part, target, true);
            // The folder and tag are saved only after the move succeeds, so a failed download
            // leaves _config pointing at the previous install.
            _config.LeilaFolder = folder;
            _config.LeilaTag = tag;
            _configService.Save(_config);
            Log("Downloaded: " + target + (tag.Length > 0 ? " (release " + tag + ")" : ""));
        }
        catch (Exception ex)
        {
            // Cleanup errors are ignored so that the original failure is still logged. An existing
            // leila.exe is never deleted here, only the .part file.
            try { if (File.Exists(part)) File.Delete(part); } catch { /* best effort */ }
            Log("Install failed: " + ex.Message);
        }
        finally
        {
            _leilaBusy = false;
            UpdateLeilaButtons();
            // Discarded on purpose: the version refresh runs in the background and is not awaited,
            // so the buttons are re-enabled at once.
            _ = RefreshVersionAsync();
        }
    }

    // Start Leila in its folder. The game itself is then picked inside Leila.
    /// <summary>Launch: just leila.exe in its own folder.</summary>
    private void LaunchLeila(RunnerProfile profile)
    {
        // _launchCts and _launchProfile are set before the process starts, so UpdateLeilaButtons
        // and the launch UI already count a launch as running.
        var cts = new CancellationTokenSource();
        _launchCts = cts;
        _launchProfile = profile;
        AmericasLauncher.Services.DiscordRpcService.SetBuild(DiscordBuildName(profile));
        SetLaunchUi(true);

        try
        {
            // UseShellExecute is false so that WorkingDirectory applies as Leila's own folder; no
            // arguments are passed, so the game is chosen inside Leila.
            var psi = new ProcessStartInfo(LeilaExe)
            {
                WorkingDirectory = _config.LeilaFolder,
                UseShellExecute = false
            };
            var proc = Process.Start(psi) ?? throw new InvalidOperationException("leila.exe did not start");
            proc.EnableRaisingEvents = true;
            // Exited fires on a worker thread, so EndLaunch is marshalled to the UI thread. The
            // empty catch covers Invoke failing once the dispatcher has shut down.
            proc.Exited += (_, _) =>
            {
                // The captured cts, not the current _launchCts field, is passed to EndLaunch.
                try { Dispatcher.Invoke(() => EndLaunch(cts)); }
                catch { /* launcher closing */ }
            };
            _runningProcess = proc;
            Log("Started leila.exe.");
        }
        catch (Exception ex)
        {
            Log("ERROR: " + ex.Message);
            // A failed start (missing file, no process returned) is ended at once on the UI thread
            // with the same cts, so the launch UI does not stay in the running state.
            EndLaunch(cts);
        }
    }

    // ===================== ReVIctory =====================

    /// <summary>JSON string property, "" when missing or not a string.</summary>
    private static string JsonText(JsonElement el, string name)
    {
        // A property holding null, a number or an object returns "" like a missing one, so callers
        // only test Length.
        return el.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String
            ? v.GetString() ?? ""
            : "";
    }

    /// <summary>Release tag as version numbers, e.g. "v24.1.7" -> [24, 1, 7].</summary>
    private static int[] VersionNumbers(string tag)
    {
        // Worked example: "v24.1.7-test" loses the leading v, the dash cuts off "-test", and the
        // split gives [24, 1, 7]. TrimStart removes every leading v or V.
        string t = tag.TrimStart('v', 'V');
        int dash = t.IndexOf('-');
        if (dash >= 0)
            t = t.Substring(0, dash);
        // A part that is not a number becomes 0, so "beta.2" gives [0, 2], and an empty tag gives
        // [0] instead of throwing.
        return t.Split('.').Select(p => int.TryParse(p, out int n) ? n : 0).ToArray();
    }

    /// <summary>Lists the releases of the release page, newest first; a click installs that one.</summary>
    private async Task ShowNvidiaOldReleasesAsync()
    {
        // _nvidiaBusy covers only the fetch and is cleared in finally before the dialog opens, so
        // NvidiaInstallAsync can run when a release button is clicked.
        if (_nvidiaBusy || _nvidiaRunning)
            return;
        _nvidiaBusy = true;
        UpdateNvidiaState();
        NvidiaStatusText.Text = "Loading releases...";
        List<(string Tag, string Url)> links;
        string? error;
        try
        {
            (links, error) = await GetNvidiaLinksAsync();
        }
        finally
        {
            _nvidiaBusy = false;
            UpdateNvidiaState();
        }
        // The warning does not stop the method: the dialog still opens with whatever links came
        // back, which may be none.
        if (error != null)
            AmericasLauncher.Services.LocBox.Show("Could not load the other releases from the release page: " + error, "Install old", MessageBoxButton.OK, MessageBoxImage.Warning);

        // Newest first by the number arrays from VersionNumbers, so a tag's "-suffix" has no
        // effect on its position.
        links = links.OrderByDescending(r => VersionNumbers(r.Tag), VersionComparer.Instance).ToList();
        Window win = NewDialog("Install an older version", 520, 560);

        var list = new StackPanel();
        foreach (var (tag, url) in links)
        {
            bool installed = string.Equals(tag, _config.NvidiaTag, StringComparison.OrdinalIgnoreCase);
            // Any tag containing "test", in any case, is labelled experimental; the tag passed to
            // the install stays unchanged.
            string label = tag.Contains("test", StringComparison.OrdinalIgnoreCase) ? tag + "  (experimental)" : tag;
            var b = new Button
            {
                Content = installed ? label + "  (installed)" : label,
                Style = (Style)FindResource("SecondaryButton"),
                HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left,
                Padding = new Thickness(14, 8, 14, 8),
                Margin = new Thickness(0, 0, 0, 6),
                ToolTip = tag
            };
            // As in the Leila list: the dialog closes first, then the install of that tag and URL
            // runs.
            b.Click += async (_, _) =>
            {
                win.Close();
                await NvidiaInstallAsync(tag, url);
            };
            list.Children.Add(b);
        }
        var scroll = new ScrollViewer
        {
            Content = list,
            Height = 410,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };
        var close = new Button
        {
            Content = "Close",
            Style = (Style)FindResource("SecondaryButton"),
            Padding = new Thickness(18, 8, 18, 8),
            IsCancel = true
        };
        win.Content = DialogLayout(new UIElement[] { Txt("Choose a release of darner.exe to download:", 14, "#F8FAFC"), scroll },
                                   new[] { close });
        win.ShowDialog();
    }

    /// <summary>Queues one line for the ReVIctory log box.</summary>
    private void ReVIctoryLog(string msg)
    {
        // Only enqueues the line; nothing is written to the log box here.
        _reviLogQueue.Enqueue(msg);
    }

    private string ReVIctoryExe => string.IsNullOrWhiteSpace(_config.ReVIctoryFolder)
        ? "" : Path.Combine(_config.ReVIctoryFolder, ReVIctoryExeName);

    private bool ReVIctoryInstalled => ReVIctoryExe != "" && File.Exists(ReVIctoryExe);

    private void UpdateReVIctoryState()
    {
        if (ReVIctoryStatusText == null)
            return;
        bool installed = ReVIctoryInstalled;
        // Order of precedence: an explicit _reviNote wins, then Working..., then Running..., and
        // only an idle page shows the install state.
        if (_reviNote != null)
            ReVIctoryStatusText.Text = _reviNote;
        else if (_reviBusy)
            ReVIctoryStatusText.Text = "Working...";
        else if (_reviRunning)
            ReVIctoryStatusText.Text = "Running...";
        else
            ReVIctoryStatusText.Text = installed
                ? "Installed: " + ReVIctoryExe + (string.IsNullOrEmpty(_config.ReVIctoryTag) ? "" : " (release " + _config.ReVIctoryTag + ")")
                : "Not installed yet. Click Install.";
        // Check stays enabled while ReVIctory runs as long as it is installed; Play needs it
        // installed and idle; Stop is enabled only while running.
        ReVIctoryInstallButton.IsEnabled = !_reviBusy && !_reviRunning;
        ReVIctoryCheckButton.IsEnabled = !_reviBusy && installed;
        ReVIctoryPlayButton.IsEnabled = !_reviBusy && !_reviRunning && installed;
        ReVIctoryStopButton.IsEnabled = _reviRunning;
    }

    /// <summary>GET of the ReVIctory repository API path as JSON.</summary>
    private static async Task<JsonElement> GetReVIctoryApiAsync(string path)
    {
        // EnsureSuccessStatusCode throws on a non-success status, such as an unknown path or a
        // rate limit, and the exception reaches the caller.
        using var resp = await NvidiaHttp.GetAsync("https://api.github.com/repos/example-owner/ReVIctory/" + path);
        resp.EnsureSuccessStatusCode();
        using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
        // Clone copies the root out of the JsonDocument, which is disposed when this method
        // returns; an uncloned element could not be read after that.
        return doc.RootElement.Clone();
    }

    /// <summary>Direct download URL of the victory.exe asset, "" when missing.</summary>
    private static string ReVIctoryAssetUrl(JsonElement release)
    {
        if (!release.TryGetProperty("assets", out var assets) || assets.ValueKind != JsonValueKind.Array)
            return "";
        // The first asset whose name equals ReVIctoryExeName, ignoring case, wins; a release
        // without an assets array, or without that file, returns "".
        foreach (var a in assets.EnumerateArray())
        {
            if (string.Equals(JsonText(a, "name"), ReVIctoryExeName, StringComparison.OrdinalIgnoreCase))
                return JsonText(a, "browser_download_url");
        }
        return "";
    }

    /// <summary>Newest ReVIctory release: (tag, direct download URL of victory.exe).</summary>
    private static async Task<(string Tag, string Url)> GetLatestReVIctoryAsync()
    {
        var rel = await GetReVIctoryApiAsync("releases/latest");
        string tag = JsonText(rel, "tag_name");
        string url = ReVIctoryAssetUrl(rel);
        // Unlike ReVIctoryReleasesAsync, which skips such releases, a latest release without a tag
        // or without the exe is an error.
        if (tag.Length == 0 || url.Length == 0)
            throw new InvalidOperationException("the latest release has no victory.exe.");
        return (tag, url);
    }

    /// <summary>All ReVIctory releases with a victory.exe download (tag, url, prerelease).</summary>
    private static async Task<List<(string Tag, string Url, bool Prerelease)>> ReVIctoryReleasesAsync()
    {
        // Only the first page of at most 30 releases is read; older releases never appear in this
        // list.
        var rels = await GetReVIctoryApiAsync("releases?per_page=30");
        var list = new List<(string, string, bool)>();
        if (rels.ValueKind != JsonValueKind.Array)
            return list;
        foreach (var r in rels.EnumerateArray())
        {
            string tag = JsonText(r, "tag_name");
            string url = ReVIctoryAssetUrl(r);
            if (tag.Length == 0 || url.Length == 0)
                continue;
            // Prerelease is true only for a JSON true; a missing or non-boolean value counts as a
            // normal release.
            bool pre = r.TryGetProperty("prerelease", out var pv) && pv.ValueKind == JsonValueKind.True;
            list.Add((tag, url, pre));
        }
        return list;
    }

    private void ReVIctoryInstall_Click(object sender, RoutedEventArgs e)
    {
        // Install only opens the menu; the actual install starts from its items, such as
        // ReVIctoryInstallLast_Click.
        ReVIctoryInstallMenu.IsOpen = true;
    }

    private async void ReVIctoryInstallLast_Click(object sender, RoutedEventArgs e)
    {
        // The menu is closed before the install starts, and null tag and URL are passed, as
        // LeilaInstallLast_Click does.
        ReVIctoryInstallMenu.IsOpen = false;
        await ReVIctoryInstallAsync(null, null);
    }
}
