using System.ComponentModel;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AmericasLauncher.Models;
using AmericasLauncher.Services;
using IOPath = System.IO.Path;

namespace AmericasLauncher;

public partial class MainWindow
{
    // ---------------------------------------------------------------
    // NVIDIA app: darner.exe settings (DLSS 4 / MFG 4x unlock) — F1 menu behavior.
    // ---------------------------------------------------------------
    private void NvSaveSettings_Click(object sender, RoutedEventArgs e)
    {
        // Each key is merged into the existing file, so lines this menu doesn't own are kept as
        // they are.
        try
        {
            var mode = NvSelectedTag(NvDlssBox);
            var console = NvSelectedTag(NvConsoleBox);
            var wanted = new List<(string Key, string Value, string Default)>
            {
                ("DARNER_MENU_DLSS", mode, "quality"),
                ("DARNER_MENU_FRAMEGEN", NvSelectedTag(NvFramegenBox), "0"),
                ("DARNER_MENU_FG_TYPE", NvSelectedTag(NvFgTypeBox), "auto"),
                ("DARNER_MFG_UNLOCKER", NvMfgCheck.IsChecked == true ? "1" : "", ""),
                ("DARNER_MENU_FPS", NvSelectedTag(NvFpsBox), "1000"),
                ("DARNER_FPS_LINE", NvFpsLineCheck.IsChecked == true ? "1" : "0", "1"),
                ("DARNER_PANEL", NvPanelCheck.IsChecked == true ? "1" : "0", "0"),
                ("DARNER_FULLSCREEN", NvFullscreenCheck.IsChecked == true ? "1" : "", ""),
                ("DARNER_MOUSE_CAPTURE", NvMouseCheck.IsChecked == true ? "1" : "", ""),
                ("DARNER_MNK", NvMnkCheck.IsChecked == true ? "1" : "", ""),
                ("DARNER_MENU_CONSOLE", console, "series-x"),
                ("DARNER_DLSS_PRESET", NvSelectedTag(NvModelBox), ""),
                ("DARNER_TEXTURE_QUALITY", NvSelectedTag(NvTexQualityBox), "full"),
            };
            // Only one of the two resolution keys is written per save. The other key's existing
            // line, if any, is left untouched.
            if (console == "series-s")
            {
                // The default here follows the DLSS mode, so "leave it out of the file" depends on
                // the mode chosen.
                wanted.Add(("DARNER_MENU_S_RES", NvSelectedTag(NvSResBox), NvSizeForMode(mode)));
            }
            else
            {
                wanted.Add(("DARNER_MENU_RES", NvSelectedTag(NvXResBox), "1440"));
            }
            wanted.AddRange(NvOtherWanted());

            var path = NvSettingsPath();
            Directory.CreateDirectory(IOPath.GetDirectoryName(path)!);
            var lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            foreach (var (key, value, def) in wanted)
            {
                var replaced = false;
                for (var i = 0; i < lines.Count; i++)
                {
                    var eq = lines[i].IndexOf('=');
                    // Only a line with a key before its first '=' can match. A line with no '=',
                    // or one starting with '=', is never treated as a setting. Every matching line
                    // is rewritten, so duplicates of a key all get the new value.
                    if (eq > 0 && lines[i][..eq].Trim() == key)
                    {
                        lines[i] = key + "=" + value;
                        replaced = true;
                    }
                }
                // A key not yet in the file is added only when it differs from its default, which
                // keeps untouched settings out. A key already present is always rewritten, even
                // with its default value.
                if (!replaced && value != def)
                {
                    lines.Add(key + "=" + value);
                }
            }
            // This check runs after the merge, so the header goes only into a file that would
            // otherwise be blank. That happens when every wanted value equals its default and no
            // earlier lines existed.
            if (lines.Count == 0 || !lines.Any(l => l.Trim().Length > 0))
            {
                lines.Insert(0, "# Saved by the F1 menu; applied over the play settings at every start (an empty value: unset).");
            }
            // Lines are rejoined with CRLF plus a trailing newline and written as UTF-8 without a
            // byte-order mark, whatever line endings the file had before.
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", new System.Text.UTF8Encoding(false));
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

    private void LoadReleaseNotes()
    {
        if (_releaseNotesLoaded) return;
        // The flag is set before loading, so a failure part-way is not retried and the panel keeps
        // whatever was added before it.
        _releaseNotesLoaded = true;
        try
        {
            var asm = typeof(MainWindow).Assembly;
            // Newest first (parsed numerically, not alphabetically).
            var notes = asm.GetManifestResourceNames()
                .Where(n => n.StartsWith("relnotes/", StringComparison.Ordinal)
                            && n.EndsWith(".md", StringComparison.OrdinalIgnoreCase))
                .Select(n =>
                {
                    // "relnotes/v1.10.0.md" gives "v1.10.0". This sorts above "v1.9.0", which a
                    // plain string order would not do.
                    var ver = IOPath.GetFileNameWithoutExtension(n["relnotes/".Length..]);
                    // System.Version needs at least major.minor, so a name like "v5" fails to
                    // parse. It sorts as 0.0, below every parsed version. Ties keep their
                    // resource-name order because OrderByDescending is stable.
                    System.Version.TryParse(ver.TrimStart('v', 'V'), out var parsed);
                    return (Res: n, Version: ver, Sort: parsed ?? new System.Version(0, 0));
                })
                .OrderByDescending(n => n.Sort)
                .ToList();
            foreach (var note in notes)
            {
                using var stream = asm.GetManifestResourceStream(note.Res);
                if (stream is null) continue;
                using var reader = new StreamReader(stream);
                // Markdown-ish into readable lines: Installation/Disclaimer/What's new
                // lines out, "**" and "`" out, "- " bullets become "•".
                var cleaned = new List<string>();
                foreach (var raw in reader.ReadToEnd().Split('\n'))
                {
                    var line = raw.TrimEnd('\r');
                    if (line.StartsWith("Installation:", StringComparison.OrdinalIgnoreCase)
                        || line.StartsWith("Disclaimer:", StringComparison.OrdinalIgnoreCase)
                        || line.StartsWith("What's new", StringComparison.OrdinalIgnoreCase))
                        continue;
                    line = line.Replace("**", "").Replace("`", "");
                    var trimmed = line.TrimStart();
                    // "  - item" becomes "  •  item". Only a dash followed by a space counts as a
                    // bullet.
                    if (trimmed.StartsWith("- "))
                        // Keeps the indent, swaps "- " for a bullet.
                        line = new string(' ', line.Length - trimmed.Length) + "•  " + trimmed[2..];
                    cleaned.Add(line);
                }
                // Trim drops blank lines at the start and end left by the removed header lines.
                var body = string.Join(Environment.NewLine, cleaned).Trim();
                ReleaseNotesPanel.Children.Add(new TextBlock
                {
                    Text = note.Version,
                    FontSize = 15,
                    FontWeight = FontWeights.Bold,
                    Foreground = (Brush)new BrushConverter().ConvertFromString("#F8FAFC")!,
                    Margin = new Thickness(0, 10, 0, 4)
                });
                ReleaseNotesPanel.Children.Add(new TextBlock
                {
                    Text = body,
                    FontSize = 12.5,
                    TextWrapping = TextWrapping.Wrap,
                    Foreground = (Brush)new BrushConverter().ConvertFromString("#CBD5E1")!
                });
            }
        }
        catch
        {
            // ignore (decorative)
        }
    }

    private async void Nav_Checked(object sender, RoutedEventArgs e)
    {
        // Checked can fire while the XAML is still loading, before every view field is assigned.
        // Until then this handler does nothing.
        if (LaunchView == null || PortStatusView == null || RunnersView == null || SettingsView == null || NvidiaView == null || FoxHoundView == null || HomeView == null || SaveView == null || ModsView == null)
        {
            return;
        }

        // Leaving Settings stops the save-on-type delay and writes at once.
        FlushLaunchOptionsSave();
        HomeView.Visibility = HomeNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
        if (HomeNavButton.IsChecked.GetValueOrDefault())
        {
            LoadReleaseNotes();
            UpdateOneClickState();
        }
        SaveView.Visibility = SaveNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
        if (SaveNavButton.IsChecked.GetValueOrDefault())
        {
            RefreshSavePage();
            RefreshVictorySavePage();
        }
        ModsView.Visibility = ModsNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
        if (ModsNavButton.IsChecked.GetValueOrDefault())
        {
            RefreshModsPage();
            RefreshVictoryModsPage();
        }
        LaunchView.Visibility = LaunchNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
        NvidiaView.Visibility = NvidiaNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
        if (NvidiaNavButton.IsChecked.GetValueOrDefault())
        {
            UpdateNvidiaState();
            LoadNvidiaSettings();
        }
        FoxHoundView.Visibility = FoxHoundNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
        if (FoxHoundNavButton.IsChecked.GetValueOrDefault())
        {
            UpdateFoxHoundState();
            LoadFoxSettings();
        }
        PortStatusView.Visibility = PortStatusNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
        RunnersView.Visibility = RunnersNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
        SettingsView.Visibility = SettingsNavButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;

        // Re-apply the language after each navigation.
        if (Services.Localizer.Translating)
        {
            Services.Localizer.ApplyAll();
        }

        // The flag is set before the await, so a second visit during the first load doesn't start
        // another one. Port status is loaded only once per window.
        if (PortStatusNavButton.IsChecked.GetValueOrDefault() && !_portLoadedOnce)
        {
            _portLoadedOnce = true;
            await LoadPortStatusAsync();
        }

        if (SettingsNavButton.IsChecked.GetValueOrDefault())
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
        FlushLaunchOptionsSave();
        // The list persists while the page is away; this restores it on return.
        LaunchEnvRows.ItemsSource = _envRows;
        var installed = _launchProfiles.Where(RunnerInstalled).ToList();
        var requested = _launchOptionsTarget;
        // The request is used once. Later visits fall back to the current runner, then the
        // selected one, then the first installed.
        _launchOptionsTarget = null;
        // A runner the page was asked about is shown even before it counts as
        // installed, as long as it is in the profile list.
        if (requested != null && installed.All(p => p.Id != requested.Id)
            && _launchProfiles.Any(p => p.Id == requested.Id))
        {
            installed.Add(requested);
        }
        var selected = installed.FirstOrDefault(p => p.Id == requested?.Id)
                       ?? installed.FirstOrDefault(p => p.Id == _launchOptionsRunner?.Id)
                       ?? installed.FirstOrDefault(p => p.Id == Selected?.Id)
                       ?? installed.FirstOrDefault();

        // Setting ItemsSource and SelectedItem raises SelectionChanged. The flag keeps that
        // handler quiet, so the options are shown once, at the end.
        _loadingLaunchOptions = true;
        LaunchOptionsRunnerBox.ItemsSource = installed;
        LaunchOptionsRunnerBox.SelectedItem = selected;
        _loadingLaunchOptions = false;
        var hasRunner = selected is not null;
        LaunchOptionsRunnerBox.IsEnabled = LaunchOptionsArgsBox.IsEnabled = hasRunner;
        AddEnvRowButton.IsEnabled = PasteEnvListButton.IsEnabled = RemoveAllEnvRowsButton.IsEnabled = hasRunner;

        if (selected is null)
        {
            _launchOptionsRunner = null;
            _loadingLaunchOptions = true;
            ClearEnvRows();
            LaunchOptionsArgsBox.Text = "";
            _loadingLaunchOptions = false;
            UpdateEnvRowsEmptyText();
            SetLaunchOptionsStatus("No runners are installed yet. Install one on the Launch page first.", Brushes.LightSlateGray);
            return;
        }

        ShowLaunchOptions(selected);
    }

    private void ShowLaunchOptions(RunnerProfile profile)
    {
        _launchOptionsRunner = profile;
        // Set before the rows are filled. Edits made after loading are saved to this runner.
        var options = _launchStore.Get(profile.Id);
        // Adding rows and setting the arguments text raise change events. The flag stops them from
        // scheduling a save of what was just loaded.
        _loadingLaunchOptions = true;
        ClearEnvRows();
        if (options is not null)
        {
            foreach (var (name, value) in options.Env)
            {
                AddEnvRow(name, value);
            }
        }

        LaunchOptionsArgsBox.Text = options?.ExtraArgs ?? "";
        _loadingLaunchOptions = false;
        UpdateEnvRowsEmptyText();
        var loadProblem = _launchStore.LoadProblem;
        // A store load problem replaces the usual summary, so it stays visible.
        if (loadProblem is not null)
        {
            SetLaunchOptionsStatus(loadProblem, Brushes.Orange);
            return;
        }

        SetLaunchOptionsStatus(DescribeLaunchOptions(options), Brushes.LightSlateGray);
    }

    private void OpenRunnerSettings_Click(object sender, RoutedEventArgs e)
    {
        if (sender is not Button button || button.Tag is not RunnerProfile runner)
        {
            return;
        }

        // Stops the click from reaching handlers on the elements that contain the button.
        e.Handled = true;
        if (IsCustomId(runner.Id))
        {
            // A user-defined runner keeps its launch options in its own recipe.
            if (SettingsNavButton.IsChecked != true)
            {
                SettingsNavButton.IsChecked = true;
            }
            CustomRunnersExpander.IsExpanded = true;
            // Deferred to Loaded priority so the card has been laid out after the page switch and
            // expand.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded,
                new Action(() => CustomRunnerCard.BringIntoView()));
            return;
        }
        if (!RunnerInstalled(runner))
        {
            Log(runner.Name + " is not installed yet. Install it to give it launch options.");
            return;
        }

        // Flushed before the target changes, so pending edits go to the runner they were typed
        // for.
        FlushLaunchOptionsSave();
        _launchOptionsTarget = runner;
        // Checking a button that is already checked raises no Checked event, so the editor must be
        // reloaded here. Otherwise Nav_Checked loads it.
        if (SettingsNavButton.IsChecked == true)
        {
            LoadLaunchOptionsEditor();
        }
        else
        {
            SettingsNavButton.IsChecked = true;
        }

        RunnerSettingsExpander.IsExpanded = true;
        Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded,
            new Action(() => LaunchOptionsCard.BringIntoView()));
    }

