/*
 * Drives the ReVIctory tab and the save and mods pages of the launcher window. The ReVIctory
 * handlers share the _reviBusy and _reviRunning flags as a guard, so only one download, check or
 * game run happens at a time. Each handler sets _reviNote, calls UpdateReVIctoryState to redraw,
 * and clears its flag in finally. Installs stream victory.exe into a .part file beside the target
 * and only then move it into place, recording the folder and tag in _config. A game run keeps its
 * cancellation source and input sender in fields so Stop and the input box can reach the live
 * process, while the save and mods pages resolve folders under local application data and fill
 * their path boxes and open buttons from them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using AmericasLauncher.Models;
using AmericasLauncher.Services;
using Microsoft.Win32;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    /// <summary>
    /// Loads the release list, then shows one button per release. A button closes the dialog and
    /// hands its own tag and URL to ReVIctoryInstallAsync, so the chosen version skips the
    /// latest-release lookup there.
    /// </summary>
    private async void ReVIctoryInstallOld_Click(object sender, RoutedEventArgs e)
    {
        // The menu is closed before the guard, so it shuts even when the click does nothing else.
        ReVIctoryInstallMenu.IsOpen = false;
        if (_reviBusy || _reviRunning)
        {
            return;
        }
        // Busy is set before the await, so a second click while releases load is turned away by
        // the guard above.
        _reviBusy = true;
        _reviNote = "Loading releases...";
        UpdateReVIctoryState();
        List<(string Tag, string Url, bool Experimental)> releases;
        try
        {
            releases = await ReVIctoryReleasesAsync();
        }
        catch (Exception ex)
        {
            // The note survives the early return. Finally only clears the busy flag and redraws,
            // so this error text is what the user sees.
            _reviNote = "Could not load the ReVIctory releases" + ": " + ex.Message;
            return;
        }
        finally
        {
            _reviBusy = false;
            UpdateReVIctoryState();
        }
        // Reached only when loading succeeded; the loading note is cleared before the list
        // appears.
        _reviNote = null;
        UpdateReVIctoryState();
        if (releases.Count == 0)
        {
            LocBox.Show("No releases with a victory.exe were found.", "ReVIctory", icon: MessageBoxImage.Information);
            return;
        }
        var win = NewDialog("Install an older version", 520, 560);
        var list = new StackPanel();
        foreach (var (tag, url, experimental) in releases)
        {
            // Compared without case, so a stored tag v1.2 still marks a release named V1.2 as
            // installed.
            var alreadyIn = string.Equals(tag, _config.ReVIctoryTag, StringComparison.OrdinalIgnoreCase);
            var label = tag + (experimental ? "  (experimental)" : "") + (alreadyIn ? "  (installed)" : "");
            var releaseButton = new Button
            {
                Content = label,
                Style = (Style)FindResource("SecondaryButton"),
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Padding = new Thickness(14, 8, 14, 8),
                Margin = new Thickness(0, 0, 0, 6),
                ToolTip = tag
            };
            releaseButton.Click += async (_, _) =>
            {
                // The dialog is closed before the await, so ShowDialog below returns while the
                // download runs.
                win.Close();
                await ReVIctoryInstallAsync(tag, url);
            };
            list.Children.Add(releaseButton);
        }
        var scroll = new ScrollViewer { Content = list, Height = 410, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        var close = new Button { Content = "Close", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
        win.Content = DialogLayout(new UIElement[]
        {
            Txt("Choose a ReVIctory release to download:", 14, "#F8FAFC"), scroll
        }, new[] { close });
        win.ShowDialog();
    }

    /// <summary>
    /// When both arguments are given, installs that exact release. If either is null, it asks
    /// GetLatestReVIctoryAsync for the newest tag and URL instead.
    /// </summary>
    private async Task ReVIctoryInstallAsync(string? releaseTag = null, string? downloadUrl = null)
    {
        if (_reviBusy || _reviRunning)
        {
            return;
        }
        // The executable is always written into the Game Folder, so a blank or missing folder
        // stops the install before any network work.
        if (string.IsNullOrWhiteSpace(_config.GameFolder) || !Directory.Exists(_config.GameFolder))
        {
            LocBox.Show("Set the Game Folder in Settings first. victory.exe is downloaded into it.", "ReVIctory", icon: MessageBoxImage.Information);
            return;
        }
        var target = Path.Combine(_config.GameFolder, ReVIctoryExeName);
        // The download goes to victory.exe.part, so a broken transfer never leaves a half-written
        // victory.exe in place.
        var part = target + ".part";
        _reviBusy = true;
        _reviNote = "Downloading victory.exe...";
        UpdateReVIctoryState();
        try
        {
            string tag;
            string url;
            if (releaseTag is null || downloadUrl is null)
            {
                (tag, url) = await GetLatestReVIctoryAsync();
            }
            else
            {
                tag = releaseTag;
                url = downloadUrl;
            }
            // Reading headers first lets the body be streamed to disk instead of buffered whole. A
            // non-success status throws into the catch below.
            using var resp = await NvidiaHttp.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
            resp.EnsureSuccessStatusCode();
            // Both streams are closed at the end of this block, so the .part file is complete and
            // no longer held open when it is moved.
            await using (var input = await resp.Content.ReadAsStreamAsync())
            await using (var output = new FileStream(part, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                await input.CopyToAsync(output);
            }
            // File.Move with two arguments does not overwrite, so an existing victory.exe is
            // deleted first.
            if (File.Exists(target))
            {
                File.Delete(target);
            }
            File.Move(part, target);
            // Folder and tag are saved only after the move succeeds, so the config never names a
            // release whose exe did not land.
            _config.ReVIctoryFolder = _config.GameFolder;
            _config.ReVIctoryTag = tag;
            _configService.Save(_config);
            _reviNote = null;
        }
        catch (Exception ex)
        {
            // Any failure, from the status check to a locked victory.exe, ends up here as the
            // visible note.
            _reviNote = "Install failed" + ": " + ex.Message;
        }
        finally
        {
            // A leftover .part is removed. An IOException here is swallowed so the cleanup cannot
            // hide the original error or skip resetting the busy flag.
            try
            {
                if (File.Exists(part))
                {
                    File.Delete(part);
                }
            }
            catch (IOException)
            {
            }
            _reviBusy = false;
            UpdateReVIctoryState();
        }
    }

    /// <summary>
    /// Compares the newest tag with the stored one and picks one of three notes: nothing installed
    /// yet, the same tag ignoring case, or a different one. For example, stored v1.0 against latest
    /// v1.1 shows "v1.0 -&gt; v1.1".
    /// </summary>
    private async void ReVIctoryCheck_Click(object sender, RoutedEventArgs e)
    {
        if (_reviBusy || _reviRunning)
        {
            return;
        }
        _reviBusy = true;
        _reviNote = "Checking for updates...";
        UpdateReVIctoryState();
        try
        {
            var (tag, _) = await GetLatestReVIctoryAsync();
            _reviNote = string.IsNullOrEmpty(_config.ReVIctoryTag)
                ? string.Format("Latest release: {0}. Click Install to download it.", tag)
                : string.Equals(tag, _config.ReVIctoryTag, StringComparison.OrdinalIgnoreCase)
                    ? string.Format("Up to date (release {0}).", tag)
                    : string.Format("A new release is available ({0} -> {1}). Click Install to update.", _config.ReVIctoryTag, tag);
        }
        catch (Exception ex)
        {
            _reviNote = "Could not check for updates:" + " " + ex.Message;
        }
        finally
        {
            _reviBusy = false;
            UpdateReVIctoryState();
        }
    }

    private void ReVIctoryReleases_Click(object sender, RoutedEventArgs e)
    {
        // Opens the releases page through the shell, so the default handler for web addresses
        // shows it.
        Process.Start(new ProcessStartInfo("https://code.example/revictory-dev/ReVIctory/releases") { UseShellExecute = true });
    }

    /// <summary>
    /// Runs victory.exe from its own folder, feeds its output to the log and waits for it to exit.
    /// </summary>
    private async void ReVIctoryPlay_Click(object sender, RoutedEventArgs e)
    {
        if (!ReVIctoryInstalled || _reviRunning || _reviBusy)
        {
            return;
        }
        var exe = ReVIctoryExe;
        // The source is stored in _reviCts so ReVIctoryStop_Click can cancel it. The local copy is
        // the one finally disposes, after the field is cleared.
        var cts = new CancellationTokenSource();
        _reviCts = cts;
        _reviRunning = true;
        _reviNote = null;
        UpdateReVIctoryState();
        DiscordRpcService.SetBuild("ReVIctory");
        try
        {
            // Echoes the command line. TrimEnd drops the space left after the empty argument
            // string.
            ReVIctoryLog(("> " + exe + " ").TrimEnd());
            // The last callback hands over a sender for the process input. It is kept in
            // _reviSend, which SendReVIctoryInput calls while the game runs.
            var code = await ProcessRunner.RunInteractiveAsync(exe, "", Path.GetDirectoryName(exe)!,
                ReVIctoryLog, send => _reviSend = send, cts.Token);
            _reviNote = string.Format("victory.exe exited with code {0}.", code);
            ReVIctoryLog(_reviNote);
        }
        catch (OperationCanceledException)
        {
            // Cancellation of the token lands here, so a stop is reported as Stopped rather than
            // as an error.
            _reviNote = "Stopped.";
            ReVIctoryLog(_reviNote);
        }
        catch (Exception ex)
        {
            _reviNote = "ERROR:" + " " + ex.Message;
            ReVIctoryLog(_reviNote);
        }
        finally
        {
            // The fields are cleared before the source is disposed, so Stop and Send find null
            // rather than a disposed source or a finished process.
            _reviSend = null;
            _reviCts = null;
            cts.Dispose();
            _reviRunning = false;
            UpdateReVIctoryState();
            DiscordRpcService.ClearBuild();
        }
    }

    private void ReVIctoryStop_Click(object sender, RoutedEventArgs e)
    {
        // With nothing running, _reviCts is null and the click does nothing.
        _reviCts?.Cancel();
    }

    /// <summary>
    /// This is a folder named revictory under local application data; in this code only
    /// ReVIctoryDeleteAll_Click removes it.
    /// </summary>
    private static string ReVIctoryLocalFolder =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "revictory");

    private void ReVIctoryGear_Click(object sender, RoutedEventArgs e)
    {
        ReVIctoryGearMenu.IsOpen = true;
    }

    /// <summary>
    /// Registers a victory.exe the user placed themselves. It hashes the file with SHA-256 and
    /// looks for a release whose download matches, falling back to the tag unknown.
    /// </summary>
    private async void ReVIctoryCheckManual_Click(object sender, RoutedEventArgs e)
    {
        ReVIctoryGearMenu.IsOpen = false;
        if (_reviBusy || _reviRunning)
        {
            LocBox.Show("Wait until victory.exe has finished.", "ReVIctory", icon: MessageBoxImage.Information);
            return;
        }
        var picker = new OpenFileDialog
        {
            Title = Localizer.T("Choose the victory.exe you added yourself"),
            Filter = "victory.exe|victory.exe",
            InitialDirectory = Directory.Exists(_config.ReVIctoryFolder) ? _config.ReVIctoryFolder : ""
        };
        if (!picker.ShowDialog(this).GetValueOrDefault())
        {
            return;
        }
        var picked = picker.FileName;
        // The dialog filter limits what is shown, but the chosen name is checked again before
        // anything is hashed or saved.
        if (!string.Equals(Path.GetFileName(picked), ReVIctoryExeName, StringComparison.OrdinalIgnoreCase))
        {
            LocBox.Show("The file must be victory.exe.", "ReVIctory", icon: MessageBoxImage.Warning);
            return;
        }
        _reviBusy = true;
        _reviNote = "Checking victory.exe against all releases...";
        UpdateReVIctoryState();
        string tag = "unknown";
        string? problem = null;
        try
        {
            await using var fs = File.OpenRead(picked);
            // The 32-byte digest becomes 64 lowercase hex characters, which is the form passed to
            // FindReVIctoryReleaseByHashAsync.
            var hash = Convert.ToHexString(await SHA256.HashDataAsync(fs)).ToLowerInvariant();
            tag = await FindReVIctoryReleaseByHashAsync(hash) ?? "unknown";
        }
        catch (Exception ex)
        {
            problem = ex.Message;
        }
        finally
        {
            // Busy is cleared here, but the redraw waits until the config is saved below, so the
            // view updates once with the new folder and tag.
            _reviBusy = false;
        }
        // A failed lookup still registers the file. The folder is kept and the tag becomes unknown
        // after the warning.
        if (problem is not null)
        {
            LocBox.Show("Could not check the release page:" + " " + problem, "ReVIctory", icon: MessageBoxImage.Warning);
            tag = "unknown";
        }
        _config.ReVIctoryFolder = Path.GetDirectoryName(picked)!;
        _config.ReVIctoryTag = tag;
        _configService.Save(_config);
        _reviNote = null;
        UpdateReVIctoryState();
    }

    /// <summary>
    /// Removes only the executable and any leftover .part and blanks the tag, while the stored
    /// folder stays as it was.
    /// </summary>
    private void ReVIctoryDeleteExe_Click(object sender, RoutedEventArgs e)
    {
        ReVIctoryGearMenu.IsOpen = false;
        if (_reviBusy || _reviRunning)
        {
            LocBox.Show("Stop the game before deleting victory.exe.", "ReVIctory", icon: MessageBoxImage.Information);
            return;
        }
        var exe = ReVIctoryExe;
        // An empty path and a missing file both lead to the same notice.
        if (exe == "" || !File.Exists(exe))
        {
            LocBox.Show("There is no victory.exe to delete yet. Install the runner first.", "ReVIctory", icon: MessageBoxImage.Information);
            return;
        }
        try
        {
            File.Delete(exe);
            if (File.Exists(exe + ".part"))
            {
                File.Delete(exe + ".part");
            }
            // The tag is blanked and saved only when the deletes succeed; an exception skips both.
            _config.ReVIctoryTag = "";
            _configService.Save(_config);
        }
        catch (Exception ex)
        {
            LocBox.Show("Could not delete victory.exe:" + " " + ex.Message, "Error", icon: MessageBoxImage.Error);
        }
        UpdateReVIctoryState();
    }

    /// <summary>
    /// Goes further than the exe delete: after a Yes/No confirmation, it also removes the revictory
    /// local folder and blanks both tag and folder in the config.
    /// </summary>
    private void ReVIctoryDeleteAll_Click(object sender, RoutedEventArgs e)
    {
        ReVIctoryGearMenu.IsOpen = false;
        if (_reviBusy || _reviRunning)
        {
            LocBox.Show("Stop the game before deleting ReVIctory.", "ReVIctory", icon: MessageBoxImage.Information);
            return;
        }
        var folder = ReVIctoryLocalFolder;
        var exe = ReVIctoryExe;
        // Stops only when both are absent. A known exe path or an existing local folder is enough
        // to go on.
        if (exe == "" && !Directory.Exists(folder))
        {
            LocBox.Show("There is nothing to delete yet. Install the runner first.", "ReVIctory", icon: MessageBoxImage.Information);
            return;
        }
        if (LocBox.Show("This deletes victory.exe and the whole folder " + folder + ", including its settings, cache and saves. Continue?", "ReVIctory", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
        {
            return;
        }
        try
        {
            // Each step checks exe for empty first, so with no exe path only the folder is
            // removed.
            if (exe != "" && File.Exists(exe))
            {
                File.Delete(exe);
            }
            if (exe != "" && File.Exists(exe + ".part"))
            {
                File.Delete(exe + ".part");
            }
            RunnerService.DeleteDirectorySafe(folder);
            _config.ReVIctoryTag = "";
            _config.ReVIctoryFolder = "";
            _configService.Save(_config);
        }
        catch (Exception ex)
        {
            LocBox.Show("Could not delete everything about ReVIctory:" + " " + ex.Message, "Error", icon: MessageBoxImage.Error);
        }
        UpdateReVIctoryState();
    }

    private void ReVIctoryInputBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter)
        {
            return;
        }
        // Marking Enter as handled stops the routed key event here after the line is sent.
        e.Handled = true;
        SendReVIctoryInput();
    }

    private void ReVIctorySend_Click(object sender, RoutedEventArgs e)
    {
        SendReVIctoryInput();
    }

    /// <summary>
    /// The box is cleared and the line echoed even when nothing runs, so the user sees what was
    /// typed and why nothing received it.
    /// </summary>
    private void SendReVIctoryInput()
    {
        var text = ReVIctoryInputBox.Text;
        ReVIctoryInputBox.Clear();
        ReVIctoryLog("> " + text);
        if (_reviSend is not null)
        {
            _reviSend(text);
        }
        else
        {
            ReVIctoryLog("(victory.exe is not running, so nothing received this.)");
        }
    }

    // VICTORY_HOME in the environment changes which folder is used.
    private static string VictoryHome()
    {
        // A blank or whitespace value counts as unset and falls back to darner under local
        // application data.
        var env = Environment.GetEnvironmentVariable("VICTORY_HOME");
        return string.IsNullOrWhiteSpace(env)
            ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "darner")
            : env;
    }

    // The folder of the Victory-based runners for this Windows account.
    private static string VictoryBasedHome() =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "victory");

    // Saves live in data/<title-id>/saves. The newest title with a saves folder is
    // the one that was used last; folders that hold files come before empty ones.
    private static string? FindSavesFolderIn(string data)
    {
        try
        {
            if (!Directory.Exists(data))
            {
                return null;
            }
            // HasFiles puts true before false, and write time decides only within each group. A
            // newer but empty saves folder therefore loses to an older one holding files.
            return Directory.EnumerateDirectories(data)
                .Select(d => Path.Combine(d, "saves"))
                .Where(Directory.Exists)
                .OrderByDescending(HasFiles)
                // Saves live in data/<title-id>/saves. The newest title with a saves folder is
                // the one that was used last.
                .ThenByDescending(Directory.GetLastWriteTimeUtc)
                .FirstOrDefault();
        }
        catch
        {
            // Any enumeration error, such as denied access, gives null, as if no saves folder
            // existed.
            return null;
        }
    }

    /// <summary>
    /// Files and subfolders both count; an unreadable folder counts as empty.
    /// </summary>
    private static bool HasFiles(string folder)
    {
        try
        {
            return Directory.EnumerateFileSystemEntries(folder).Any();
        }
        catch
        {
            return false;
        }
    }

    private static string? FindSavesFolder()
    {
        // VICTORY_DATA_DIR replaces the whole data folder. Otherwise it is data under VictoryHome,
        // which itself honours VICTORY_HOME.
        var env = Environment.GetEnvironmentVariable("VICTORY_DATA_DIR");
        var data = string.IsNullOrWhiteSpace(env) ? Path.Combine(VictoryHome(), "data") : env;
        return FindSavesFolderIn(data);
    }

    // Entries of a folder: path relative to it, "\" after folders.
    private static string FileListText(string root, out int count, bool filesOnly, bool topLevelOnly = false)
    {
        // Every entry is counted, but at most MaxListedFiles names are kept. Sorting runs after
        // collection, so which names are kept follows enumeration order, not alphabetical order.
        var names = new List<string>();
        count = 0;
        try
        {
            foreach (var entry in Directory.EnumerateFileSystemEntries(root, "*", topLevelOnly ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories))
            {
                // With filesOnly, folders are neither counted nor listed.
                if (filesOnly && Directory.Exists(entry))
                {
                    continue;
                }
                count++;
                if (names.Count < MaxListedFiles)
                {
                    names.Add(Path.GetRelativePath(root, entry) + (Directory.Exists(entry) ? "\\" : ""));
                }
            }
        }
        catch
        {
        }
        // After an enumeration error the walk simply stops, and the entries gathered so far are
        // still sorted and returned.
        names.Sort(StringComparer.OrdinalIgnoreCase);
        // If MaxListedFiles were 200 and 250 entries were counted, 200 names would appear followed
        // by "... and 50 more".
        if (count > names.Count)
        {
            names.Add($"... and {count - names.Count} more");
        }
        return string.Join(Environment.NewLine, names);
    }

    private static void OpenFolder(string path)
    {
        try
        {
            // The path is quoted so spaces in it stay one argument to explorer.exe.
            Process.Start(new ProcessStartInfo("explorer.exe", "\"" + path + "\"") { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            LocBox.Show("Could not open the folder:" + " " + ex.Message, "Open folder", icon: MessageBoxImage.Warning);
        }
    }

    private void RefreshSavePage()
    {
        // When SavePathBox is null nothing is touched, so this can be called before the page
        // controls exist.
        if (SavePathBox is null)
        {
            return;
        }
        _savesFolder = FindSavesFolder();
        SaveOpenButton.IsEnabled = _savesFolder is not null;
        if (_savesFolder is null)
        {
            // Shows the expected pattern with a <TITLE_ID> placeholder instead of a real path, and
            // Open stays disabled.
            SavePathBox.Text = Path.Combine(VictoryHome(), "data", "<TITLE_ID>", "saves");
            SaveInfoText.Text = "No save folder yet. Install the Darner runner and run the game once; the folder is created automatically.";
            SaveInfoText.Visibility = Visibility.Visible;
            return;
        }
        SavePathBox.Text = _savesFolder;
        SaveInfoText.Visibility = Visibility.Collapsed;
    }

    private void SaveRefresh_Click(object sender, RoutedEventArgs e)
    {
        RefreshSavePage();
    }

    private void SaveOpen_Click(object sender, RoutedEventArgs e)
    {
        if (_savesFolder is not null && Directory.Exists(_savesFolder))
        {
            OpenFolder(_savesFolder);
        }
    }

    // ---- Mods ---------------------------------------------------------------
    // The mods folder sits in the Victory home folder.
    private void RefreshModsPage()
    {
        if (ModsPathBox is null)
        {
            return;
        }
        // Also refreshes the WorldSmith panel, the Victory-based mods box and the Cnf mods boxes,
        // so one call updates every mods view.
        RefreshWorldSmithPanel();
        _modsFolder = Path.Combine(VictoryHome(), "mods");
        try
        {
            // The folder is created up front so Open has something to show. If creation fails, the
            // path is still shown and Open disabled; the Exists check below re-enables Open
            // whenever the folder is there anyway.
            Directory.CreateDirectory(_modsFolder);
        }
        catch (Exception)
        {
            ModsOpenButton.IsEnabled = false;
            ModsPathBox.Text = _modsFolder;
        }
        if (Directory.Exists(_modsFolder))
        {
            ModsOpenButton.IsEnabled = true;
            ModsPathBox.Text = _modsFolder;
        }
        RefreshVictoryModsPage();
        RefreshCnfModsBoxes();
    }

    private static string CnfCommunityModsPath => Path.Combine(CnfCommunityFolder, "mods");
    private static string CnfAmdModsPath => Path.Combine(CnfAmdFolder, "mods");

    private static void SetModsBox(TextBox? box, Button? open, string folder)
    {
        // Null controls are skipped, so each of the three calls below works no matter which
        // controls exist.
        if (box is null || open is null)
        {
            return;
        }
        box.Text = folder;
        try
        {
            // Open is enabled only if the folder exists or can be created.
            Directory.CreateDirectory(folder);
            open.IsEnabled = true;
        }
        catch (Exception)
        {
            open.IsEnabled = false;
        }
    }

    private void RefreshCnfModsBoxes()
    {
        SetModsBox(CnfModsPathBox, CnfModsOpenButton, CnfModsPath);
        SetModsBox(ModsCommunityPathBox, ModsCommunityOpenButton, CnfCommunityModsPath);
        SetModsBox(ModsAmdPathBox, ModsAmdOpenButton, CnfAmdModsPath);
    }

    private void CnfModsRefresh_Click(object sender, RoutedEventArgs e)
    {
        RefreshCnfModsBoxes();
    }

    private void CnfModsClear_Click(object sender, RoutedEventArgs e)
    {
        // No forget action is passed, so no WorldSmithInstalled entry changes when this folder is
        // cleared.
        ClearModsFolder(CnfModsPath, "Original CNF", null);
    }

    private void ModsCommunityOpen_Click(object sender, RoutedEventArgs e)
    {
        // The folder is created before opening so explorer.exe has a real path to show.
        Directory.CreateDirectory(CnfCommunityModsPath);
        OpenFolder(CnfCommunityModsPath);
    }

    private void ModsCommunityRefresh_Click(object sender, RoutedEventArgs e)
    {
        RefreshCnfModsBoxes();
    }

    private void ModsCommunityClear_Click(object sender, RoutedEventArgs e)
    {
        // Clearing also removes this runner's key from WorldSmithInstalled, so the config stops
        // recording WorldSmith for it.
        ClearModsFolder(CnfCommunityModsPath, "Larpcity (Community)", () => _config.WorldSmithInstalled.Remove(WorldSmithKeyCommunity));
    }

    private void ModsAmdOpen_Click(object sender, RoutedEventArgs e)
    {
        Directory.CreateDirectory(CnfAmdModsPath);
        OpenFolder(CnfAmdModsPath);
    }

    private void ModsAmdRefresh_Click(object sender, RoutedEventArgs e)
    {
        RefreshCnfModsBoxes();
    }

    private void ModsAmdClear_Click(object sender, RoutedEventArgs e)
    {
        ClearModsFolder(CnfAmdModsPath, AutoSaveAmd, () => _config.WorldSmithInstalled.Remove(WorldSmithKeyAmd));
    }

    private void ModsRefresh_Click(object sender, RoutedEventArgs e)
    {
        RefreshModsPage();
    }

    private void ModsClear_Click(object sender, RoutedEventArgs e)
    {
        ClearModsFolder(_modsFolder, "Darner", () => _config.WorldSmithInstalled.Remove("Darner"));
    }

    private void ModsVicClear_Click(object sender, RoutedEventArgs e)
    {
        ClearModsFolder(_vicModsFolder, "VIctory Based Runners", () => _config.WorldSmithInstalled.Remove("VIctory"));
    }

    /// <summary>
    /// Deletes the top-level entries one by one, carries on past failures, and reports all of them
    /// together at the end.
    /// </summary>
    private void ClearModsFolder(string? folder, string runner, Action? alsoForget)
    {
        if (folder is null || !Directory.Exists(folder))
        {
            return;
        }
        if (LocBox.Show("Delete everything in the mods folder of " + runner + "?\n\n" + folder, "Mods", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
        {
            return;
        }
        var errors = new List<string>();
        foreach (var entry in Directory.EnumerateFileSystemEntries(folder))
        {
            try
            {
                if (Directory.Exists(entry))
                {
                    Directory.Delete(entry, recursive: true);
                }
                else
                {
                    File.Delete(entry);
                }
            }
            catch (Exception ex)
            {
                errors.Add(Path.GetFileName(entry) + ": " + ex.Message);
            }
        }
        // The forget action and the save run even if some entries failed, so every confirmed clear
        // drops the WorldSmith record.
        alsoForget?.Invoke();
        _configService.Save(_config);
        // This rebuilds all mods boxes, not only the one that was cleared.
        RefreshModsPage();
        if (errors.Count > 0)
        {
            LocBox.Show("Some files could not be deleted:" + "\n" + string.Join("\n", errors), "Mods", icon: MessageBoxImage.Error);
        }
    }

    private void ModsOpen_Click(object sender, RoutedEventArgs e)
    {
        if (_modsFolder is not null && Directory.Exists(_modsFolder))
        {
            OpenFolder(_modsFolder);
        }
    }

    // The same pages for the Victory-based runners, under their own folder.
    private void RefreshVictorySavePage()
    {
        if (SaveVicPathBox is null)
        {
            return;
        }
        // Uses the same search as the Darner saves page but rooted in the Victory-based home. No
        // environment variable changes this folder.
        var data = Path.Combine(VictoryBasedHome(), "data");
        _vicSavesFolder = FindSavesFolderIn(data);
        SaveVicOpenButton.IsEnabled = _vicSavesFolder is not null;
        if (_vicSavesFolder is null)
        {
            SaveVicPathBox.Text = Path.Combine(data, "<TITLE_ID>", "saves");
            SaveVicInfoText.Text = "No save folder yet. Run a Victory-based runner once; the folder is created automatically.";
            SaveVicInfoText.Visibility = Visibility.Visible;
            return;
        }
        SaveVicPathBox.Text = _vicSavesFolder;
        SaveVicInfoText.Visibility = Visibility.Collapsed;
    }

    private void SaveVicRefresh_Click(object sender, RoutedEventArgs e)
    {
        RefreshVictorySavePage();
    }

    private void SaveVicOpen_Click(object sender, RoutedEventArgs e)
    {
        if (_vicSavesFolder is not null && Directory.Exists(_vicSavesFolder))
        {
            OpenFolder(_vicSavesFolder);
        }
    }

    private void RefreshVictoryModsPage()
    {
        if (ModsVicPathBox is null)
        {
            return;
        }
        _vicModsFolder = Path.Combine(VictoryBasedHome(), "mods");
        try
        {
            // Unlike RefreshModsPage, a failure here returns at once and leaves Open disabled.
            Directory.CreateDirectory(_vicModsFolder);
        }
        catch (Exception)
        {
            ModsVicOpenButton.IsEnabled = false;
            ModsVicPathBox.Text = _vicModsFolder;
            return;
        }
        ModsVicOpenButton.IsEnabled = true;
        ModsVicPathBox.Text = _vicModsFolder;
    }

    private void ModsVicRefresh_Click(object sender, RoutedEventArgs e)
    {
        RefreshVictoryModsPage();
    }

    private void ModsVicOpen_Click(object sender, RoutedEventArgs e)
    {
        if (_vicModsFolder is not null && Directory.Exists(_vicModsFolder))
        {
            OpenFolder(_vicModsFolder);
        }
    }

    private void ApplyCustomRunnerNames()
    {
        // Replaces the names of custom profiles with saved ones. Blank saved names are ignored, so
        // the profile keeps its current name.
        foreach (var profile in _profiles.Where(p => p.IsCustom))
        {
            if (_config.CustomRunnerNames.TryGetValue(profile.Id, out var custom) && !string.IsNullOrWhiteSpace(custom))
            {
                profile.Name = custom;
            }
        }
    }

    private void RenameRunner_Click(object sender, RoutedEventArgs e)
    {
        // Handling the click first stops the routed event here, even when the guard below returns.
        e.Handled = true;
        // The profile comes from the button's Tag, and non-custom profiles cannot be renamed.
        if (sender is not Button { Tag: RunnerProfile profile } || !profile.IsCustom)
        {
            return;
        }
        var name = AskText("Rename runner", "Name for this Custom Runner:", profile.Name);
        // A null answer leaves the name unchanged.
        if (name is null)
        {
            return;
        }
        name = name.Trim();
        if (name.Length == 0)
        {
            return;
        }
        // Names are trimmed and cut to 40 characters, so a 55-character name keeps its first 40.
        if (name.Length > 40)
        {
            name = name[..40];
        }
        profile.Name = name;
        // Stored under the profile Id, which ApplyCustomRunnerNames looks up to restore it.
        _config.CustomRunnerNames[profile.Id] = name;
        _configService.Save(_config);
        UpdateOneClickState();
    }
}
