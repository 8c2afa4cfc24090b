/*
 * Manages the darner.exe runner from a window tab. It looks up releases through a release server's
 * JSON API, downloads a chosen build into the game folder, recognises a copy the user placed by
 * hand from its SHA-256 hash, runs it with output shown in a log, and loads the settings file it
 * writes. Handlers refuse to start while _nvidiaBusy or _nvidiaRunning is set, long operations
 * hold one of those flags for their duration, and each ends with UpdateNvidiaState so the controls
 * follow the flags. The folder and release tag persist in _config, which is saved after every
 * change. Settings loads are guarded by _nvDirty and _nvLoading, and a two-second timer reloads
 * when the file's path-and-timestamp stamp changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow
{
    /// <summary>
    /// Fetches one API path under NvidiaRepo and returns the parsed JSON root; a non-success status
    /// throws from EnsureSuccessStatusCode, so callers see HTTP errors as exceptions.
    /// </summary>
    private static async Task<JsonElement> GetNvidiaApiAsync(string path)
    {
        using var resp = await NvidiaHttp.GetAsync($"https://git.example/api/v1/repos/{NvidiaRepo}/{path}");
        resp.EnsureSuccessStatusCode();
        using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
        // Clone is needed because the JsonDocument is disposed when the method returns, and an
        // element taken straight from it would no longer be valid.
        return doc.RootElement.Clone();
    }

    /// <summary>The darner.exe download URL of a release's assets.</summary>
    private static string DarnerAssetUrl(JsonElement release)
    {
        // A release without an assets array yields an empty string, which every caller treats as
        // no download available.
        if (!release.TryGetProperty("assets", out var assets) || assets.ValueKind != JsonValueKind.Array) return "";
        var best = "";
        foreach (var asset in assets.EnumerateArray())
        {
            var name = JsonText(asset, "name");
            var url = JsonText(asset, "browser_download_url");
            // An exact darner.exe name wins at once; otherwise the first asset named like
            // darner*.exe is kept as a fallback. For example, assets [darner-win.exe, darner.exe]
            // return darner.exe's URL, while [darner-win.exe, darner-x.exe] return
            // darner-win.exe's.
            if (string.Equals(name, "darner.exe", StringComparison.OrdinalIgnoreCase)) return url;
            if (best.Length == 0
                && name.StartsWith("darner", StringComparison.OrdinalIgnoreCase)
                && name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                best = url;
        }
        return best;
    }

    /// <summary>The newest release that has a darner.exe asset: (tag, download URL).</summary>
    private static async Task<(string Tag, string Url)> GetLatestNvidiaAsync()
    {
        // releases/latest returns a single release object, unlike the array that
        // GetNvidiaLinksAsync reads.
        var rel = await GetNvidiaApiAsync("releases/latest");
        var tag = JsonText(rel, "tag_name");
        var url = DarnerAssetUrl(rel);
        // Both a tag and an asset URL are required, so the install path never continues with an
        // empty URL or records an empty tag for the latest build.
        if (tag.Length == 0 || url.Length == 0) throw new InvalidOperationException("the latest release has no darner.exe.");
        return (tag, url);
    }

    /// <summary>Darner releases for the pick list: the bundled builds first, then up to 50 releases from the server.</summary>
    private static async Task<(List<(string Tag, string Url)> Builds, string Warning)> GetNvidiaLinksAsync()
    {
        // Starting from a copy of NvidiaBundledVersions keeps the bundled entries first, and the
        // seen set drops server releases that repeat one of their tags, compared
        // case-insensitively.
        var builds = new List<(string Tag, string Url)>(NvidiaBundledVersions);
        string warning = null;
        var seen = new HashSet<string>(builds.Select(v => v.Tag), StringComparer.OrdinalIgnoreCase);
        // Any network or parse failure becomes the returned warning instead of an exception, so
        // the bundled builds are still offered.
        try
        {
            var rels = await GetNvidiaApiAsync("releases?limit=50");
            if (rels.ValueKind == JsonValueKind.Array)
                foreach (var rel in rels.EnumerateArray())
                {
                    var t = JsonText(rel, "tag_name");
                    var url = DarnerAssetUrl(rel);
                    // seen.Add returns false for a tag already listed, so each tag appears once;
                    // releases without a tag or without a darner asset are skipped.
                    if (t.Length != 0 && url.Length != 0 && seen.Add(t))
                        builds.Add((t, url));
                }
        }
        catch (Exception ex) { warning = ex.Message; }
        return (builds, warning);
    }

    /// <summary>
    /// These two buttons only open their drop-down menus; the menu items do the work.
    /// </summary>
    private void NvidiaInstall_Click(object sender, RoutedEventArgs e) => NvidiaInstallMenu.IsOpen = true;
    private void NvidiaGear_Click(object sender, RoutedEventArgs e) => NvidiaGearMenu.IsOpen = true;

    // Removes darner.exe from the current game folder (with its partial-download file).
    private void NvidiaDeleteExe_Click(object sender, RoutedEventArgs e)
    {
        NvidiaGearMenu.IsOpen = false;
        // Deleting is refused while a download, version check or run is under way, because
        // darner.exe may be in use.
        if (_nvidiaBusy || _nvidiaRunning)
        {
            LocBox.Show("Stop the game before deleting darner.exe.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        var exe = NvidiaExe;
        // An empty NvidiaExe path and a missing file are both treated as nothing to delete.
        if (exe == "" || !File.Exists(exe))
        {
            LocBox.Show("There is no darner.exe to delete yet. Install the runner first.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        try
        {
            File.Delete(exe);
            // The .part file from an interrupted download is removed too, so nothing of darner.exe
            // stays in the folder.
            var part = exe + ".part";
            if (File.Exists(part)) File.Delete(part);
            // Clearing NvidiaTag makes the update check report the installed version as unknown.
            _config.NvidiaTag = "";
            _configService.Save(_config);
        }
        catch (Exception ex) { LocBox.Show("Could not delete darner.exe: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        // Runs after a failed delete as well, so the buttons reflect whatever is now on disk.
        UpdateNvidiaState();
    }

    /// <summary>
    /// Removes darner.exe, its .part file and the per-user darner folder, then forgets the Darner
    /// auto-save entry.
    /// </summary>
    private void NvidiaDeleteAll_Click(object sender, RoutedEventArgs e)
    {
        NvidiaGearMenu.IsOpen = false;
        if (_nvidiaBusy || _nvidiaRunning)
        {
            LocBox.Show("Stop the game before deleting darner.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        // This folder is always built from LocalApplicationData, while NvSettingsPath can point
        // elsewhere when DARNER_HOME, VICTORY_HOME or DARNER_MENU_FILE is set.
        var home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "darner");
        var exe = NvidiaExe;
        // Continues when either the exe path is set or the folder exists; only when both are
        // missing is there nothing to delete.
        if (exe == "" && !Directory.Exists(home))
        {
            LocBox.Show("There is nothing to delete yet. Install the runner first.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        // Any answer other than Yes aborts before anything is removed.
        if (LocBox.Show("This deletes darner.exe and the whole folder " + home + ", including its settings, cache, NVIDIA files and any Darner saves. Continue?",
                "Darner", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            return;
        try
        {
            if (exe != "" && File.Exists(exe)) File.Delete(exe);
            if (exe != "" && File.Exists(exe + ".part")) File.Delete(exe + ".part");
            RunnerService.DeleteDirectorySafe(home);
            _config.NvidiaTag = "";
            // Darner is dropped from AutoSaveInstalled before the config is saved, and the
            // auto-save list is then rebuilt from the updated config.
            _config.AutoSaveInstalled.Remove("Darner");
            _configService.Save(_config);
            RebuildAutoSaveList();
        }
        catch (Exception ex) { LocBox.Show("Could not delete everything about darner: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        UpdateNvidiaState();
        // Reloading the settings lets the tab lock itself if the settings file is now gone.
        LoadNvidiaSettings();
    }

    private async void NvidiaInstallLast_Click(object sender, RoutedEventArgs e)
    {
        NvidiaInstallMenu.IsOpen = false;
        // A null tag and URL select the latest-release path in NvidiaInstallAsync.
        await NvidiaInstallAsync(null, null);
    }

    private async void NvidiaInstallOld_Click(object sender, RoutedEventArgs e)
    {
        NvidiaInstallMenu.IsOpen = false;
        // Both menu handlers close the menu before awaiting, so it does not stay open during the
        // slower work.
        await ShowNvidiaOldReleasesAsync();
    }

    /// <summary>Downloads darner.exe (latest release when tag is null) into the chosen folder.</summary>
    private async Task NvidiaInstallAsync(string releaseTag, string downloadUrl)
    {
        // A second install is ignored without a message while any darner work is under way.
        if (_nvidiaBusy || _nvidiaRunning) return;

        string folder;
        // A remembered folder that still exists is reused without asking; otherwise the user must
        // choose one, and cancelling returns before any state changes.
        if (!string.IsNullOrWhiteSpace(_config.NvidiaFolder) && Directory.Exists(_config.NvidiaFolder))
            folder = _config.NvidiaFolder;
        else
        {
            LocBox.Show("darner.exe must be downloaded into the folder where your game files and the game's exe are (the folder that contains game_scarlett_master.exe).\n\nNext, choose that folder.",
                "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            var dlg = new OpenFolderDialog
            {
                Title = Localizer.T("Choose the folder with your game files and exe"),
                InitialDirectory = Directory.Exists(_config.GameFolder) ? _config.GameFolder : ""
            };
            if (dlg.ShowDialog(this) != true || string.IsNullOrWhiteSpace(dlg.FolderName)) return;
            folder = dlg.FolderName;
        }

        // The download is written to a .part file and renamed only after the whole body has
        // arrived, so a failed download never replaces a working darner.exe.
        var target = Path.Combine(folder, "darner.exe");
        var part = target + ".part";

        // Set before the first await so other handlers already see the busy state during the
        // download.
        _nvidiaBusy = true;
        UpdateNvidiaState();
        NvidiaStatusText.Text = "Downloading darner.exe...";
        NvidiaLog(releaseTag == null
            ? $"Downloading the newest darner.exe from https://git.example/{NvidiaRepo}/releases ..."
            : $"Downloading darner.exe of release {releaseTag} from https://git.example/{NvidiaRepo}/releases ...");
        try
        {
            // For a chosen release the tag is known up front; for the latest build,
            // GetLatestNvidiaAsync supplies both the tag and the URL.
            var tag = releaseTag ?? "";
            string url;
            if (releaseTag == null)
                (tag, url) = await GetLatestNvidiaAsync();
            else
                // A specific (older) release: no API lookup, the asset has a fixed name.
                url = downloadUrl ?? $"https://git.example/{NvidiaRepo}/releases/download/{tag}/darner.exe";
            // ResponseHeadersRead lets the body be streamed in chunks for progress instead of
            // being buffered whole first.
            using var resp = await NvidiaHttp.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
            resp.EnsureSuccessStatusCode();
            // -1 marks an unknown length, which switches the progress text from percent to
            // megabytes.
            var total = resp.Content.Headers.ContentLength ?? -1L;
            await using var input = await resp.Content.ReadAsStreamAsync();
            // The inner using block closes the .part file before File.Move renames it.
            await using (var output = new FileStream(part, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                var buffer = new byte[81920];
                long done = 0;
                var lastShown = DateTime.MinValue;
                int n;
                while ((n = await input.ReadAsync(buffer)) > 0)
                {
                    await output.WriteAsync(buffer.AsMemory(0, n));
                    done += n;
                    // Progress text is refreshed at most every 300 ms, and starting lastShown at
                    // MinValue makes the first chunk update it. For example, with a total of
                    // 50,000,000 bytes and 12,500,000 done it shows 25%; with an unknown length
                    // and 3,145,728 bytes done it shows 3 MB.
                    if (DateTime.UtcNow - lastShown > TimeSpan.FromMilliseconds(300))
                    {
                        lastShown = DateTime.UtcNow;
                        NvidiaStatusText.Text = total > 0
                            ? $"Downloading darner.exe... {done * 100 / total}%"
                            : $"Downloading darner.exe... {done / 1048576} MB";
                    }
                }
            }
            // overwrite: true replaces an existing darner.exe in a single rename.
            File.Move(part, target, overwrite: true);
            // Folder and tag are saved only after a successful move, so a failed install keeps the
            // previous configuration.
            _config.NvidiaFolder = folder;
            _config.NvidiaTag = tag;
            _configService.Save(_config);
            NvidiaLog("Downloaded: " + target + (tag.Length > 0 ? " (release " + tag + ")" : ""));
        }
        catch (Exception ex)
        {
            // The partial file is removed on failure, and errors during that cleanup are swallowed
            // so the original failure message is the one shown.
            try { if (File.Exists(part)) File.Delete(part); } catch { }
            NvidiaLog("Install failed: " + ex.Message);
            NvidiaStatusText.Text = "Install failed: " + ex.Message;
        }
        finally
        {
            // Clears the busy flag after success and failure alike.
            _nvidiaBusy = false;
            UpdateNvidiaState();
        }
    }

    /// <summary>
    /// Lets the user point at another game folder without downloading anything.
    /// </summary>
    private void NvidiaChangeFolder_Click(object sender, RoutedEventArgs e)
    {
        NvidiaGearMenu.IsOpen = false;
        if (_nvidiaBusy || _nvidiaRunning)
        {
            LocBox.Show("Wait until darner has finished.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        // The dialog starts in the darner folder if it exists, then the game folder, and otherwise
        // has no start folder.
        var dlg = new OpenFolderDialog
        {
            Title = Localizer.T("Choose the folder with your game files and exe"),
            InitialDirectory = Directory.Exists(_config.NvidiaFolder) ? _config.NvidiaFolder
                : Directory.Exists(_config.GameFolder) ? _config.GameFolder : ""
        };
        if (dlg.ShowDialog(this) != true || string.IsNullOrWhiteSpace(dlg.FolderName)) return;
        // The folder is saved even when it holds no darner.exe, so a later Install downloads there
        // without asking again.
        _config.NvidiaFolder = dlg.FolderName;
        _configService.Save(_config);
        if (!File.Exists(NvidiaExe))
            LocBox.Show("No darner.exe is in that folder yet. Click Install to download it there.",
                "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
        UpdateNvidiaState();
    }

    /// <summary>Asks which darner.exe file the user already has, then recognises its version.</summary>
    private async void NvidiaCheckManual_Click(object sender, RoutedEventArgs e)
    {
        NvidiaGearMenu.IsOpen = false;
        if (_nvidiaBusy || _nvidiaRunning)
        {
            LocBox.Show("Wait until darner has finished.", "Darner", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        var dlg = new OpenFileDialog
        {
            Title = Localizer.T("Choose the darner.exe you added yourself"),
            Filter = "darner.exe|darner.exe",
            InitialDirectory = Directory.Exists(_config.NvidiaFolder) ? _config.NvidiaFolder : ""
        };
        if (dlg.ShowDialog(this) != true) return;
        var path = dlg.FileName;
        // The name is checked again here, whatever the dialog's filter allowed.
        if (!string.Equals(Path.GetFileName(path), "darner.exe", StringComparison.OrdinalIgnoreCase))
        {
            LocBox.Show("The file must be darner.exe.", "Darner", MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }

        // The busy flag covers hashing and the release lookup; the finally clears it even if
        // either throws.
        _nvidiaBusy = true;
        UpdateNvidiaState();
        NvidiaStatusText.Text = "Checking darner.exe against all releases...";
        var tag = "unknown";
        string problem = null;
        try
        {
            await using var fs = File.OpenRead(path);
            // Lower-case hex SHA-256 of the whole file, which FindNvidiaReleaseByHashAsync matches
            // against releases; a null result becomes "unknown".
            var hash = Convert.ToHexString(await SHA256.HashDataAsync(fs)).ToLowerInvariant();
            tag = await FindNvidiaReleaseByHashAsync(hash) ?? "unknown";
        }
        catch (Exception ex) { problem = ex.Message; }
        finally { _nvidiaBusy = false; }
        if (problem != null)
        {
            LocBox.Show("Could not check the release page: " + problem, "Darner", MessageBoxButton.OK, MessageBoxImage.Warning);
            tag = "unknown";  // reading failed: never pretend the file matches a release
        }
        // The chosen file's folder and tag are saved even after a failed check, so the hand-placed
        // file becomes the active darner.exe with the tag "unknown".
        _config.NvidiaFolder = Path.GetDirectoryName(path);
        _config.NvidiaTag = tag;
        _configService.Save(_config);

        // This is only a warning: the setting is kept even when the game exe is not next to
        // darner.exe.
        if (!File.Exists(Path.Combine(_config.NvidiaFolder, "game_scarlett_master.exe")))
            LocBox.Show("darner.exe is set. Note: game_scarlett_master.exe was not found in that folder; darner must be in the game's folder.",
                "Darner", MessageBoxButton.OK, MessageBoxImage.Warning);
        UpdateNvidiaState();
    }

    private async void NvidiaCheck_Click(object sender, RoutedEventArgs e)
    {
        // Busy is set for the network call and cleared afterwards in every case, because the catch
        // swallows all errors.
        _nvidiaBusy = true; UpdateNvidiaState();
        NvidiaStatusText.Text = "Checking for updates...";
        string msg;
        try
        {
            var (latest, _) = await GetLatestNvidiaAsync();
            // The saved tag is tested in order: empty, the literal "unknown", equal to the latest,
            // then different. For example, saved v1.2 and latest v1.3 give "An update is available
            // (v1.2 -> v1.3)".
            if (latest.Length == 0) msg = "Could not read the latest release.";
            else if (string.IsNullOrEmpty(_config.NvidiaTag))
                msg = "Latest release: " + latest + ". The installed version is unknown: click Install to update.";
            else if (string.Equals(_config.NvidiaTag, "unknown", StringComparison.OrdinalIgnoreCase))
                msg = "The installed version is unknown. Latest release: " + latest + ". Click Install to get it.";
            else if (string.Equals(latest, _config.NvidiaTag, StringComparison.OrdinalIgnoreCase))
                msg = "Up to date (release " + latest + ").";
            else
                msg = $"An update is available ({_config.NvidiaTag} -> {latest}). Click Install to update.";
        }
        catch { msg = "Could not check (offline?)."; }
        _nvidiaBusy = false; UpdateNvidiaState();
        NvidiaStatusText.Text = msg;
    }

    /// <summary>Runs darner.exe, showing its output in the log and passing typed input to it.</summary>
    private async void NvidiaFramegen_Click(object sender, RoutedEventArgs e)
    {
        // Requires an installed runner and refuses a second run while one is active.
        if (!NvidiaInstalled || _nvidiaRunning) return;
        var exe = NvidiaExe;
        // The token source is stored in _nvidiaCts so NvidiaStop_Click can cancel the run; the
        // local copy is the one disposed at the end.
        var cts = new CancellationTokenSource();
        _nvidiaCts = cts;
        _nvidiaRunning = true;
        UpdateNvidiaState();
        DiscordRpcService.SetBuild("Darner");
        NvidiaLog("> " + exe);

        // _preloadOnce applies to one launch only: it is read and cleared before starting, so only
        // this run gets VICTORY_PRELOAD=1.
        var preload = _preloadOnce;
        _preloadOnce = false;
        if (preload)
            NvidiaLog("Preloading shaders first (VICTORY_PRELOAD=1): this can take a while.");
        try
        {
            // Runs with the exe's own folder as the working directory, sends output to NvidiaLog,
            // and stores the input callback in _nvidiaSend for SendNvidiaInput; the environment
            // dictionary is null when no preload is wanted.
            var code = await ProcessRunner.RunInteractiveAsync(exe, "", Path.GetDirectoryName(exe), NvidiaLog,
                send => _nvidiaSend = send, cts.Token, preload ? new Dictionary<string, string> { ["VICTORY_PRELOAD"] = "1" } : null);
            NvidiaLog($"darner.exe exited with code {code}.");
        }
        catch (OperationCanceledException) { NvidiaLog("Stopped."); }
        catch (Exception ex) { NvidiaLog("ERROR: " + ex.Message); }
        finally
        {
            // Clearing _nvidiaSend and _nvidiaCts before disposing keeps later input or Stop
            // clicks from reaching a finished process or a disposed token source.
            _nvidiaSend = null;
            _nvidiaCts = null;
            cts.Dispose();
            _nvidiaRunning = false;
            UpdateNvidiaState();
            DiscordRpcService.ClearBuild();
            // Settings are reloaded because darner.exe may have rewritten its settings file while
            // it ran.
            LoadNvidiaSettings();
        }
    }

    /// <summary>
    /// Does nothing when no run is active, since _nvidiaCts is then null.
    /// </summary>
    private void NvidiaStop_Click(object sender, RoutedEventArgs e) => _nvidiaCts?.Cancel();

    private void NvidiaInputBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (e.Key != System.Windows.Input.Key.Enter) return;
        // Marking Enter as handled stops the routed key event from going on to other handlers.
        e.Handled = true;
        SendNvidiaInput();
    }

    private void NvidiaInputSend_Click(object sender, RoutedEventArgs e) => SendNvidiaInput();

    /// <summary>Sends the typed text to darner.exe and echoes it in the log.</summary>
    private void SendNvidiaInput()
    {
        var text = NvidiaInputBox.Text;
        // The text is cleared and echoed even when nothing is running, so the user still sees what
        // was typed.
        NvidiaInputBox.Clear();
        NvidiaLog("> " + text);
        if (_nvidiaSend != null)
            _nvidiaSend(text);
        else
            NvidiaLog("(darner.exe is not running, so nothing received this.)");
    }

    // ------------------------------------------------------------------ darner.exe settings

    // The settings file darner.exe wrote when it last ran.
    /// <summary>darner.exe's settings file (DARNER_MENU_FILE is a path override).</summary>
    private static string NvSettingsPath()
    {
        // DARNER_MENU_FILE replaces the whole path; otherwise the folder comes from DARNER_HOME,
        // then VICTORY_HOME, then LOCALAPPDATA joined with darner. If LOCALAPPDATA is unset, the
        // result is a relative darner folder.
        var custom = Environment.GetEnvironmentVariable("DARNER_MENU_FILE");
        if (custom != null) return custom;
        var home = Environment.GetEnvironmentVariable("DARNER_HOME")
                   ?? Environment.GetEnvironmentVariable("VICTORY_HOME")
                   ?? Path.Combine(Environment.GetEnvironmentVariable("LOCALAPPDATA") ?? "", "darner");
        return Path.Combine(home, "darner-settings.txt");
    }

    private static string NvSettingsStamp()
    {
        var p = NvSettingsPath();
        // The stamp joins the path and the last-write ticks, so both a different path and a
        // rewrite change it; a missing file gives an empty stamp.
        return File.Exists(p) ? p + "|" + File.GetLastWriteTimeUtc(p).Ticks : "";
    }

    /// <summary>Re-reads darner-settings.txt every couple of seconds while the tab is showing (and not being edited),
    /// so changes made to the file show up without a restart.</summary>
    private void NvWatchSettingsFile()
    {
        // Only one timer is ever created; later calls return at once.
        if (_nvWatchTimer != null) return;
        _nvWatchTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
        _nvWatchTimer.Tick += (_, _) =>
        {
            // Skips the reload while the Darner tab is not selected, while a load is filling the
            // controls, or while the user has unsaved edits.
            if (!(NvidiaNavButton.IsChecked ?? false) || _nvLoading || _nvDirty) return;
            // Reloads only when the stamp differs from the one LoadNvidiaSettings recorded on its
            // last read.
            if (NvSettingsStamp() != _nvFileStamp) LoadNvidiaSettings();
        };
        _nvWatchTimer.Start();
    }

    /// <summary>The recognised DARNER_* assignments of darner-settings.txt.</summary>
    private static Dictionary<string, string>? NvReadSettings()
    {
        // Keys are compared ordinally, and the prefix check is ordinal too, so lower-case darner_
        // keys are ignored.
        var s = new Dictionary<string, string>(StringComparer.Ordinal);
        try
        {
            var p = NvSettingsPath();
            // A missing file gives an empty dictionary, which the loader turns into all defaults.
            if (!File.Exists(p)) return s;
            foreach (var raw in File.ReadAllLines(p))
            {
                var t = raw.IndexOf('=');
                // Lines with no '=' or starting with '=' are skipped. Each line is split at the
                // first '=', so values may contain more '=' signs; "DARNER_ASPECT = 16:9" gives
                // key DARNER_ASPECT and value 16:9. A repeated key keeps its last value.
                if (t <= 0) continue;
                var key = raw[..t].Trim();
                if (key.StartsWith("DARNER_", StringComparison.Ordinal))
                    s[key] = raw[(t + 1)..].Trim();
            }
        }
        // An unreadable file (darner writing it) gives null, not an empty set of defaults.
        catch { return null; }
        return s;
    }

    /// <summary>
    /// Combo items carry the stored value in their Tag; with no selection, the result is an empty
    /// string.
    /// </summary>
    private static string NvSelectedTag(ComboBox box)
        => (box.SelectedItem as ComboBoxItem)?.Tag as string ?? "";

    private static void NvSelectTag(ComboBox box, string tag, string fallback)
    {
        foreach (var item in box.Items)
            if (item is ComboBoxItem it && string.Equals(it.Tag as string, tag, StringComparison.Ordinal))
            {
                box.SelectedItem = it;
                return;
            }
        // The recursion runs at most once, because the inner call has tag equal to fallback; if
        // the fallback matches no item either, the selection is left unchanged.
        if (tag != fallback) NvSelectTag(box, fallback, fallback);   // unknown saved value: show the default
    }

    /// <summary>The Series S render size that belongs to a quality mode (720 fallback).</summary>
    private static string NvSizeForMode(string mode)
        => NvSeriesSModes.FirstOrDefault(m => m.Mode == mode).Size ?? "720";

    // Values come from the settings file when there is one; unsaved changes are left alone.
    /// <summary>Fills the Darner tab from darner.exe's saved settings and enables it only when the settings file exists.</summary>
    private void LoadNvidiaSettings()
    {
        if (NvDlssBox == null) return;   // settings tab not built yet
        // Every load makes sure the watch timer runs and records the stamp, so the timer compares
        // against this read.
        NvWatchSettingsFile();
        _nvFileStamp = NvSettingsStamp();
        var exists = File.Exists(NvSettingsPath());
        // The panel stays disabled, with the lock text shown, until the settings file exists.
        NvSettingsBody.IsEnabled = exists;
        NvSettingsLockText.Visibility = exists ? Visibility.Collapsed : Visibility.Visible;
        if (!exists)
        {
            NvSettingsStatus.Text = "";
            return;
        }
        // Never reload over edits the user made but has not saved yet.
        if (_nvDirty) return;
        var set = NvReadSettings();
        // The cleared stamp makes the watch timer read the file again on its next tick.
        if (set == null) { _nvFileStamp = null; NvSettingsStatus.Text = "Could not open the file: " + NvSettingsPath(); return; }
        // Local helper: a missing key returns the given default.
        string Get(string key, string def) => set.TryGetValue(key, out var v) ? v : def;
        // _nvLoading stays set until the finally, even if filling a control throws, so the watch
        // timer skips this window.
        _nvLoading = true;
        try
        {
            // The single DARNER_MENU_DLSS value drives NvDlssBox, NvXInputBox and NvSResBox.
            var quality = Get("DARNER_MENU_DLSS", "quality");
            NvSelectTag(NvDlssBox, quality, "quality");
            NvSelectTag(NvXInputBox, quality, "quality");
            var gen = Get("DARNER_MENU_FRAMEGEN", "0");
            // 1 in the file = on
            NvSelectTag(NvFramegenBox, gen == "1" ? "2" : gen, "0");
            NvSelectTag(NvFgTypeBox, Get("DARNER_MENU_FG_TYPE", "auto"), "auto");
            NvSelectTag(NvFpsBox, Get("DARNER_MENU_FPS", "1000"), "1000");
            NvSelectTag(NvReflexBox, Get("DARNER_REFLEX", ""), "");
            NvSelectTag(NvConsoleBox, Get("DARNER_MENU_CONSOLE", "series-x"), "series-x");
            NvSelectTag(NvXResBox, Get("DARNER_MENU_RES", "1440"), "1440");
            NvSelectTag(NvAspectBox, Get("DARNER_ASPECT", ""), "");
            NvSelectTag(NvSResBox, quality, "quality");
            NvSelectTag(NvSOutBox, Get("DARNER_MENU_S_OUT", ""), "");
            NvSelectTag(NvModelBox, Get("DARNER_DLSS_PRESET", ""), "");
            NvSelectTag(NvTexQualityBox, Get("DARNER_TEXTURE_QUALITY", "full"), "full");
            // Checkboxes are on only for exactly "1"; the FPS-line box is the exception and is on
            // unless the value is exactly "0".
            NvMfgCheck.IsChecked = Get("DARNER_MFG_UNLOCKER", "") == "1";
            // FpsLine defaults to enabled when nothing was saved.
            NvFpsLineCheck.IsChecked = Get("DARNER_FPS_LINE", "1") != "0";
            NvPanelCheck.IsChecked = Get("DARNER_PANEL", "0") == "1";
            NvFullscreenCheck.IsChecked = Get("DARNER_FULLSCREEN", "") == "1";
            NvMouseCheck.IsChecked = Get("DARNER_MOUSE_CAPTURE", "") == "1";
            NvMnkCheck.IsChecked = Get("DARNER_MNK", "") == "1";
            LoadNvOther(set);
            NvUpdatePictureRows();
            UpdateUpscaleInfo();
        }
        finally { _nvLoading = false; }
        // Set only after every control was filled without an exception.
        NvSettingsStatus.Text = "Loaded from " + NvSettingsPath();
    }

    /// <summary>
    /// Expanding the section re-reads the file, subject to the same _nvDirty guard.
    /// </summary>
    private void NvSettingsExpander_Expanded(object sender, RoutedEventArgs e) => LoadNvidiaSettings();

    /// <summary>Opens the darner.exe hotkeys window for the folder of darner-settings.txt.</summary>
    private void NvKeybinds_Click(object sender, RoutedEventArgs e)
        // The keybinds editor works in the folder of the settings file.
        => new KeybindsWindow(Path.GetDirectoryName(NvSettingsPath()) ?? "") { Owner = this }.ShowDialog();

    // ------------------------------------------------------------------ All other settings editor

    /// <summary>Builds every darner.exe setting that has no dedicated control, grouped like darner's own menu.</summary>
    private void BuildNvOtherSettings()
    {
        // One shared accent brush is passed to every row.
        var accent = new SolidColorBrush(Color.FromRgb(0x94, 0xA3, 0xB8));
        // GroupBy keeps groups in the order each group first appears in NvOtherSettings.All; each
        // group gets a bold header followed by a WrapPanel of its rows.
        foreach (var group in AmericasLauncher.Models.NvOtherSettings.All.GroupBy(d => d.Group))
        {
            NvOtherPanel.Children.Add(new TextBlock
            {
                Text = group.Key,
                FontSize = 12.5,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                Margin = new Thickness(0, 8, 0, 8),
            });
            var wrap = new WrapPanel();
            foreach (var def in group)
                wrap.Children.Add(BuildNvOtherRow(def, accent));
            NvOtherPanel.Children.Add(wrap);
        }
    }

    /// <summary>True for a value list that reads as a two-state Off or On toggle.</summary>
    private static bool NvIsSwitch(AmericasLauncher.Models.NvOtherSetting def)
        // Settings with just an On and an Off choice are switches, not dropdowns.
        => !def.IsText && def.Values.Length == 2
           && def.Values.Any(v => v.Text == "On")
           && def.Values.Any(v => v.Text == "Off");

}
