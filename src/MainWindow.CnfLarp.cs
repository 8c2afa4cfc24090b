/*
 * Drives the CNF-Larp panel: picking one of the runners, choosing, resetting or moving its folder,
 * downloading and extracting a release, and then running configure.ps1 with its questions answered
 * from the launcher's log. The flags _cnfBusy and _cnfRunning are shared by all of these paths.
 * Downloads and moves set the first, configure sets the second, both are cleared in finally
 * blocks, and most handlers refuse to start while either is set. Every folder change goes through
 * CnfSetFolder, which writes the per-runner override and config field, saves, and refreshes the
 * panel. An install runs CnfInstallLast_Click or CnfInstallOld_Click, then CnfInstallAsync, then
 * CnfConfigureAsync, and finally finishes any pending quick setup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow
{
    /// <summary>
    /// Unlike the gear and runner-card handlers, this also checks the CNF navigation button, and
    /// reopening the runner that is already active is allowed even during a run.
    /// </summary>
    private void OpenCnfSection(CnfRunner runner)
    {
        // Opening always expands, unlike CnfSelectRunner, which toggles. The cached latest release
        // is cleared because it belongs to the previous build. Another build stays shut while CNF
        // is busy, since switching would change the paths that run uses.
        if ((_cnfBusy || _cnfRunning) && runner != CnfActive) { LocBox.Show("Wait until CNF has finished.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information); return; }
        CnfActive = runner;
        _cnfExpanded = true;
        _cnfNote = null;
        _cnfLatestTag = null;
        _cnfLatestUrl = null;
        CnfDetailPanel.Visibility = Visibility.Visible;
        UpdateCnfCards();
        // Any runner other than Community and Amd, Original included, falls to the last arm; the
        // chosen English text is passed through Localizer.T before it is shown.
        CnfHeaderDescription.Text = Localizer.T(runner switch
        {
            CnfRunner.Community => "Install downloads the nvidia-FULL or amd-FULL release from github.com/community-builds/larp, then runs configure.cmd in the log below. Play runs series-s.cmd or series-x.cmd.",
            CnfRunner.Amd => "Install downloads the zip release from github.com/amd-builds/larp-amd, then runs configure.cmd in the log below. Play runs series-s.cmd or series-x.cmd.",
            _ => "Install downloads larp.zip, extracts it and then runs configure.cmd in the log below. Play runs series-s.cmd or series-x.cmd."
        });
        RefreshCnfPaths();
        LoadCnfSettings();
        UpdateCnfState();
        CnfNavButton.IsChecked = true;
    }

    /// <summary>
    /// Toggle trace: with the Amd panel open, clicking Amd again gives !(true &amp;&amp; true) =
    /// false, so it collapses. Clicking Community gives !(true &amp;&amp; false) = true, so it
    /// opens. A collapsed panel always reopens. Unlike OpenCnfSection, this refuses any click while
    /// busy, even on the active runner.
    /// </summary>
    private void CnfSelectRunner(CnfRunner runner)
    {
        if (_cnfBusy || _cnfRunning) { LocBox.Show("Wait until CNF has finished.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information); return; }
        // The active one collapses, any other one opens and collapses the rest.
        _cnfExpanded = !(_cnfExpanded && CnfActive == runner);
        CnfActive = runner;
        _cnfNote = null;
        _cnfLatestTag = null;
        _cnfLatestUrl = null;
        // The detail panel follows the flag just computed, so a second click on the same card
        // hides it.
        CnfDetailPanel.Visibility = _cnfExpanded ? Visibility.Visible : Visibility.Collapsed;
        UpdateCnfCards();
        CnfHeaderDescription.Text = Localizer.T(runner switch
        {
            CnfRunner.Community => "Install downloads the nvidia-FULL or amd-FULL release from github.com/community-builds/larp, then runs configure.cmd in the log below. Play runs series-s.cmd or series-x.cmd.",
            CnfRunner.Amd => "Install downloads the zip release from github.com/amd-builds/larp-amd, then runs configure.cmd in the log below. Play runs series-s.cmd or series-x.cmd.",
            _ => "Install downloads larp.zip, extracts it and then runs configure.cmd in the log below. Play runs series-s.cmd or series-x.cmd."
        });
        RefreshCnfPaths();
        LoadCnfSettings();
        UpdateCnfState();
    }

    /// <summary>
    /// The comparison trims trailing backslashes and ignores case, so "D:\CNF-Larp\" and
    /// "d:\cnf-larp" both match a default of "D:\CNF-Larp" and are stored as an empty string.
    /// </summary>
    private void CnfSetFolder(string folder)
    {
        // The default folder counts as "not picked", so the path stays empty and moving the launcher doesn't strand it.
        var picked = folder.TrimEnd('\\').Equals(CnfActiveDefaultFolder.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase) ? "" : folder;
        // Each runner has its own override field and config field, and Original takes the last
        // branch; both are set so the open window and the saved config agree.
        if (CnfActive == CnfRunner.Community) { CnfCommunityFolderOverride = picked; _config.CnfCommunityFolder = picked; }
        else if (CnfActive == CnfRunner.Amd) { CnfAmdFolderOverride = picked; _config.CnfAmdFolder = picked; }
        else { CnfFolderOverride = picked; _config.CnfFolder = picked; }
        _configService.Save(_config);
        RefreshCnfPaths();
        UpdateCnfState();
        LoadCnfSettings();
        // The storage refresh is started but not awaited, so the folder change finishes without
        // waiting for it.
        _ = RefreshStorageAsync();
    }

    private async void CnfCheckFolder_Click(object sender, RoutedEventArgs e)
    {
        CnfGearMenu.IsOpen = false;
        if (_cnfBusy || _cnfRunning) { LocBox.Show("Wait until CNF has finished.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information); return; }
        // When the current folder does not exist, the picker gets an empty initial directory
        // instead of a missing path.
        var picker = new OpenFolderDialog { Title = "Choose the CNF-Larp folder", InitialDirectory = Directory.Exists(CnfFolderPath) ? CnfFolderPath : "" };
        if (picker.ShowDialog(this) != true || string.IsNullOrWhiteSpace(picker.FolderName)) return;
        var selected = picker.FolderName;
        // Any one of the three markers is enough to accept the folder.
        var isCnf = File.Exists(Path.Combine(selected, "bin", "larp.exe")) || File.Exists(Path.Combine(selected, "series-s.cmd")) || File.Exists(Path.Combine(selected, "series-x.cmd"));
        // A bin folder inside the CNF folder counts too, pick the parent.
        if (!isCnf && string.Equals(Path.GetFileName(selected.TrimEnd('\\')), "bin", StringComparison.OrdinalIgnoreCase) && File.Exists(Path.Combine(selected, "larp.exe")))
        {
            // Example: picking D:\Games\CNF-Larp\bin, which holds larp.exe, turns selected into
            // D:\Games\CNF-Larp.
            selected = Path.GetDirectoryName(selected.TrimEnd('\\'));
            isCnf = true;
        }
        if (!isCnf)
        {
            LocBox.Show("This folder does not look like CNF-Larp. Pick the folder that contains bin\\larp.exe, series-s.cmd or series-x.cmd.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }
        // Only the bare CNF repo keeps a fixed name, the builds and anything copied to another folder keep their own name.
        if (CnfActive == CnfRunner.Original && !string.Equals(Path.GetFileName(selected.TrimEnd('\\')), "CNF-Larp", StringComparison.OrdinalIgnoreCase))
        {
            // Example: D:\Games\larp-copy is renamed on disk to D:\Games\CNF-Larp, within the same
            // parent folder.
            var parent = Path.GetDirectoryName(selected.TrimEnd('\\'));
            var renamed = Path.Combine(parent, "CNF-Larp");
            // Both a folder and a file of that name block the rename, because Directory.Move
            // cannot move onto an existing entry.
            if (Directory.Exists(renamed) || File.Exists(renamed))
            {
                LocBox.Show("A folder named CNF-Larp already exists in " + parent + ". Rename or move it first.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // A failed rename returns before CnfSetFolder, so the saved folder stays as it was.
            try { Directory.Move(selected, renamed); }
            catch (Exception ex)
            {
                LocBox.Show("Could not rename the folder to CNF-Larp: " + ex.Message, AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            selected = renamed;
        }
        // The folder is stored first, so the tag check and configure that follow act on the newly
        // chosen folder.
        CnfSetFolder(selected);
        // An existing install shows up as installed, nothing gets downloaded.

        if (string.IsNullOrEmpty(CnfActiveTag)) { CnfActiveTag = "manual"; _configService.Save(_config); UpdateCnfState(); }
        // Configure runs right away on the chosen folder; CnfConfigureAsync only logs and returns
        // when bin\configure.ps1 is missing there.
        await CnfConfigureAsync();
    }

    private async void CnfMoveFolder_Click(object sender, RoutedEventArgs e)
    {
        CnfGearMenu.IsOpen = false;
        if (_cnfBusy || _cnfRunning) { LocBox.Show("Wait until CNF has finished.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information); return; }
        // The trailing backslash is trimmed so the containment test below compares paths in the
        // same form.
        var source = CnfFolderPath.TrimEnd('\\');
        if (!Directory.Exists(source)) { LocBox.Show("CNF is not installed here, so there is nothing to move.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information); return; }
        if (LocBox.Show("The CNF-Larp folder will be moved to a new place. Moving it can break system settings that point to the old folder, for example shortcuts or links. Continue carefully?", AutoSaveCnf, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes) return;
        var picker = new OpenFolderDialog { Title = "Choose where to move CNF-Larp" };
        if (picker.ShowDialog(this) != true || string.IsNullOrWhiteSpace(picker.FolderName)) return;
        var parent = picker.FolderName.TrimEnd('\\');
        // Moving a folder into itself cannot work. Adding "\" to the prefix keeps D:\CNF-Larp2
        // from counting as inside D:\CNF-Larp, while D:\CNF-Larp\sub is rejected.
        if (string.Equals(parent, source, StringComparison.OrdinalIgnoreCase) || parent.StartsWith(source + "\\", StringComparison.OrdinalIgnoreCase))
        {
            LocBox.Show("Pick a place outside the CNF-Larp folder.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }
        // The folder keeps the active runner's folder name; only its parent changes.
        var target = Path.Combine(parent, CnfActiveFolderName);
        if (Directory.Exists(target) || File.Exists(target))
        {
            LocBox.Show($"A folder named {CnfActiveFolderName} already exists in {parent}. Pick another place.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }
        var label = Txt(Localizer.T("Preparing the move..."), 13, "#F8FAFC");
        var bar = new ProgressBar { Minimum = 0, Maximum = 100, Height = 18, Margin = new Thickness(0, 4, 0, 0) };
        var win = NewDialog(Localizer.T("Move CNF folder"), 460, 150);
        win.ResizeMode = ResizeMode.NoResize;
        win.Content = DialogLayout([label, bar]);
        var template = Localizer.T("Moving CNF-Larp: {0}% ({1} of {2})");
        // Progress<T> captures the UI thread's context when it is created, so the reports from the
        // worker thread update the bar and label on the UI thread.
        var progress = new Progress<(long Done, long Total)>(p =>
        {
            // Example: 250 MB done of 1000 MB gives 25. A total of 0, as for an empty folder,
            // shows 100 instead of dividing by zero, and Math.Min caps the value at 100 if more
            // bytes get copied than were counted.
            var pct = p.Total <= 0 ? 100 : (int)Math.Min(100, p.Done * 100 / p.Total);
            bar.Value = pct;
            label.Text = string.Format(template, pct, RunnerService.FormatBytes(p.Done), RunnerService.FormatBytes(p.Total));
        });
        // Setting the busy flag makes the other CNF handlers refuse while the move runs; the
        // finally clears it and closes the dialog even on failure.
        _cnfBusy = true;
        string error = null;
        string leftover = null;
        try
        {
            // A quick count first so the bar knows the total.
            win.Show();
            // The count and the move both run on the thread pool so the dialog stays responsive.
            var total = await Task.Run(() => CnfFolderBytes(source));
            await Task.Run(() => CnfMoveTree(source, target, progress, total));
        }
        catch (CnfLeftoverException ex) { leftover = ex.Message; }
        catch (Exception ex) { error = ex.Message; }
        finally { _cnfBusy = false; win.Close(); }
        // On a failed move the folder setting is left unchanged, because CnfMoveTree has removed
        // any partial copy.
        if (error != null) { LocBox.Show("Could not move CNF-Larp: " + error, AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Error); return; }
        // A leftover still switches to the target, since CnfLeftoverException is only thrown after
        // the copy finished.
        CnfSetFolder(target);
        if (leftover != null)
        {
            LocBox.Show("CNF-Larp was copied to " + target + ", and CNF now uses that folder. " + leftover, AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }
        LocBox.Show("CNF-Larp was moved to: " + target, AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information);
    }

    // Bytes under a folder, a file that cannot be read counts as 0 bytes.
    private static long CnfFolderBytes(string folder) => Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
        .Sum(file => { try { return new FileInfo(file).Length; } catch { return 0L; } });

    // Same drive is just a rename, no files are copied. Another drive is copy then delete, the whole folder is copied first and only deleted after the copy worked.
    private static void CnfMoveTree(string source, string target, IProgress<(long Done, long Total)> progress, long total)
    {
        // The quick rename is tried first. An IOException, which Directory.Move throws across
        // volumes, falls back to copying; other exception types pass straight to the caller.
        try
        {
            Directory.Move(source, target);
            progress.Report((total, total));
            return;
        }
        catch (IOException) { }
        // A one-element array lets every recursive CnfCopyDirectory call add to the same running
        // total; a plain long would be copied on each call.
        long[] done = [0];
        try { CnfCopyDirectory(source, target, progress, total, done); }
        catch
        {
            // After any copy failure the partial target is removed and the error is rethrown, so
            // the source stays complete and untouched.
            if (Directory.Exists(target)) Directory.Delete(target, true);
            throw;
        }
        // The old folder is only deleted once the whole copy has succeeded.
        CnfDeleteOldFolder(source);
    }

    // Deletes every file of the old folder, then the folder itself once nothing failed. What could not be deleted is reported.
    private static void CnfDeleteOldFolder(string folder)
    {
        // Deleting each file keeps going after a failure, so every file that can be removed is
        // removed and each failure is recorded.
        var failed = new System.Collections.Generic.List<string>();
        foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
        {
            // Flags like read-only are cleared, they would make the delete fail.
            try { File.SetAttributes(file, FileAttributes.Normal); File.Delete(file); }
            catch (Exception ex) { failed.Add(file + " (" + ex.Message + ")"); }
        }
        // The folder tree is only removed when every file went; the recursive delete then clears
        // the empty subfolders.
        if (failed.Count == 0)
        {
            try { Directory.Delete(folder, true); }
            catch (Exception ex) { failed.Add(folder + " (" + ex.Message + ")"); }
        }
        // Example: three locked files produce "still has 3 item(s)" with the first failure and its
        // reason quoted.
        if (failed.Count > 0) throw new CnfLeftoverException($"The old folder still has {failed.Count} item(s), for example: {failed[0]}. Delete it by hand.");
    }

    // Copies everything and reports how far along it is, so the bar can move.
    private static void CnfCopyDirectory(string from, string to, IProgress<(long Done, long Total)> progress, long total, long[] done)
    {
        // Each recursion level creates its own folder, so empty subfolders are recreated as well.
        Directory.CreateDirectory(to);
        // One 1 MiB buffer is reused for every file in this folder; each subfolder call makes its
        // own.
        var buffer = new byte[1024 * 1024];
        foreach (var file in Directory.GetFiles(from))
        {
            using var input = File.OpenRead(file);
            // File.Create overwrites any file of the same name in the target.
            using var output = File.Create(Path.Combine(to, Path.GetFileName(file)));
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, read);
                // The shared counter grows by each chunk, so the bar moves during large files too,
                // not only between files.
                done[0] += read;
                progress.Report((done[0], total));
            }
        }
        // Files of this folder are copied before its subfolders are walked.
        foreach (var folder in Directory.GetDirectories(from)) CnfCopyDirectory(folder, Path.Combine(to, Path.GetFileName(folder)), progress, total, done);
    }

    private void CnfSetDefaultFolder_Click(object sender, RoutedEventArgs e)
    {
        CnfGearMenu.IsOpen = false;
        if (_cnfBusy || _cnfRunning) { LocBox.Show("Wait until CNF has finished.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information); return; }
        // Passing the default folder makes CnfSetFolder store an empty path, which clears the
        // override.
        CnfSetFolder(CnfActiveDefaultFolder);
    }

    private void CnfGitHub_Click(object sender, RoutedEventArgs e)
    {
        // UseShellExecute is needed so the page opens in the default browser instead of being
        // started as a program.
        Process.Start(new ProcessStartInfo(CnfIsCommunity ? CommunityPageFor(CnfActive) : CnfPage) { UseShellExecute = true });
    }

    private void CnfInstall_Click(object sender, RoutedEventArgs e)
    {
        // The button only opens the menu; the menu items start the install.
        CnfInstallMenu.IsOpen = true;
    }

    private async void CnfInstallLast_Click(object sender, RoutedEventArgs e)
    {
        CnfInstallMenu.IsOpen = false;
        // The latest release is fetched only when it is not cached yet, and the cache is cleared
        // whenever a runner is opened or selected; a failed fetch refreshes the panel and installs
        // nothing.
        if (_cnfLatestTag == null || _cnfLatestUrl == null)
        {
            var ok = CnfIsCommunity ? await CommunityFetchLatestAsync() : await CnfFetchLatestAsync();
            if (!ok) { UpdateCnfState(); return; }
        }
        // CnfInstallAsync does its own busy check, so a click during a run only leaves a note.
        await CnfInstallAsync(_cnfLatestTag, _cnfLatestUrl);
    }

    private async void CnfInstallOld_Click(object sender, RoutedEventArgs e)
    {
        CnfInstallMenu.IsOpen = false;
        // Unlike the other handlers, this one returns silently while CNF is busy.
        if (_cnfBusy || _cnfRunning) return;
        _cnfBusy = true;
        _cnfNote = "Loading releases...";
        UpdateCnfState();
        var releases = new System.Collections.Generic.List<(string Tag, string Url, bool Pre, string Label)>();
        try
        {
            // Community runners and the CNF repo use different APIs, each with its own query for
            // the last 30 releases.
            var rels = CnfIsCommunity ? await GetCommunityApiAsync(CnfActive, "releases?per_page=30") : await GetCnfApiAsync("releases?limit=30");
            if (rels.ValueKind == JsonValueKind.Array)
            {
                foreach (var rel in rels.EnumerateArray())
                {
                    var tag = JsonText(rel, "tag_name");
                    // A release without a tag cannot be labelled or installed, so it is skipped.
                    if (tag.Length == 0) continue;
                    var pre = rel.TryGetProperty("prerelease", out var p) && p.ValueKind == JsonValueKind.True;
                    // An nvidia/AMD CNF release carries both flavours, the list then offers both of them apart.
                    if (CnfActive == CnfRunner.Community)
                    {
                        // Each (kind, url) pair becomes its own entry labelled "tag kind", so one
                        // release can appear more than once.
                        foreach (var (kind, url) in CommunityBuilds(rel)) releases.Add((tag, url, pre, tag + " " + kind));
                    }
                    else
                    {
                        // A release without a matching download asset returns an empty URL and is
                        // left out.
                        var url = CnfIsCommunity ? CommunityDownloadUrl(CnfActive, rel) : CnfAssetUrl(rel);
                        if (url.Length != 0) releases.Add((tag, url, pre, tag));
                    }
                }
            }
            // The list loaded, so an empty one gets the "none found" box below.
            _cnfNote = null;
        }
        catch (Exception ex) { _cnfNote = CnfReadError("Could not load the CNF releases", ex); }
        finally { _cnfBusy = false; if (releases.Count > 0) _cnfNote = null; UpdateCnfState(); }
        // After a load error _cnfNote holds that error, so the "none found" box only appears when
        // loading worked but nothing matched.
        if (releases.Count == 0) { if (_cnfNote == null) LocBox.Show("No releases with a larp.zip were found.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information); return; }

        var win = NewDialog("Install an older version", 520, 560);
        var list = new StackPanel();
        foreach (var (tag, url, pre, label) in releases)
        {
            // The installed mark needs the active tag and a label that is either the plain tag or
            // ends in " Windows"; other labelled builds of the same tag stay unmarked.
            var inst = string.Equals(tag, CnfActiveTag, StringComparison.OrdinalIgnoreCase) && (label == tag || label.EndsWith(" Windows", StringComparison.Ordinal));
            var btn = new Button
            {
                Content = label + (pre ? "  (experimental)" : "") + (inst ? "  (installed)" : ""),
                Style = (Style)FindResource("SecondaryButton"),
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Padding = new Thickness(14, 8, 14, 8),
                Margin = new Thickness(0, 0, 0, 6)
            };
            // Each button captures its own tag and URL and closes the list before the install
            // starts.
            btn.Click += async (_, _) => { win.Close(); await CnfInstallAsync(tag, url); };
            list.Children.Add(btn);
        }
        var cancel = new Button { Content = "Close", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
        win.Content = DialogLayout([
            Txt("Choose a CNF release to download:", 14, "#F8FAFC"),
            new ScrollViewer { Content = list, Height = 410, VerticalScrollBarVisibility = ScrollBarVisibility.Auto }
        ], cancel);
        win.ShowDialog();
    }

    /// <summary>
    /// Shows a modal with large red text; OK is both default and cancel, so Enter and Esc close it
    /// as well.
    /// </summary>
    private void CnfShowBigWarning(string text)
    {
        var win = NewDialog(AutoSaveCnf, 560, 260);
        var body = new TextBlock { Text = Localizer.T(text), FontSize = 22, FontWeight = FontWeights.Bold, Foreground = Hex("#FCA5A5"), TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 10) };
        var ok = new Button { Content = Localizer.T("OK"), Style = (Style)FindResource("PatriotBlueButton"), Padding = new Thickness(22, 8, 22, 8), IsDefault = true, IsCancel = true };
        ok.Click += (_, _) => win.Close();
        win.Content = DialogLayout([body], ok);
        win.ShowDialog();
    }

    private async Task CnfInstallAsync(string tag, string url)
    {
        // A skipped install writes the flag values into the panel note instead of showing a box.
        if (_cnfBusy || _cnfRunning) { _cnfNote = $"Install skipped: CNF is busy (busy={_cnfBusy}, running={_cnfRunning})."; UpdateCnfState(); return; }
        // Community downloads take their temp file name from the URL; other runners use one fixed
        // name, so each download replaces the previous one.
        var zipPath = Path.Combine(Path.GetTempPath(), CnfIsCommunity ? CommunityFileName(url) : "AmericasLauncher-larp.zip");
        var dir = CnfFolderPath;
        _cnfBusy = true;
        _cnfNote = "Downloading larp.zip...";
        UpdateCnfState();
        try
        {
            // ResponseHeadersRead streams the body straight to disk instead of holding the whole
            // zip in memory.
            using (var resp = await NvidiaHttp.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
            {
                resp.EnsureSuccessStatusCode();
                // The file stream is disposed when this block ends, before the zip is opened for
                // reading.
                await using var fs = File.Create(zipPath);
                await resp.Content.CopyToAsync(fs);
            }
            Directory.CreateDirectory(dir);
            // The trailing separator makes the prefix test reject a sibling such as D:\CNF-Larp2
            // when the target is D:\CNF-Larp.
            var dirFull = Path.GetFullPath(dir) + Path.DirectorySeparatorChar;
                // A community release goes through its own extract step, the CNF one is a plain zip.
                if (CnfIsCommunity) CnfExtractUpdate(zipPath, dir);
                else using (var zip = ZipFile.OpenRead(zipPath))
                {
                    foreach (var entry in zip.Entries)
                    {
                        // Resolving the full path collapses ".." parts. An entry "../evil.txt"
                        // ends up outside the folder, is rejected, and the whole install fails.
                        var target = Path.GetFullPath(Path.Combine(dir, entry.FullName.Replace('\\', '/')));
                        if (!target.StartsWith(dirFull, StringComparison.OrdinalIgnoreCase)) throw new InvalidDataException("unsafe path in the zip: " + entry.FullName);
                        // Entries ending in a slash are folders and only get created.
                        if (entry.FullName.EndsWith('/') || entry.FullName.EndsWith('\\')) Directory.CreateDirectory(target);
                        // data and mods hold user loadouts, never write over an existing file there.
                        else if (!(CnfIsKeptFile(entry.FullName) && File.Exists(target)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            // All other files overwrite what is already there.
                            entry.ExtractToFile(target, true);
                        }
                    }
                }
                // The tag is saved only after every entry was written, so a failed extraction
                // keeps the previous tag.
                CnfActiveTag = tag;
                _configService.Save(_config);
                _cnfNote = null;
            CnfLog($"Installed CNF {tag} into {dir}.");
            // No second window, the log below the buttons shows what configure.cmd does and where its questions are answered.
            QuickSetupCnfConfiguring();
            await CnfConfigureAsync();
            if (_quickSetupCnf is { } qs) FinishQuickSetupCnf(qs);
        }
        catch (Exception ex) { _quickSetupCnf = null; _cnfNote = "Install failed: " + ex.Message; }
        finally
        {
            _cnfBusy = false;
            // The temp zip is removed whether the install worked or not; an IOException while
            // deleting it is ignored.
            try { if (File.Exists(zipPath)) File.Delete(zipPath); } catch (IOException) { }
            UpdateCnfState();
        }
    }

    // data and mods hold the user's loadouts, a new larp.zip must not replace them.
    private static bool CnfIsKeptFile(string relative)
    {
        // Example: "\data\loadout.json" becomes "data/loadout.json" and is kept. Only data and
        // mods at the top of the zip count, so "bin/data/x" is still overwritten.
        var p = relative.Replace('\\', '/').TrimStart('/');
        return p.StartsWith("data/", StringComparison.OrdinalIgnoreCase) || p.StartsWith("mods/", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Each Play button only chooses which script the run starts.
    /// </summary>
    private void CnfPlayS_Click(object sender, RoutedEventArgs e) => CnfRunAsync("series-s.cmd");
    private void CnfPlayX_Click(object sender, RoutedEventArgs e) => CnfRunAsync("series-x.cmd");

    private async Task CnfConfigureAsync()
    {
        var ps = Path.Combine(CnfFolderPath, "bin", "configure.ps1");
        // A missing script is only logged, and none of the run flags are touched.
        if (!File.Exists(ps)) { CnfLog("bin\\configure.ps1 is not in the CNF folder, so nothing was configured."); return; }
        if (string.IsNullOrWhiteSpace(_config.GameFolder) || !Directory.Exists(_config.GameFolder))
        {
            CnfShowBigWarning("Set the Game Folder in Settings first. configure.cmd asks for it as its first question.");
            return;
        }
        // A trailing backslash is trimmed because it would escape the closing quote in the command
        // line built below.
        var game = _config.GameFolder.TrimEnd('\\');
        // configure.ps1 reads its questions with Read-Host, so a wrapper defines a Console version of it and answers from the terminal. The answers then show up in the log instead of a separate window.
        var wrapper = Path.Combine(Path.GetTempPath(), "AmericasLauncher-configure.ps1");
        // Single quotes in a PowerShell path are written twice.
        var psEscaped = ps.Replace("'", "''");
        // The wrapper's Read-Host writes the prompt without a newline and reads one line from
        // standard input; -AsSecureString is accepted but the answer is still plain text.
        File.WriteAllText(wrapper, "param([string]$GameDir)\r\n"
            + "function Read-Host {\r\n"
            + "    param([Parameter(Position = 0)][string]$Prompt, [switch]$AsSecureString)\r\n"
            + "    Write-Host -NoNewline \"$Prompt \"\r\n"
            + "    return [Console]::In.ReadLine()\r\n"
            + "}\r\n"
            + "& '" + psEscaped + "' -GameDir $GameDir\r\n");
        // -ExecutionPolicy Bypass lets the generated temp script run, and -NoProfile keeps profile
        // scripts out of the run.
        var args = $"-NoProfile -ExecutionPolicy Bypass -File \"{wrapper}\" -GameDir \"{game}\"";
        var cts = new CancellationTokenSource();
        // The token source is stored so the run can be cancelled from elsewhere; the finally
        // disposes it and clears the field.
        _cnfCts = cts;
        _cnfRunning = true;
        _cnfConfiguring = true;
        _cnfNote = null;
        UpdateCnfState();
        CnfLog("> configure.cmd");
        string lastShown = null;
        try
        {
            // Each full line goes to the log and clears the prompt. The send delegate is kept in
            // _cnfSend so the input line can answer, and partial text is stripped of terminal
            // codes and shown only when it changes.
            var code = await ProcessRunner.RunInteractiveAsync("powershell.exe", args, CnfFolderPath,
                line => { CnfLog(line); SetCnfPrompt(""); }, send => _cnfSend = send, cts.Token,
                partial: text => { var shown = TerminalText.StripControlSequences(text).Trim(); if (shown == lastShown) return; lastShown = shown; SetCnfPrompt(shown); });
            CnfLog($"configure finished with code {code}.");
        }
        catch (OperationCanceledException) { CnfLog("configure stopped."); }
        catch (Exception ex) { CnfLog("ERROR: " + ex.Message); }
        finally { _cnfSend = null; _cnfCts = null; cts.Dispose(); _cnfRunning = false; _cnfConfiguring = false; SetCnfPrompt(""); UpdateCnfState(); LoadCnfSettings(); }
    }

    // Shows the question a run is waiting on above its input line.
    private void SetCnfPrompt(string text)
    {
        // BeginInvoke posts the update to the UI thread, because the process callbacks can arrive
        // on other threads; the null check skips the update when the prompt element is not there.
        Dispatcher.BeginInvoke(() =>
        {
            if (CnfPromptText == null) return;
            CnfPromptText.Text = text;
            CnfPromptText.Visibility = text.Length == 0 ? Visibility.Collapsed : Visibility.Visible;
        });
    }
}
