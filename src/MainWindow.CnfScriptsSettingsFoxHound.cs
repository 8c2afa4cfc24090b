/*
 * Runs the CNF batch scripts through cmd.exe with live output and a typed input line, shows where
 * each CNF build keeps its saves and mods, and edits CNF picture options in the title folder's
 * settings.ini. CnfRunAsync owns _cnfCts, _cnfSend and _cnfRunning while a script runs, and its
 * finally block reads the settings back in; for the community build a background poll also reads
 * them back once the game process exits. ParseIniValues turns the ini into combo selections, and
 * each change is written as one key by CnfSetIniValue through a temporary file. The same partial
 * also starts Darner commands in a console and downloads, unpacks, checks and starts FoxHound,
 * guarding each FoxHound operation with _foxBusy and reporting through _foxNote and
 * UpdateFoxHoundState.
 */
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    // ------------------------------------------------------------------
    // CNF scripts
    //
    // The script runs with its output read as it comes and the input box
    // wired to its console.
    // ------------------------------------------------------------------
    private async Task CnfRunAsync(string script)
    {
        // Returns when CNF is not installed, a script is already running or another CNF job holds
        // _cnfBusy, so only one script at a time owns _cnfCts and _cnfSend.
        if (!CnfInstalled || _cnfRunning || _cnfBusy)
        {
            return;
        }
        // The script is looked up relative to CnfFolderPath, the same folder cmd.exe starts in
        // below, so a missing file is reported before any state changes.
        if (!File.Exists(Path.Combine(CnfFolderPath, script)))
        {
            LocBox.Show(script + " is not in the CNF folder. Install CNF again.",
                AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }
        // cts stops the script, from the Stop button or from the auto-stop below; watch is a
        // separate source so finally can end the game-exit poll without touching the script's
        // token.
        var cts = new CancellationTokenSource();
        // Only used for the community build: when the game process goes
        // away the settings are read back in.
        var watch = new CancellationTokenSource();
        // The source is published before the run so CnfStop_Click can cancel it, and _cnfRunning
        // is set before UpdateCnfState so the page redraws as running.
        _cnfCts = cts;
        _cnfRunning = true;
        var autoStopped = false;
        _cnfNote = null;
        UpdateCnfState();
        // DiscordRpcService is given AutoSaveCnf for as long as the script runs and is cleared
        // again in finally.
        DiscordRpcService.SetBuild(AutoSaveCnf);
        CnfLog("> " + script);
        // Only the community build gets the game-exit poll; the other builds have their settings
        // read back once, when the script ends.
        if (CnfIsCommunity)
        {
            WatchCnfGameExit(CnfFolderPath, watch.Token);
        }
        try
        {
            // '/c' makes cmd.exe end with the script, and the working folder lets the script find
            // its own files. Each output line comes back through the first callback; the runner
            // hands over a send delegate, kept in _cnfSend for the input box; the awaited result
            // is the exit code.
            var code = await ProcessRunner.RunInteractiveAsync(
                "cmd.exe", "/c " + script, CnfFolderPath,
                line =>
                {
                    CnfLog(line);
                    // Control sequences are stripped before matching, so colour codes around a
                    // line do not hide an end marker; the raw line has already been logged as it
                    // came.
                    var text = TerminalText.StripControlSequences(line).Trim();
                    // Once the script prints its exit line or its final
                    // "press any key" prompt there is nothing left to type,
                    // so it is stopped.
                    var done = System.Text.RegularExpressions.Regex.IsMatch(
                                   text, "^exit\\s+-?\\d+$",
                                   System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                               || text.Contains("Press any key",
                                   StringComparison.OrdinalIgnoreCase);
                    // Example: 'exit 0' or 'EXIT -1' matches the pattern while 'exit now' does
                    // not. autoStopped makes the cancel happen once even when both markers appear.
                    if (!autoStopped && done)
                    {
                        autoStopped = true;
                        cts.Cancel();
                    }
                },
                send => _cnfSend = send, cts.Token);
            // Reached when the runner returns normally; autoStopped can be true here when the
            // process ended before the cancel took effect, and the message then matches the
            // cancelled path.
            CnfLog(autoStopped
                ? script + " closed: the game has exited, so the window was stopped."
                : $"{script} finished with code {code}.");
        }
        catch (OperationCanceledException)
        {
            // Cancellation of cts lands here, from the auto-stop above or from CnfStop_Click.
            CnfLog(autoStopped
                ? script + " closed: the game has exited, so the window was stopped."
                : script + " stopped.");
        }
        catch (Exception ex)
        {
            // Any other failure of the runner is only logged; finally still resets every piece of
            // state.
            CnfLog("ERROR: " + ex.Message);
        }
        finally
        {
            // Clearing _cnfSend first means text typed from now on gets the note that no script is
            // running instead of going to a finished console.
            _cnfSend = null;
            _cnfCts = null;
            // Ends the game-exit poll if it is still waiting.
            watch.Cancel();
            cts.Dispose();
            // _cnfRunning goes false before UpdateCnfState so the page shows the stopped state;
            // the settings are then read back because the game may have rewritten settings.ini
            // during the run.
            _cnfRunning = false;
            UpdateCnfState();
            DiscordRpcService.ClearBuild();
            LoadCnfSettings();
        }
    }
    /// <summary>
    /// _cnfCts is null while nothing runs, so the click then does nothing.
    /// </summary>
    private void CnfStop_Click(object sender, RoutedEventArgs e)
        => _cnfCts?.Cancel();

    /// <summary>
    /// Built on CnfOriginalFolder, so a folder override also moves where the mods folder is looked
    /// for and created.
    /// </summary>
    private static string CnfModsPath => Path.Combine(CnfOriginalFolder, "mods");

    private void RefreshCnfPaths()
    {
        if (CnfSavePathBox == null) return; // before XAML is laid out
        // Redraws the saves boxes of all three builds, then the mods boxes.
        RefreshCnfSavePaths();
        RefreshCnfModsBoxes();
    }

    /// <summary>
    /// The CNF folder, or the override folder when one is set.
    /// </summary>
    private static string CnfOriginalFolder
    {
        get
        {
            // A blank or whitespace-only override counts as unset, so clearing it falls back to
            // CnfDefaultFolder.
            if (!string.IsNullOrWhiteSpace(CnfFolderOverride))
            {
                return CnfFolderOverride;
            }
            return CnfDefaultFolder;
        }
    }

    /// <summary>
    /// Shows the saves folder of each CNF build.
    /// </summary>
    private void RefreshCnfSavePaths()
    {
        // Each build is searched under its own folder: CnfOriginalFolder, CnfCommunityFolder and
        // CnfAmdFolder.
        SetCnfSaveBox(CnfSavePathBox, CnfSaveOpenButton, CnfOriginalFolder);
        SetCnfSaveBox(CnfCommunitySavePathBox, CnfCommunitySaveOpenButton,
            CnfCommunityFolder);
        SetCnfSaveBox(CnfAmdSavePathBox, CnfAmdSaveOpenButton, CnfAmdFolder);
    }

    private static void SetCnfSaveBox(TextBox box, Button open, string folder)
    {
        // Either control may not exist yet; then nothing is set.
        if (box == null || open == null)
        {
            return;
        }
        // The search runs under the build's data subfolder; a null result shows the not-found
        // message and disables Open.
        var path = FindSavesFolderIn(Path.Combine(folder, "data"));
        box.Text = path
            ?? Localizer.T("Not found yet. Start CNF once so its data\\TITLE_ID\\saves folder is created, then press Refresh.");
        // Right-to-left flow is used only for the not-found message in a right-to-left language; a
        // found path stays left-to-right so its separators read in order.
        box.FlowDirection = path == null && Localizer.RightToLeft
            ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        open.IsEnabled = path != null;
    }

    private static void OpenCnfSaves(string folder)
    {
        // The folder is searched again at click time instead of taking the box text, and nothing
        // opens while it is still missing.
        var path = FindSavesFolderIn(Path.Combine(folder, "data"));
        if (path != null)
        {
            OpenFolder(path);
        }
    }

    /// <summary>
    /// Each Open button passes its own build's folder; Refresh redraws all three boxes at once.
    /// </summary>
    private void CnfSaveOpen_Click(object sender, RoutedEventArgs e)
        => OpenCnfSaves(CnfOriginalFolder);
    private void CnfCommunitySaveOpen_Click(object sender, RoutedEventArgs e)
        => OpenCnfSaves(CnfCommunityFolder);
    private void CnfAmdSaveOpen_Click(object sender, RoutedEventArgs e)
        => OpenCnfSaves(CnfAmdFolder);
    private void CnfSaveRefresh_Click(object sender, RoutedEventArgs e)
        => RefreshCnfSavePaths();

    // Creates the folder if the game has never been run yet.
    private void CnfModsOpen_Click(object sender, RoutedEventArgs e)
    {
        // Uses the same CnfModsPath as the mods box, so an override is followed here too.
        Directory.CreateDirectory(CnfModsPath);
        OpenFolder(CnfModsPath);
    }

    // Enter sends the box's text to the running script.
    private void CnfInputBox_KeyDown(object sender, KeyEventArgs e)
    {
        // Every other key goes to the box as usual.
        if (e.Key != Key.Enter)
        {
            return;
        }
        // Marked handled so Enter is not processed further once the text has been sent.
        e.Handled = true;
        SendCnfInput();
    }

    private void CnfSend_Click(object sender, RoutedEventArgs e) => SendCnfInput();

    /// <summary>
    /// Sends what is in the box to the running script and clears it. If
    /// nothing is running, a note says so.
    /// </summary>
    private void SendCnfInput()
    {
        // The box is cleared before sending, so a quick second Enter sends an empty line rather
        // than the same text again.
        var text = CnfInputBox.Text;
        CnfInputBox.Clear();
        // The window only echoes terminal output, so what was typed has
        // to be written down here instead.
        CnfLog("> " + text);
        // _cnfSend is set only from the moment the runner hands it over until CnfRunAsync's
        // finally block clears it.
        if (_cnfSend != null)
        {
            _cnfSend(text);
        }
        else
        {
            CnfLog("(No script is running, so nothing received this.)");
        }
    }

    // ------------------------------------------------------------------
    // CNF picture settings (data/settings.ini)
    // ------------------------------------------------------------------
    /// <summary>The title folder the game writes settings.ini into, or null
    /// if it has never been started.</summary>
    private string CnfTitleFolder()
    {
        // The title folder is the parent of the saves folder, so it is known only once a saves
        // folder exists; this search runs under CnfFolderPath, not CnfOriginalFolder.
        var saves = FindSavesFolderIn(Path.Combine(CnfFolderPath, "data"));
        return saves != null ? Path.GetDirectoryName(saves) : null;
    }

    private void BuildCnfSettings()
    {
        // One labelled combo per setting; picture rows and untested rows go to separate panels,
        // and each remembers the ini section it is written into.
        foreach (var setting in CnfSettings.Picture)
        {
            CnfPicturePanel.Children.Add(BuildCnfRow(setting, CnfPictureSection));
        }
        foreach (var setting in CnfSettings.Untested)
        {
            CnfOtherPanel.Children.Add(BuildCnfRow(setting, CnfUntestedSection));
        }
    }

    private FrameworkElement BuildCnfRow(CnfSetting s, string section)
    {
        var panel = new StackPanel
        {
            Margin = new Thickness(0, 0, 24, 12),
            Width = 270,
        };
        panel.Children.Add(new TextBlock
        {
            Text = s.Label.ToUpperInvariant(),
            FontSize = 11.5,
            FontWeight = FontWeights.SemiBold,
            Foreground = new SolidColorBrush(Color.FromRgb(0x94, 0xA3, 0xB8)),
            TextWrapping = TextWrapping.Wrap,
            Margin = new Thickness(0, 0, 0, 4),
            ToolTip = s.Hint,
        });
        var combo = new ComboBox
        {
            Width = 260,
            HorizontalAlignment = HorizontalAlignment.Left,
            ToolTip = s.Hint,
        };
        // TryFindResource gives null when the style is missing, and the combo then keeps the
        // default look instead of throwing.
        if (TryFindResource("ModernComboBox") is Style modern)
        {
            combo.Style = modern;
        }
        // Each item keeps the ini value in Tag and shows the label, so loading and writing compare
        // Tags, not labels.
        foreach (var (value, label) in s.Values)
        {
            combo.Items.Add(new ComboBoxItem { Tag = value, Content = label });
        }
        // The first item is selected before the handler is attached, so building a row writes
        // nothing.
        combo.SelectedIndex = 0;
        combo.SelectionChanged += (_, _) =>
        {
            // _cnfLoading is true while LoadCnfSettings moves the selections and IsLoaded is false
            // before the window is shown, so selections made by code in those phases are not
            // written back.
            if (_cnfLoading || !IsLoaded) return;
            if (combo.SelectedItem is ComboBoxItem {Tag: string value})
            {
                CnfWriteSetting(s.Key, section, value);
            }
        };
        // Keyed by the ini key so LoadCnfSettings can find each row; a second setting with the
        // same key would replace the first entry.
        _cnfCombos[s.Key] = (combo, section);
        panel.Children.Add(combo);
        return panel;
    }

    /// <summary>Reads the current values back from settings.ini. A key the
    /// game never wrote gets the setting's default shown.</summary>
    private void LoadCnfSettings()
    {
        // Called at startup before the XAML is laid out.
        if (CnfSettingsStatusText == null)
        {
            return;
        }
        // Without a title folder both panels are disabled, since there is no settings.ini to read
        // or write.
        var title = CnfTitleFolder();
        var hasTitleFolder = title != null;
        CnfPicturePanel.IsEnabled = hasTitleFolder;
        CnfOtherExpander.IsEnabled = hasTitleFolder;
        if (!hasTitleFolder)
        {
            CnfSettingsStatusText.Text =
                "Not found yet. Start CNF once, so its data\\TITLE_ID folder is made, then open this page again.";
            return;
        }
        var path = Path.Combine(title, "settings.ini");
        // A missing file parses as an empty text, so every row then shows its setting's default.
        var saved = ParseIniValues(File.Exists(path) ? File.ReadAllText(path) : "");
        // Makes the SelectionChanged handlers from BuildCnfRow skip writing while rows are filled;
        // finally clears it even if a row throws.
        _cnfLoading = true;
        try
        {
            foreach (var setting in CnfSettings.Picture.Concat(CnfSettings.Untested))
            {
                // Settings without a built row are skipped.
                if (!_cnfCombos.TryGetValue(setting.Key, out var row))
                {
                    continue;
                }
                // Example: settings.ini has no line for a key whose Default is '1', so '1' is
                // looked up; if no Tag equals the value (the match is case-sensitive), FindIndex
                // gives -1 and the first item is shown.
                var value = saved.TryGetValue(setting.Key, out var v)
                    ? v : setting.Default;
                var index = row.Combo.Items.Cast<ComboBoxItem>().ToList()
                    .FindIndex(i => (string)i.Tag == value);
                row.Combo.SelectedIndex = index < 0 ? 0 : index;
            }
        }
        finally
        {
            _cnfLoading = false;
        }
        CnfSettingsStatusText.Text =
            "Changes are written to " + path + " at once. Some take effect at the next start.";
    }

    /// <summary>
    /// Writes one value into data/settings.ini, keeping every other line.
    /// A key that is not there yet is put at the end of its section.
    /// </summary>
    private void CnfWriteSetting(string key, string section, string value)
    {
        // Nothing is written before the game has made its title folder, and the status text is
        // then left as it was.
        var title = CnfTitleFolder();
        if (title == null)
        {
            return;
        }
        var path = Path.Combine(title, "settings.ini");
        try
        {
            // The whole file is read and written back with only the one key changed; a missing
            // file starts as an empty text, so the first write creates it.
            var text = File.Exists(path) ? File.ReadAllText(path) : "";
            var updated = CnfSetIniValue(text, section, key, value);
            // Written beside it and renamed over, so a read never catches
            // the file half-way.
            var temp = path + ".new";
            File.WriteAllText(temp, updated);
            // The last argument lets the move replace settings.ini; a settings.ini.new left by a
            // failed move is overwritten by the next WriteAllText.
            File.Move(temp, path, true);
            CnfSettingsStatusText.Text = key + " = " + value + " written to settings.ini.";
        }
        catch (Exception ex)
        {
            // Read, write and move failures all end here and change only the status text.
            CnfSettingsStatusText.Text = "Not written: " + ex.Message;
        }
    }

    /// <summary>True while a larp process whose image is under the game's own
    /// bin folder is running. Where MainModule cannot be read, the process
    /// is assumed to be the game.</summary>
    private static bool CnfGameRunning(string folder)
    {
        // The trailing separator keeps a sibling folder from matching: C:\CNF\bin\larp.exe starts
        // with C:\CNF\bin\ but C:\CNF\bin2\larp.exe does not.
        var bin = Path.Combine(folder, "bin") + Path.DirectorySeparatorChar;
        foreach (var p in Process.GetProcessesByName("larp"))
        {
            try
            {
                // Reading MainModule of another process can throw when this process may not
                // inspect it; the catch then counts that process as the game.
                var path = p.MainModule?.FileName;
                if (path != null && path.StartsWith(bin, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return true;
            }
            finally
            {
                // Each Process examined is disposed here, including the one the loop returns from.
                p.Dispose();
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the settings back in once the game has been seen running and
    /// then exits.
    /// </summary>
    private void WatchCnfGameExit(string folder, CancellationToken token)
    {
        // Runs on a pool thread so the two-second polling does not block the UI; the task is not
        // awaited and ends with the one reload or with cancellation.
        _ = Task.Run(async () =>
        {
            var seen = false;
            try
            {
                while (!token.IsCancellationRequested)
                {
                    // Task.Delay throws OperationCanceledException once CnfRunAsync's finally
                    // cancels the token, and the empty catch below ends the loop quietly.
                    await Task.Delay(2000, token);
                    // seen turns true only after a poll finds the game, so polls before the game
                    // starts do nothing; the first poll that finds it gone afterwards triggers the
                    // reload.
                    if (CnfGameRunning(folder))
                    {
                        seen = true;
                    }
                    else if (seen)
                    {
                        // LoadCnfSettings touches controls, so it is run on the UI thread through
                        // the Dispatcher and awaited before the task ends.
                        await Dispatcher.InvokeAsync(LoadCnfSettings);
                        return;
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        });
    }

    /// <summary>key = value lines, trimmed, with any ; or # comment cut off.
    /// Section headers and comment lines are skipped.</summary>
    private static Dictionary<string, string> ParseIniValues(string text)
    {
        // Keys compare ignoring case and a repeated key keeps its last value; sections are not
        // tracked, so one key in two sections becomes one entry.
        var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Split on LF only; Trim then removes a trailing CR, so CRLF and LF files parse alike.
        foreach (var raw in text.Split('\n'))
        {
            var line = raw.Trim();
            if (line.Length == 0 || line[0] == ';' || line[0] == '#' || line[0] == '[')
            {
                continue;
            }
            var eq = line.IndexOf('=');
            // eq is 0 for a line such as '= 5' with no key and -1 when there is no '='; both are
            // skipped.
            if (eq <= 0)
            {
                continue;
            }
            // Example: 'Width = 1920 ; native' gives key 'Width' and value '1920'; a ';' or '#'
            // inside a value cuts it at that point too.
            var value = line[(eq + 1)..].Split(';', '#')[0].Trim();
            values[line[..eq].Trim()] = value;
        }
        return values;
    }

    /// <summary>Replaces the value of an existing key line, or puts a new
    /// one at the end of its own section. CRLF line ends come back as LF.</summary>
    private static string CnfSetIniValue(string text, string section, string key, string value)
    {
        // CRLF is folded to LF before splitting, and the result is joined with LF.
        var lines = text.Replace("\r\n", "\n").Split('\n').ToList();
        var fresh = key + " = " + value;
        // The first key line with this exact trimmed name is replaced, in whatever section it
        // stands.
        for (var i = 0; i < lines.Count; i++)
        {
            var t = lines[i].Trim();
            if (t.Length == 0 || t[0] == ';' || t[0] == '#' || t[0] == '[')
            {
                continue;
            }
            var eq = t.IndexOf('=');
            if (eq > 0 && t[..eq].Trim() == key)
            {
                // The line is rewritten as 'key = value', so its old spacing and any comment after
                // the value are dropped.
                lines[i] = fresh;
                return string.Join("\n", lines);
            }
        }
        // Only reached when the key is not in the file at all.
        var header = "[" + section + "]";
        var sectionLine = lines.FindIndex(l => l.Trim() == header);
        // With no such section, a blank separator line is added first only when the last line is
        // not already empty; the header and the key then go at the end.
        if (sectionLine < 0)
        {
            if (lines.Count > 0 && lines[^1].Length > 0)
            {
                lines.Add("");
            }
            lines.Add(header);
            lines.Add(fresh);
        }
        else
        {
            // end stops at the next line that starts with '[' after trimming, or at the end of the
            // file.
            var end = sectionLine + 1;
            while (end < lines.Count && !lines[end].Trim().StartsWith('['))
            {
                end++;
            }
            // Just before the blank line (or section header) that closes the
            // section, so the key lands inside it, not after.
            var at = end;
            // Example: lines '[Video]', 'A = 1', '', '[Audio]' with section Video give end 3; the
            // blank line moves at back to 2, so the key goes right after 'A = 1'.
            while (at > sectionLine + 1 && lines[at - 1].Trim().Length == 0)
            {
                at--;
            }
            lines.Insert(at, fresh);
        }
        return string.Join("\n", lines);
    }
    // ------------------------------------------------------------------
    // NVIDIA darner
    // ------------------------------------------------------------------
    private void NvGetDlss_Click(object sender, RoutedEventArgs e)
        => RunDarnerCommand("get-dlss");

    private void NvGetFsr_Click(object sender, RoutedEventArgs e)
        => RunDarnerCommand("get-fsr");

    /// <summary>
    /// Both buttons open a visible console that runs darner.exe with one argument.
    /// </summary>
    private void RunDarnerCommand(string command)
    {
        if (!NvidiaInstalled)
        {
            LocBox.Show(
                "Install darner.exe first (Install last or Install old).",
                "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        // The extra quotes around the whole command survive cmd.exe stripping the outer pair, so
        // NvidiaExe keeps its own quotes and a path with spaces still runs; the console starts in
        // _config.NvidiaFolder.
        try
        {
            // /k keeps the window open after the command, so the prompts
            // can be read and answered.
            Process.Start(new ProcessStartInfo("cmd.exe",
                $"/k \"\"{NvidiaExe}\" {command}\"")
            {
                UseShellExecute = true,
                WorkingDirectory = _config.NvidiaFolder,
            });
        }
        catch (Exception ex)
        {
            LocBox.Show("Could not start darner.exe: " + ex.Message, "Darner",
                MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    /// <summary>Opens darner-settings.txt with its default program.</summary>
    private void NvOpenSettingsTxt_Click(object sender, RoutedEventArgs e)
    {
        // The path is only checked for existence; the shell picks the program that opens it.
        var path = NvSettingsPath();
        if (!File.Exists(path))
        {
            LocBox.Show(
                "darner-settings.txt does not exist yet. Start Darner once: the game creates it.",
                "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        try
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            LocBox.Show("Could not open the file: " + ex.Message, "Darner",
                MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
    // ------------------------------------------------------------------
    // FoxHound
    //
    // Installed from its releases into a folder of its own under the
    // launcher and started from there.
    // ------------------------------------------------------------------
    private static string FoxHoundRoot =>
        Path.Combine(Paths.Root, "foxhound");
    /// <summary>
    /// Installed means only that Foxhound.exe exists, so a folder without the exe reads as not
    /// installed.
    /// </summary>
    private static string FoxHoundExe => Path.Combine(FoxHoundRoot, "Foxhound.exe");
    private static bool FoxHoundInstalled => File.Exists(FoxHoundExe);

    private void UpdateFoxHoundState()
    {
        if (FoxHoundStatusText == null)
        {
            return; // before the page is built
        }
        // While busy the status text stays as the running operation set it and only the buttons
        // change; otherwise _foxNote, when set, takes priority over the installed or not-installed
        // text.
        if (!_foxBusy)
        {
            if (_foxNote != null)
            {
                FoxHoundStatusText.Text = _foxNote;
            }
            else if (FoxHoundInstalled)
            {
                FoxHoundStatusText.Text = "Installed in " + FoxHoundRoot
                    + (string.IsNullOrEmpty(_config.FoxHoundTag)
                        ? ""
                        : " (release " + _config.FoxHoundTag + ")");
            }
            else
            {
                FoxHoundStatusText.Text = "Not installed yet. Click Install.";
            }
        }
        // Install stays usable without an install; Check and Open need Foxhound.exe to exist.
        FoxHoundInstallButton.IsEnabled = !_foxBusy;
        FoxHoundCheckButton.IsEnabled = !_foxBusy && FoxHoundInstalled;
        FoxHoundOpenButton.IsEnabled = !_foxBusy && FoxHoundInstalled;
    }

    /// <summary>
    /// The newest release's tag and the download link of its FoxHound zip,
    /// found by asset name. The link is empty when there is no such asset.
    /// </summary>
    private static async Task<(string Tag, string Url)> GetLatestFoxHoundAsync()
    {
        // A non-success status throws here, and the caller turns the exception into its note.
        using var resp = await NvidiaHttp.GetAsync(
            "https://git.foxhound.example/api/v1/repos/foxhound/foxhound/releases/latest");
        resp.EnsureSuccessStatusCode();
        using var json = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
        var root = json.RootElement;
        var tag = JsonText(root, "tag_name");
        var url = "";
        // Each asset whose name equals FoxHoundZipName, ignoring case, sets the link; the loop
        // does not stop, so the last match wins, and no match leaves the link empty.
        if (root.TryGetProperty("assets", out var assets)
            && assets.ValueKind == JsonValueKind.Array)
        {
            foreach (var asset in assets.EnumerateArray())
            {
                if (string.Equals(JsonText(asset, "name"), FoxHoundZipName,
                    StringComparison.OrdinalIgnoreCase))
                {
                    url = JsonText(asset, "browser_download_url");
                }
            }
        }
        return (tag, url);
    }

    private void FoxHoundInstall_Click(object sender, RoutedEventArgs e)
    {
        // "Install last" puts the current release in; "Install old" asks
        // which one to put in instead.
        FoxHoundInstallMenu.IsOpen = true;
    }

    /// <summary>
    /// The menu closes before the install starts; null tag and link ask for the latest release.
    /// </summary>
    private async void FoxHoundInstallLast_Click(object sender, RoutedEventArgs e)
    {
        FoxHoundInstallMenu.IsOpen = false;
        await FoxHoundInstallAsync(null, null);
    }

    private async void FoxHoundInstallOld_Click(object sender, RoutedEventArgs e)
    {
        FoxHoundInstallMenu.IsOpen = false;
        // Here _foxBusy covers only the loading of the release list.
        if (_foxBusy) return;
        _foxBusy = true;
        _foxNote = null;
        FoxHoundStatusText.Text = "Loading releases...";
        UpdateFoxHoundState();
        // Each entry holds a release tag, its zip link and an experimental flag.
        List<(string Tag, string Url, bool Experimental)> releases;
        try
        {
            releases = await FoxHoundReleasesAsync();
        }
        catch (Exception ex)
        {
            // The return still runs finally, which clears _foxBusy and shows this note through
            // UpdateFoxHoundState.
            _foxNote = "Could not load the FoxHound releases: " + ex.Message;
            return;
        }
        finally
        {
            // Cleared before the dialog opens because the install started by a release button
            // checks _foxBusy and would return at once if it were still set.
            _foxBusy = false;
            UpdateFoxHoundState();
        }
        if (releases.Count == 0)
        {
            LocBox.Show("No releases with a foxhound zip were found.", "Install old",
                MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        var win = NewDialog("Install an older version", 520, 560);
        var list = new StackPanel();
        foreach (var (tag, url, experimental) in releases)
        {
            // Example: an experimental tag 'v2.0' that is also the installed one reads 'v2.0
            // (experimental)  (installed)'; the installed check ignores case.
            var suffix = (experimental ? "  " + Localizer.T("(experimental)") : "")
                + (string.Equals(tag, _config.FoxHoundTag, StringComparison.OrdinalIgnoreCase)
                    ? "  " + Localizer.T("(installed)") : "");
            var b = new Button
            {
                Content = tag + suffix,
                Style = (Style)FindResource("SecondaryButton"),
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Padding = new Thickness(14, 8, 14, 8),
                Margin = new Thickness(0, 0, 0, 6),
                ToolTip = tag,
            };
            // The dialog closes first, then the install runs with that release's tag and link and
            // reports through the page's status text.
            b.Click += async (_, _) =>
            {
                win.Close();
                await FoxHoundInstallAsync(tag, url);
            };
            list.Children.Add(b);
        }
        // Past this height the rest scrolls, so the Close button never
        // leaves the window.
        const double fohMenuHeight = 410;
        var foScroll = new ScrollViewer
        {
            Content = list,
            Height = fohMenuHeight,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
        };
        // IsCancel lets Esc, like this button, close the modal dialog without a choice.
        var foClose = new Button
        {
            Content = "Close",
            Style = (Style)FindResource("SecondaryButton"),
            Padding = new Thickness(18, 8, 18, 8),
            IsCancel = true,
        };
        win.Content = DialogLayout(new UIElement[]
        {
            Txt("Choose a FoxHound release to download:", 14, "#F8FAFC"),
            foScroll,
        }, new[] { foClose });
        // ShowDialog holds this handler until the window closes, by Close, Esc or a release
        // button.
        win.ShowDialog();
    }

    /// <param name="pickedTag">Null = the latest release. Whatever is
    /// installed is replaced.</param>
    private async Task FoxHoundInstallAsync(string pickedTag,
        string pickedUrl)
    {
        // Returns without a message while another install or a check is running.
        if (_foxBusy) return;
        _foxBusy = true;
        _foxNote = null;
        FoxHoundStatusText.Text = "Downloading FoxHound...";
        UpdateFoxHoundState();
        // A fixed file in the temp folder holds the download; finally deletes it whether or not
        // the install worked.
        var part = Path.Combine(Path.GetTempPath(), "AmericasLauncher-foxhound.zip");
        try
        {
            string tag;
            string url;
            // Both picked values are needed to skip the lookup; a tag without a link still asks
            // for the latest release.
            if (pickedTag != null && pickedUrl != null)
            {
                tag = pickedTag;
                url = pickedUrl;
            }
            else
            {
                (tag, url) = await GetLatestFoxHoundAsync();
            }
            // An empty link stops the install before anything is deleted, so the current install
            // stays in place.
            if (url.Length == 0)
            {
                throw new InvalidOperationException(
                    "the latest release has no foxhound-windows-x64.zip. Use the Releases page.");
            }
            // ResponseHeadersRead returns once headers arrive, so the zip is streamed to disk
            // instead of held in memory; the usings close the file before it is extracted.
            using (var resp = await NvidiaHttp.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
            {
                resp.EnsureSuccessStatusCode();
                await using (var input = await resp.Content.ReadAsStreamAsync())
                await using (var output = new FileStream(part, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    await input.CopyToAsync(output);
                }
            }
            FoxHoundStatusText.Text = "Unpacking...";
            // The old folder is removed completely first, so files from a previous release do not
            // mix with the new ones; if extraction then fails, nothing is installed.
            if (Directory.Exists(FoxHoundRoot))
            {
                Directory.Delete(FoxHoundRoot, true);
            }
            Directory.CreateDirectory(FoxHoundRoot);
            ZipFile.ExtractToDirectory(part, FoxHoundRoot, true);
            // When the exe is not at the top of the zip, the first subfolder holding Foxhound.exe
            // has its contents moved up into FoxHoundRoot, and the emptied subfolder is removed.
            if (!File.Exists(FoxHoundExe))
            {
                var nested = Directory.GetDirectories(FoxHoundRoot)
                    .FirstOrDefault(d => File.Exists(Path.Combine(d, "Foxhound.exe")));
                if (nested == null)
                {
                    throw new InvalidOperationException(
                        "Foxhound.exe was not found in the zip.");
                }
                foreach (var entry in Directory.GetFileSystemEntries(nested))
                {
                    Directory.Move(entry, Path.Combine(FoxHoundRoot, Path.GetFileName(entry)));
                }
                Directory.Delete(nested);
            }
            // The tag is saved only after Foxhound.exe is in place, so a failed install keeps the
            // previous tag in the config.
            _config.FoxHoundTag = tag;
            _configService.Save(_config);
            _foxNote = null;
        }
        catch (Exception ex)
        {
            _foxNote = "Install failed: " + ex.Message;
        }
        finally
        {
            // Any failure deleting the temp zip is ignored so the busy flag and buttons are still
            // reset.
            try { File.Delete(part); } catch { }
            _foxBusy = false;
            UpdateFoxHoundState();
        }
    }

    private async void FoxHoundCheck_Click(object sender, RoutedEventArgs e)
    {
        if (_foxBusy) return;
        _foxBusy = true;
        _foxNote = null;
        FoxHoundStatusText.Text = "Checking for updates...";
        UpdateFoxHoundState();
        try
        {
            var (tag, _) = await GetLatestFoxHoundAsync();
            // Example: installed 'v1.2' and latest 'v1.3' give 'A new release is available (v1.2
            // -> v1.3)'; no installed tag gives the Latest release text, and an empty tag gives
            // the could-not-read text.
            _foxNote = tag.Length == 0
                ? "Could not read the latest release."
                : string.Equals(tag, _config.FoxHoundTag, StringComparison.OrdinalIgnoreCase)
                    ? "Up to date (release " + tag + ")."
                    : string.IsNullOrEmpty(_config.FoxHoundTag)
                        ? "Latest release: " + tag + ". Click Install to download it."
                        : $"A new release is available ({_config.FoxHoundTag} -> {tag}). Click Install to update.";
        }
        catch
        {
            // Any failure of the lookup, whether network, status or parsing, ends in this one
            // message.
            _foxNote = "Could not check for updates (offline?).";
        }
        finally
        {
            _foxBusy = false;
            UpdateFoxHoundState();
        }
    }

    /// <summary>
    /// Starts Foxhound.exe from its own folder.
    /// </summary>
    private void FoxHoundOpen_Click(object sender, RoutedEventArgs e)
    {
        if (!FoxHoundInstalled)
        {
            return;
        }
        try
        {
            // Started with FoxHoundRoot as working folder, so files it opens by relative path are
            // looked for beside the exe.
            Process.Start(new ProcessStartInfo(FoxHoundExe)
            {
                WorkingDirectory = FoxHoundRoot,
                UseShellExecute = true,
            });
        }
        catch (Exception ex)
        {
            // A start failure is shown as the page note instead of a message box.
            _foxNote = "Could not start Foxhound.exe: " + ex.Message;
            UpdateFoxHoundState();
        }
    }

    /// <summary>
    /// FoxHoundPage is opened through the shell, which hands it to the default handler.
    /// </summary>
    private void FoxHoundReleases_Click(object sender, RoutedEventArgs e)
        => Process.Start(new ProcessStartInfo(FoxHoundPage)
        { UseShellExecute = true });

    /// <summary>FoxHound's own ini, in the local app-data folder, not in the
    /// folder the binary sits in.</summary>
    private static string FoxIniPath =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "foxhound", "launcher.ini");

    /// <summary>The last value of one key; the path keys come back with
    /// their doubled backslashes undone.</summary>
    private static string FoxGet(IReadOnlyList<string> lines, string key)
    {
        // Every line is checked, and the value of the last line whose trimmed key equals key
        // exactly is kept, untrimmed; lines starting with '=' or without one are skipped.
        string value = null;
        foreach (var raw in lines)
        {
            var idx = raw.IndexOf('=');
            if (idx <= 0 || raw[..idx].Trim() != key)
            {
                continue;
            }
            value = raw[(idx + 1)..];
        }
        if (value == null)
        {
            return null;
        }
        // Only keys in FoxPathKeys are unescaped: a stored value written as C:\\Games comes back
        // as C:\Games, while other keys are returned as written.
        return !FoxPathKeys.Contains(key) ? value
            : value.Replace(@"\\", @"\");
    }
}