    private void LaunchOptionsRunner_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Re-picking the runner already shown is ignored, so its rows are not rebuilt.
        if (_loadingLaunchOptions || LaunchOptionsRunnerBox.SelectedItem is not RunnerProfile runner
            || runner.Id == _launchOptionsRunner?.Id)
        {
            return;
        }

        // _launchOptionsRunner still points at the previous runner here, so the flush saves to it.
        FlushLaunchOptionsSave();
        ShowLaunchOptions(runner);
    }

    private EnvVarRow AddEnvRow(string name = "", string value = "")
    {
        var row = new EnvVarRow { Name = name, Value = value };
        row.PropertyChanged += EnvRow_PropertyChanged;
        _envRows.Add(row);
        UpdateEnvRowsEmptyText();
        return row;
    }

    private void ClearEnvRows()
    {
        // Unsubscribing keeps removed rows from scheduling saves later.
        foreach (var row in _envRows)
        {
            row.PropertyChanged -= EnvRow_PropertyChanged;
        }

        _envRows.Clear();
    }

    private void UpdateEnvRowsEmptyText()
    {
        var empty = _envRows.Count == 0;
        LaunchEnvEmptyText.Visibility = empty ? Visibility.Visible : Visibility.Collapsed;
        LaunchEnvHeader.Visibility = empty ? Visibility.Collapsed : Visibility.Visible;
    }

    private void EnvRow_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName is nameof(EnvVarRow.Name) or nameof(EnvVarRow.Value))
        {
            ScheduleLaunchOptionsSave();
        }
    }

    private void LaunchOptionsArgs_TextChanged(object sender, TextChangedEventArgs e)
    {
        ScheduleLaunchOptionsSave();
    }

    private void AddEnvRow_Click(object sender, RoutedEventArgs e)
    {
        AddEnvRow();
    }

    private void RemoveEnvRow_Click(object sender, RoutedEventArgs e)
    {
        if (sender is not Button { Tag: EnvVarRow row })
        {
            return;
        }

        row.PropertyChanged -= EnvRow_PropertyChanged;
        _envRows.Remove(row);
        UpdateEnvRowsEmptyText();
        ScheduleLaunchOptionsSave();
    }

    private void RemoveAllEnvRows_Click(object sender, RoutedEventArgs e)
    {
        var runner = _launchOptionsRunner;
        if (runner is null || _envRows.Count == 0)
        {
            return;
        }

        if (LocBox.Show(this, $"Remove all {_envRows.Count} environment variable(s) for {runner.Name}?",
                "Remove all variables", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
        {
            return;
        }

        // ClearEnvRows doesn't refresh the empty-list text, so that is done here.
        ClearEnvRows();
        UpdateEnvRowsEmptyText();
        ScheduleLaunchOptionsSave();
    }

    /// <summary>Pastes a NAME=value list from the clipboard into the rows.
    /// Names already in the list take the new value; new names get new rows. Blank rows
    /// are removed first.</summary>
    private void PasteEnvList_Click(object sender, RoutedEventArgs e)
    {
        string text;
        // A clipboard read that fails counts as empty and leads to "Nothing to paste".
        try { text = Clipboard.GetText(); }
        catch { text = ""; }
        var parsed = LaunchOptionsService.ParseEnv(text, out var skipped);
        if (parsed.Count == 0)
        {
            SetLaunchOptionsStatus("Nothing to paste: copy lines like NAME=value first.", Brushes.IndianRed);
            return;
        }

        foreach (var empty in _envRows.Where(r => r.Name.Trim() == "" && r.Value.Trim() == "").ToList())
        {
            empty.PropertyChanged -= EnvRow_PropertyChanged;
            _envRows.Remove(empty);
        }

        foreach (var (name, value) in parsed)
        {
            // Names match after trimming, ignoring case, which is the same rule the save uses for
            // duplicates.
            var existing = _envRows.FirstOrDefault(r => string.Equals(r.Name.Trim(), name, StringComparison.OrdinalIgnoreCase));
            if (existing is not null)
            {
                existing.Value = value;
            }
            else
            {
                AddEnvRow(name, value);
            }
        }

        UpdateEnvRowsEmptyText();
        // Setting a value above starts the save timer. The forced flush stops it and writes now.
        // It also sets the status that the skipped-lines note is appended to.
        FlushLaunchOptionsSave(true);
        if (skipped.Count > 0)
        {
            SetLaunchOptionsStatus(LaunchOptionsStatusText.Text
                                   + $" Skipped {skipped.Count} line(s). {skipped[0]}", Brushes.Orange);
        }
    }

    private void CopyEnvList_Click(object sender, RoutedEventArgs e)
    {
        // Rows with a blank name are left out. Rows with other problems are still copied. Names
        // are trimmed, values are not.
        var rows = _envRows.Where(r => r.Name.Trim() != "").ToList();
        var args = LaunchOptionsArgsBox.Text.Trim();
        if (rows.Count == 0 && args == "")
        {
            SetLaunchOptionsStatus("Nothing to copy yet.", Brushes.LightSlateGray);
            return;
        }

        var text = new System.Text.StringBuilder();
        if (_launchOptionsRunner is not null)
        {
            text.Append("# ").Append(_launchOptionsRunner.Name).AppendLine(" launch options");
        }
        if (args != "")
        {
            text.Append("# Extra arguments: ").AppendLine(args);
        }
        foreach (var row in rows)
        {
            // Output looks like "# Name launch options", "# Extra arguments: ...", then one
            // NAME=value per line.
            text.Append(row.Name.Trim()).Append('=').AppendLine(row.Value);
        }

        try
        {
            Clipboard.SetText(text.ToString());
            SetLaunchOptionsStatus($"Copied {rows.Count} variable(s) to the clipboard.", Brushes.LimeGreen);
        }
        catch (Exception ex)
        {
            SetLaunchOptionsStatus("Could not copy: " + ex.Message, Brushes.IndianRed);
        }
    }

    /// <summary>Saves what was typed, after a short pause so a keystroke doesn't hit the
    /// disk right away.</summary>
    private void ScheduleLaunchOptionsSave()
    {
        if (_loadingLaunchOptions || _launchOptionsRunner is null)
        {
            return;
        }

        // One timer per window, created on first use. Its tick saves through the flush, which
        // stops it, so it fires once per pause.
        if (_launchOptionsSaveTimer is null)
        {
            _launchOptionsSaveTimer = new System.Windows.Threading.DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(400)
            };
            _launchOptionsSaveTimer.Tick += (_, _) => FlushLaunchOptionsSave(true);
        }
        // Restarting on every edit pushes the save back. Five keystrokes 100 ms apart give one
        // write, 400 ms after the last.
        _launchOptionsSaveTimer.Stop();
        _launchOptionsSaveTimer.Start();
    }

    /// <summary>Writes the pending edit now. Without <paramref name="force"/>, only when one is waiting.</summary>
    private void FlushLaunchOptionsSave(bool force = false)
    {
        // A running timer means an edit is waiting to be saved.
        var pending = _launchOptionsSaveTimer?.IsEnabled == true;
        _launchOptionsSaveTimer?.Stop();
        if (pending || force)
        {
            SaveLaunchOptions();
        }
    }

    /// <summary>Validates the rows and saves them for the shown runner. Rows with
    /// problems are reported but kept out of the saved options.</summary>
    private void SaveLaunchOptions()
    {
        var runner = _launchOptionsRunner;
        if (runner is null)
        {
            return;
        }

        var env = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var problems = 0;
        string? firstProblem = null;
        for (var index = 0; index < _envRows.Count; index++)
        {
            var row = _envRows[index];
            var name = row.Name.Trim();
            var value = row.Value;
            // Fully blank rows are neither saved nor reported.
            if (name == "" && value.Trim() == "")
            {
                row.Error = null;
                continue;
            }

            string? problem;
            if (name == "")
            {
                problem = "Add a name.";
            }
            else if (!LaunchOptionsService.IsValidName(name))
            {
                problem = "A name cannot contain =.";
            }
            else if (env.ContainsKey(name))
            {
                problem = "This name is already in a row above.";
            }
            else if ((problem = LaunchOptionsService.CheckValue(value)) == null)
            {
                env[name] = value;
                row.Error = null;
                continue;
            }

            row.Error = problem;
            problems++;
            // Row numbers are 1-based and count blank rows too, so they match the list on screen.
            firstProblem ??= $"Row {index + 1}: {problem}";
        }

        // Rows with problems stay in the list but are left out of the saved options, so the stored
        // set can hold fewer variables than are shown.
        var options = new RunnerLaunchOptions { Env = env, ExtraArgs = LaunchOptionsArgsBox.Text.Trim() };
        _launchStore.Set(runner.Id, options);
        var savedProblem = _launchStore.Save();
        if (savedProblem is not null)
        {
            SetLaunchOptionsStatus("Not saved: " + savedProblem, Brushes.IndianRed);
            return;
        }

        var line = "Saved. " + DescribeLaunchOptions(options);
        var notice = _launchStore.TakeNotice();
        // A store notice takes the place of the skipped-rows message.
        if (notice is not null)
        {
            SetLaunchOptionsStatus(line + " " + notice, Brushes.Orange);
        }
        else if (problems > 0)
        {
            SetLaunchOptionsStatus($"{line} {problems} row(s) skipped. {firstProblem}", Brushes.Orange);
        }
        else
        {
            SetLaunchOptionsStatus(line, Brushes.LimeGreen);
        }
    }

    private static string DescribeLaunchOptions(RunnerLaunchOptions? options)
    {
        if (options is null || options.IsEmpty)
        {
            return "No launch options. It starts normally.";
        }

        var parts = $"{options.Env.Count} variable(s)";
        if (!string.IsNullOrWhiteSpace(options.ExtraArgs))
        {
            // Example: "3 variable(s), arguments: -windowed."
            parts += ", arguments: " + options.ExtraArgs.Trim();
        }

        return parts + ".";
    }

    private void SetLaunchOptionsStatus(string text, Brush color)
    {
        LaunchOptionsStatusText.Text = text;
        LaunchOptionsStatusText.Foreground = color;
    }
}
