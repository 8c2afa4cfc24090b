using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow
{
    private FrameworkElement BuildNvOtherRow(NvOtherSetting def, Brush labelBrush)
    {
        if (NvIsSwitch(def))
        {
            var cb = new CheckBox
            {
                Content = def.Label, ToolTip = def.Hint, Width = 270, Margin = new Thickness(0, 0, 24, 10),
                FontSize = 13,
            };
            cb.Checked += NvSetting_Changed;
            cb.Unchecked += NvSetting_Changed;
            // Load and save skip any def that has no entry in this map.
            _nvOtherControls[def.Key] = cb;
            return cb;
        }

        var row = new StackPanel { Margin = new Thickness(0, 0, 24, 12), Width = 270 };
        row.Children.Add(new TextBlock { Text = def.Label.ToUpperInvariant(), FontSize = 11.5, FontWeight = FontWeights.SemiBold, Foreground = labelBrush, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 4), ToolTip = def.Hint });
        if (def.IsText)
        {
            var box = new TextBox
            {
                Width = 260, FlowDirection = FlowDirection.LeftToRight,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Left, ToolTip = def.Hint, FontSize = 13,
            };
            if (TryFindResource("ModernTextBox") is Style ts)
                box.Style = ts;
            // Unlike combo and switch changes, text edits only mark the page dirty and do not
            // refresh the upscale info.
            box.TextChanged += (_, _) =>
            {
                if (!_nvLoading && IsLoaded)
                    _nvDirty = true;
            };
            _nvOtherControls[def.Key] = box;
            row.Children.Add(box);
            return row;
        }

        var combo = new ComboBox { Width = 260, HorizontalAlignment = System.Windows.HorizontalAlignment.Left, ToolTip = def.Hint };
        if (TryFindResource("ModernComboBox") is Style st)
            combo.Style = st;
        foreach (var (value, text) in def.Values)
            combo.Items.Add(new ComboBoxItem { Content = text, Tag = value });
        // The first item is selected before SelectionChanged is attached, so this initial pick
        // does not mark the page dirty.
        combo.SelectedIndex = 0;
        combo.SelectionChanged += NvSetting_Changed;
        _nvOtherControls[def.Key] = combo;
        row.Children.Add(combo);
        return row;
    }

    private void LoadNvOther(Dictionary<string, string> file)
    {
        foreach (var def in NvOtherSettings.All)
        {
            if (!_nvOtherControls.TryGetValue(def.Key, out var control))
                continue;

            var value = file.TryGetValue(def.Key, out var fromFile) ? fromFile : def.Default;

            // Any water-light value other than "0" is shown as empty. An empty shadow-lift value
            // is shown as "0".
            if (def.Key is "DARNER_WATER_LIGHT" && value != "0")
                value = "";
            if (def.Key is "DARNER_SHADOW_LIFT" && value == "")
                value = "0";

            switch (control)
            {
                case CheckBox cb:
                    // A switch def needs an entry whose Text is "On", or First throws. The box is
                    // checked only when the value equals that entry's Id.
                    cb.IsChecked = value == def.Values.First(x => x.Text == "On").Id;
                    break;
                case TextBox tb:
                    tb.Text = value;
                    break;
                case ComboBox box:
                    NvSelectTag(box, value, def.Default);
                    break;
            }
        }
    }

    // The controls' current values as (key, value, default).
    private IEnumerable<(string Key, string Value, string Default)> NvOtherWanted()
    {
        foreach (var def in NvOtherSettings.All)
        {
            if (!_nvOtherControls.TryGetValue(def.Key, out var control))
                continue;
            var value = control switch
            {
                CheckBox cb => def.Values.First(x => (x.Text == "On") == (cb.IsChecked == true)).Id,
                TextBox tb => tb.Text.Replace("\r", "").Replace("\n", "").Trim(),
                ComboBox box => NvSelectedTag(box),
                _ => def.Default,
            };
            yield return (def.Key, value, def.Default);
        }
    }

    // Only the matching picture sizes apply: s_res at a Series S console, res at a Series X.
    private void NvUpdatePictureRows()
    {
        var s = NvSelectedTag(NvConsoleBox) == "series-s";
        NvSResRow.Visibility = s ? Visibility.Visible : Visibility.Collapsed;
        NvSOutRow.Visibility = s ? Visibility.Visible : Visibility.Collapsed;
        NvXInputRow.Visibility = s ? Visibility.Collapsed : Visibility.Visible;
        NvXResRow.Visibility = s ? Visibility.Collapsed : Visibility.Visible;
        NvAspectRow.Visibility = s ? Visibility.Collapsed : Visibility.Visible;
    }

    private void NvSetting_Changed(object sender, RoutedEventArgs e)
    {
        UpdateUpscaleInfo();
        if (!_nvLoading && IsLoaded)
            _nvDirty = true;
    }

    // DLSS mode also sets the input row and (at Series S) the render size below.
    private void NvDlss_Changed(object sender, RoutedEventArgs e)
    {
        UpdateUpscaleInfo();
        if (_nvLoading || !IsLoaded)
            return;
        _nvDirty = true;
        var mode = NvSelectedTag(NvDlssBox);
        // _nvLoading makes NvXInput_Changed and NvSRes_Changed return early on these programmatic
        // selections, so the mode is not written back in a loop. finally clears it even if a
        // selection throws.
        _nvLoading = true;
        try
        {
            NvSelectTag(NvXInputBox, mode, "quality");
            if (NvSelectedTag(NvConsoleBox) == "series-s")
                NvSelectTag(NvSResBox, mode, "quality");
        }
        finally { _nvLoading = false; }
        UpdateUpscaleInfo();
    }

    // Input row (Series X) sets the DLSS mode back.
    private void NvXInput_Changed(object sender, RoutedEventArgs e)
    {
        if (_nvLoading || !IsLoaded)
            return;
        _nvDirty = true;
        // At Series S the input row is hidden, so its changes still mark dirty but do not drive
        // the DLSS mode.
        if (NvSelectedTag(NvConsoleBox) == "series-s")
            return;
        _nvLoading = true;
        try { NvSelectTag(NvDlssBox, NvSelectedTag(NvXInputBox), "quality"); }
        finally { _nvLoading = false; }
        UpdateUpscaleInfo();
    }

    // s_res row (Series S) sets the DLSS mode back.
    private void NvSRes_Changed(object sender, RoutedEventArgs e)
    {
        // The info refreshes before the guard, so it also updates while settings are being loaded.
        UpdateUpscaleInfo();
        if (_nvLoading || !IsLoaded)
            return;
        _nvDirty = true;
        if (NvSelectedTag(NvConsoleBox) != "series-s")
            return;
        _nvLoading = true;
        try { NvSelectTag(NvDlssBox, NvSelectedTag(NvSResBox), "quality"); }
        finally { _nvLoading = false; }
        UpdateUpscaleInfo();
    }

    private void NvConsole_Changed(object sender, RoutedEventArgs e)
    {
        UpdateUpscaleInfo();
        if (_nvLoading || !IsLoaded)
            return;
        _nvDirty = true;
        // Rows are re-shown here only for user changes. During loading this handler returns first.
        NvUpdatePictureRows();
    }

    // ---------------------------------------------------------------
    // NVIDIA app: darner.exe settings (DLSS 4 / MFG 4x unlock) — F1 menu behavior.
    // ---------------------------------------------------------------
    private void NvSaveSettings_Click(object sender, RoutedEventArgs e)
    {
        // Each key is merged into the existing file, so lines this menu doesn't own are kept as
        // they are.
        try
        {
            var dlss = NvSelectedTag(NvDlssBox);
            var console = NvSelectedTag(NvConsoleBox);
            var wanted = new List<(string Key, string Value, string Default)>
            {
                ("DARNER_MENU_DLSS", dlss, "quality"),
                ("DARNER_MENU_FRAMEGEN", NvSelectedTag(NvFramegenBox), "0"),
                ("DARNER_MENU_FG_TYPE", NvSelectedTag(NvFgTypeBox), "auto"),
                ("DARNER_MFG_UNLOCKER", NvMfgCheck.IsChecked == true ? "1" : "", ""),
                ("DARNER_MENU_FPS", NvSelectedTag(NvFpsBox), "1000"),
                ("DARNER_REFLEX", NvSelectedTag(NvReflexBox), ""),
                ("DARNER_FPS_LINE", NvFpsLineCheck.IsChecked == true ? "1" : "0", "1"),
                ("DARNER_PANEL", NvPanelCheck.IsChecked == true ? "1" : "0", "0"),
                ("DARNER_FULLSCREEN", NvFullscreenCheck.IsChecked == true ? "1" : "", ""),
                ("DARNER_MOUSE_CAPTURE", NvMouseCheck.IsChecked == true ? "1" : "", ""),
                ("DARNER_MNK", NvMnkCheck.IsChecked == true ? "1" : "", ""),
                ("DARNER_MENU_CONSOLE", console, "series-x"),
                ("DARNER_DLSS_PRESET", NvSelectedTag(NvModelBox), ""),
                ("DARNER_TEXTURE_QUALITY", NvSelectedTag(NvTexQualityBox), "full"),
            };
            // Only the current console's picture keys are written. Keys of the other console stay
            // in the file as they were.
            // Only one of the two resolution keys is written per save. The other key's existing
            // line, if any, is left untouched.
            if (console == "series-s")
            {
                // The default equals the value here, so DARNER_MENU_S_RES is never appended. It is
                // only rewritten when the file already has it. The size comes from the DLSS mode,
                // not from NvSResBox.
                // The default here follows the DLSS mode, so "leave it out of the file" depends on
                // the mode chosen.
                wanted.Add(("DARNER_MENU_S_RES", NvSizeForMode(dlss), NvSizeForMode(dlss)));
                wanted.Add(("DARNER_MENU_S_OUT", NvSelectedTag(NvSOutBox), ""));
            }
            else
                wanted.Add(("DARNER_MENU_RES", NvSelectedTag(NvXResBox), "1440"));
            wanted.Add(("DARNER_ASPECT", NvSelectedTag(NvAspectBox), ""));
            wanted.AddRange(NvOtherWanted());

            var path = NvSettingsPath();
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            var lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            foreach (var (key, value, defaultValue) in wanted)
            {
                var replaced = false;
                // Every line with this key is replaced, so duplicate keys all end up with the same
                // value.
                for (var i = 0; i < lines.Count; i++)
                {
                    var eq = lines[i].IndexOf('=');
                    // eq > 0 skips lines with no '=' or a leading '=', so "#" comments and blank
                    // lines are kept unchanged.
                    // Only a line with a key before its first '=' can match. A line with no '=',
                    // or one starting with '=', is never treated as a setting. Every matching line
                    // is rewritten, so duplicates of a key all get the new value.
                    if (eq > 0 && lines[i][..eq].Trim() == key)
                    {
                        lines[i] = key + "=" + value;
                        replaced = true;
                    }
                }
                // A key already in the file is always rewritten, even to its default value. A
                // missing key is appended only when its value differs from its default, so a fresh
                // file holds only non-default choices.
                // A key not yet in the file is added only when it differs from its default, which
                // keeps untouched settings out. A key already present is always rewritten, even
                // with its default value.
                if (!replaced && value != defaultValue)
                    lines.Add(key + "=" + value);
            }
            // The header is added only when the result has no non-blank line, for example when
            // every value equals its default and the file was new.
            // This check runs after the merge, so the header goes only into a file that would
            // otherwise be blank. That happens when every wanted value equals its default and no
            // earlier lines existed.
            if (lines.Count == 0 || !lines.Any(l => l.Trim().Length > 0))
                lines.Insert(0, "# Saved by the F1 menu; applied over the play settings at every start (an empty value: unset).");
            // CRLF line ends and UTF-8 without a byte order mark.
            // Lines are rejoined with CRLF plus a trailing newline and written as UTF-8 without a
            // byte-order mark, whatever line endings the file had before.
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", new UTF8Encoding(false));
            _nvDirty = false;
            NvSettingsStatus.Text = "Saved. Applies at the next start of darner.exe.";
            NvidiaLog("Settings saved to " + path);
        }
        catch (Exception ex)
        {
            NvSettingsStatus.Text = "Could not save: " + ex.Message;
        }
    }

    /// <summary>Shows the release notes shipped with the launcher (relnotes/*.md),
    /// one heading and text per version, newest first. Read once per window — the files are
    /// baked into the assembly and don't change while it's running.</summary>
    private bool _releaseNotesLoaded;

    // Read-only view of the release notes shipped inside the launcher (the
    // relnotes/*.md embedded resources), newest first.
    private void LoadReleaseNotes()
    {
        // The flag is set before the try, so a failed read is not retried and the panel keeps
        // whatever was added.
        // The flag is set before loading, so a failure part-way is not retried and the panel keeps
        // whatever was added before it.
        if (_releaseNotesLoaded)
            return;
        _releaseNotesLoaded = true;
        try
        {
            var asm = typeof(MainWindow).Assembly;
            // Newest first (parsed numerically, not alphabetically).
            // "relnotes/v1.10.0.md" gives "v1.10.0". This sorts above "v1.9.0", which a
            // plain string order would not do.
            // System.Version needs at least major.minor, so a name like "v5" fails to
            // parse. It sorts as 0.0, below every parsed version. Ties keep their
            // resource-name order because OrderByDescending is stable.
            var resources = asm.GetManifestResourceNames()
                .Where(n => n.StartsWith("relnotes/", StringComparison.Ordinal)
                    && n.EndsWith(".md", StringComparison.OrdinalIgnoreCase))
                .Select(n => (Name: n, Version: Path.GetFileNameWithoutExtension(n["relnotes/".Length..])))
                .Select(t => (t.Name, t.Version, Parsed: Version.TryParse(t.Version.TrimStart('v', 'V'), out var v) ? v : new Version(0, 0)))
                .OrderByDescending(t => t.Parsed)
                .ToList();
            foreach (var (name, version, _) in resources)
            {
                using var stream = asm.GetManifestResourceStream(name);
                if (stream == null)
                    continue;
                using var reader = new StreamReader(stream);
                // Drop the install/disclaimer preamble, flatten '- ' bullets.
                // Markdown-ish into readable lines: Installation/Disclaimer/What's new
                // lines out, "**" and "`" out, "- " bullets become "•".
                var lines = new List<string>();
                foreach (var raw in reader.ReadToEnd().Split('\n'))
                {
                    var line = raw.TrimEnd('\r');
                    // Only lines that begin with these words are dropped. The text that follows
                    // them is kept.
                    if (line.StartsWith("Installation:", StringComparison.OrdinalIgnoreCase)
                        || line.StartsWith("Disclaimer:", StringComparison.OrdinalIgnoreCase)
                        || line.StartsWith("What's new", StringComparison.OrdinalIgnoreCase))
                        continue;
                    line = line.Replace("**", "").Replace("`", "");
                    var trimmed = line.TrimStart();
                    // Leading indentation is kept. Example: "  - fix" becomes "  •  fix".
                    // Only a dash followed by a space counts as a bullet.
                    // "  - item" becomes "  •  item". Only a dash followed by a space counts as a
                    // bullet.
                    if (trimmed.StartsWith("- "))
                        // Keeps the indent, swaps "- " for a bullet.
                        line = new string(' ', line.Length - trimmed.Length) + "•  " + trimmed[2..];
                    lines.Add(line);
                }
                // Trim drops blank lines at the start and end left by the removed header lines.
                var body = string.Join(Environment.NewLine, lines).Trim();
                ReleaseNotesPanel.Children.Add(new TextBlock
                {
                    Text = version,
                    FontSize = 15,
                    FontWeight = FontWeights.Bold,
                    Foreground = (Brush)new BrushConverter().ConvertFromString("#F8FAFC")!,
                    Margin = new Thickness(0, 10, 0, 4),
                });
                ReleaseNotesPanel.Children.Add(new TextBlock
                {
                    Text = body,
                    FontSize = 12.5,
                    TextWrapping = TextWrapping.Wrap,
                    Foreground = (Brush)new BrushConverter().ConvertFromString("#CBD5E1")!,
                });
            }
        }
        catch
        {
            // No resource or unreadable — leave the panel empty.
            // ignore (decorative)
        }
    }

    /// <summary>
    /// The view checks cover calls made while the window is still being built. Every later check
    /// reads the buttons' current state, so one handler serves all pages.
    /// </summary>
    private async void Nav_Checked(object sender, RoutedEventArgs e)
    {
        // Views don't exist yet while the window is still being built.
        // Checked can fire while the XAML is still loading, before every view field is assigned.
        // Until then this handler does nothing.
        if (LaunchView == null
            || ReleaseNotesView == null
            || PortStatusView == null
            || SettingsView == null
            || NvidiaView == null
            || FoxHoundView == null
            || ReVIctoryView == null
            || CnfView == null
            || HomeView == null
            || SaveView == null
            || ModsView == null)
            return;

        // Persist launch options on any navigation hop.
        // Leaving Settings stops the save-on-type delay and writes at once.
        FlushLaunchOptionsSave(false);

        HomeView.Visibility = HomeNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        if (HomeNavButton.IsChecked == true)
            UpdateOneClickState();

        ReleaseNotesView.Visibility = ReleaseNotesNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        if (ReleaseNotesNavButton.IsChecked == true)
            LoadReleaseNotes();

        SaveView.Visibility = SaveNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        if (SaveNavButton.IsChecked == true)
        {
            RefreshSavePage();
            RefreshVictorySavePage();
            RefreshAutoSaveListAsync();
        }

        ModsView.Visibility = ModsNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        if (ModsNavButton.IsChecked == true)
        {
            RefreshModsPage();
            RefreshVictoryModsPage();
        }

        if ((SaveNavButton.IsChecked == true) || (ModsNavButton.IsChecked == true))
            RefreshCnfPaths();

        LaunchView.Visibility = LaunchNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;

        NvidiaView.Visibility = NvidiaNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        if (NvidiaNavButton.IsChecked == true)
        {
            UpdateNvidiaState();
            LoadNvidiaSettings();
        }

        FoxHoundView.Visibility = FoxHoundNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        if (FoxHoundNavButton.IsChecked == true)
        {
            UpdateFoxHoundState();
            LoadFoxSettings();
        }

        ReVIctoryView.Visibility = ReVIctoryNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        CnfView.Visibility = CnfNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        if (CnfNavButton.IsChecked == true)
        {
            UpdateCnfState();
            LoadCnfSettings();
        }

        if (ReVIctoryNavButton.IsChecked == true)
        {
            UpdateReVIctoryState();
        }

        PortStatusView.Visibility = PortStatusNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        SettingsView.Visibility = SettingsNavButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;

        // Re-apply the language after each navigation.
        if (Localizer.Translating)
            Localizer.ApplyAll();
        // The flag is set before the await, so navigation during the load does not start a second
        // one. Port status loads only once per window.
        // The flag is set before the await, so a second visit during the first load doesn't start
        // another one. Port status is loaded only once per window.
        if (PortStatusNavButton.IsChecked == true && !_portLoadedOnce)
        {
            _portLoadedOnce = true;
            await LoadPortStatusAsync();
        }

        // settings refresh on entering
        if (SettingsNavButton.IsChecked == true)
        {
            // The editor is reloaded on every visit to Settings, not only the first.
            LoadLaunchOptionsEditor();
            await RefreshStorageAsync();
        }
    }

    /// <summary>Fills the runner dropdown with the installed runners and shows the
    /// requested one's environment variables and arguments.</summary>
    private void LoadLaunchOptionsEditor()
    {
        // Saves any pending edit to the runner still shown, before the rows are replaced.
        FlushLaunchOptionsSave(false);

        // The list persists while the page is away; this restores it on return.
        LaunchEnvRows.ItemsSource = _envRows;
        var installed = _launchProfiles.Where(RunnerInstalled).ToList();

        // The requested runner is used once and then cleared, so later visits fall back to the
        // last edited runner.
        var requested = _launchOptionsTarget;
        // The request is used once. Later visits fall back to the current runner, then the
        // selected one, then the first installed.
        _launchOptionsTarget = null;
        // A requested runner is added even without its files, but only if it is a known profile.
        // A runner the page was asked about is shown even before it counts as
        // installed, as long as it is in the profile list.
        if (requested != null && installed.All(p => p.Id != requested.Id)
            && _launchProfiles.Any(p => p.Id == requested.Id))
        {
            installed.Add(requested); // requested runner: edit even without the files
        }

        // Priority: requested runner, then last edited, then the main selection, then the first
        // installed.
        var selected = installed.FirstOrDefault(p => p.Id == requested?.Id)
                       ?? installed.FirstOrDefault(p => p.Id == _launchOptionsRunner?.Id)
                       ?? installed.FirstOrDefault(p => p.Id == Selected?.Id)
                       ?? installed.FirstOrDefault();
        // The loading flag spans only the programmatic selection, so selection events raised here
        // can be told apart from the user's choice.
        // Setting ItemsSource and SelectedItem raises SelectionChanged. The flag keeps that
        // handler quiet, so the options are shown once, at the end.
        _loadingLaunchOptions = true;
        LaunchOptionsRunnerBox.ItemsSource = installed;
        LaunchOptionsRunnerBox.SelectedItem = selected;
        _loadingLaunchOptions = false;

        var enabled = selected != null;
        LaunchOptionsRunnerBox.IsEnabled = LaunchOptionsArgsBox.IsEnabled =
            AddEnvRowButton.IsEnabled = PasteEnvListButton.IsEnabled = RemoveAllEnvRowsButton.IsEnabled = enabled;
        // With nothing selected the editor is emptied and disabled instead of showing a stale
        // runner.
        if (selected == null)
        {
            _launchOptionsRunner = null;
            _loadingLaunchOptions = true;
            ClearEnvRows();
            LaunchOptionsArgsBox.Text = "";
            _loadingLaunchOptions = false;
            UpdateEnvRowsEmptyText();
            SetLaunchOptionsStatus("No runners are installed yet. Install one on the Launch page first.",
                Brushes.LightSlateGray);
        }
        else
            ShowLaunchOptions(selected);
    }

    private void ShowLaunchOptions(RunnerProfile profile)
    {
        _launchOptionsRunner = profile;
        // Set before the rows are filled. Edits made after loading are saved to this runner.
        var opts = _launchStore.Get(profile.Id);
        // The flag is held while rows and arguments are filled from the store, so the refill
        // itself is not treated as an edit.
        // Adding rows and setting the arguments text raise change events. The flag stops them from
        // scheduling a save of what was just loaded.
        _loadingLaunchOptions = true;
        ClearEnvRows();
        if (opts != null)
            foreach (var (name, value) in opts.Env)
                AddEnvRow(name, value);
        LaunchOptionsArgsBox.Text = opts?.ExtraArgs ?? "";
        _loadingLaunchOptions = false;
        UpdateEnvRowsEmptyText();
        // A store load problem takes precedence over the options summary.
        // A store load problem replaces the usual summary, so it stays visible.
        if (_launchStore.LoadProblem is { } loadProblem)
            SetLaunchOptionsStatus(loadProblem, Brushes.Orange);
        else
            SetLaunchOptionsStatus(DescribeLaunchOptions(opts), Brushes.LightSlateGray);
    }
}
