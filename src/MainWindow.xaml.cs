/*
 * Restores per-runner save backups, replaces a saves folder from a zip, and finds, extracts and
 * reports on the CNF runner in its Original, Community and Amd variants. Release lookups fetch
 * JSON from a web API and choose a zip asset by its file name. They store the result in
 * _cnfLatestTag and _cnfLatestUrl, and turn any failure into _cnfNote text. UpdateCnfState reads
 * those fields together with the busy and running flags to set the status line and the buttons, so
 * it has to run after any of them change. Folder and tag properties switch on CnfActive, so the
 * same install and status code serves each runner.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using AmericasLauncher.Services;

namespace AmericasLauncher
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shows a modal picker with one button per label and returns that label in a one-item
        /// list. When there are two or more labels, an "All" button returns every label. Cancel or
        /// closing the window leaves result null, and callers treat null as "do nothing". Each
        /// button gets its own list, so changing the returned list cannot affect the others.
        /// </summary>
        private List<string> PickReSaveTargets(List<string> labels)
        {
            List<string> result = null;
            var win = NewDialog("Re-Save", 420, 340);
            var stack = new StackPanel();
            // The closure writes the shared result variable before closing, so the value is set by
            // the time ShowDialog returns.
            void AddButton(string text, List<string> target)
            {
                var button = new Button { Content = text, Style = (Style)FindResource("DarkButton") };
                button.Click += (_, _) => { result = target; win.DialogResult = true; win.Close(); };
                stack.Children.Add(button);
            }
            foreach (var label in labels) AddButton(label, new List<string> { label });
            if (labels.Count > 1) AddButton("All (" + string.Join(", ", labels) + ")", new List<string>(labels));
            var cancel = new Button { Content = "Cancel", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
            win.Content = DialogLayout(new UIElement[] { Txt("Which runner's saves do you want to bring back?", 14, "#F8FAFC"), stack }, new Button[] { cancel });
            win.ShowDialog();
            return result;
        }

        /// <summary>
        /// Swaps each chosen runner's saves folder for its saves.old backup. The backup is moved,
        /// not copied, so a backup can be brought back only once. The _autoSaveBusy flag blocks
        /// re-entry while the file work runs on a background thread.
        /// </summary>
        private async void AutoSaveReSave_Click(object sender, RoutedEventArgs e)
        {
            if (_autoSaveBusy) return;
            // If no backup exists the buttons may be stale, so they are refreshed instead of
            // showing a dialog.
            if (!AutoSaveHasBackup()) { UpdateAutoSaveButtons(); return; }
            var backups = new List<(string Label, string Saves, string Backup)>();
            foreach (var label in AutoSaveAllLabels)
            {
                var saves = AutoSaveSavesFolder(label);
                // A null saves folder means that runner has nowhere to restore to, so it is
                // skipped.
                if (saves == null) continue;
                var backup = AutoSaveBackupPath(saves);
                if (Directory.Exists(backup)) backups.Add((label, saves, backup));
            }
            if (backups.Count == 0) { LocBox.Show("There is no saves.old backup to bring back yet. A backup is made the first time you press Install.", "Re-Save", MessageBoxButton.OK, MessageBoxImage.Information); return; }
            // With a single backup the picker is skipped and that runner is used directly.
            if (backups.Count > 1)
            {
                var picked = PickReSaveTargets(backups.Select(b => b.Label).ToList());
                if (picked == null) return;
                backups = backups.Where(b => picked.Contains(b.Label)).ToList();
            }
            var names = string.Join(", ", backups.Select(b => b.Label));
            if (LocBox.Show($"Re-Save brings back the saves from before Install for: {names}. The current saves folder is deleted. Continue?", "Re-Save",
                MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes) return;
            _autoSaveBusy = true;
            UpdateAutoSaveButtons();
            try
            {
                await Task.Run(() =>
                {
                    foreach (var (_, saves, backup) in backups)
                    {
                        // The current folder has to be gone before Directory.Move, because the
                        // move fails if the target already exists.
                        if (Directory.Exists(saves)) Directory.Delete(saves, true);
                        Directory.Move(backup, saves);
                    }
                });
                // The config changes only after every move has finished. If one move throws, the
                // catch block runs and no labels are removed, even for runners already restored.
                foreach (var (label, _, _) in backups) _config.AutoSaveInstalled.Remove(label);
                _configService.Save(_config);
                AutoSaveInfoText.Text = "Re-Saved: " + names + ".";
            }
            catch (Exception ex)
            {
                LocBox.Show("Re-Save failed: " + ex.Message, "Re-Save", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Runs on success and on failure, so the busy flag is always cleared and the list
                // shows whatever is now on disk.
                _autoSaveBusy = false;
                UpdateAutoSaveButtons();
                RebuildAutoSaveList();
            }
        }

        /// <summary>
        /// Copies the saves tree into backup + ".tmp" and renames it to backup only at the end. The
        /// backup path therefore appears only after a complete copy, and a leftover .tmp from an
        /// earlier failed run is wiped first. Directories are created in a first pass so that empty
        /// folders are kept too.
        /// </summary>
        private static void CopyAutoSaveBackup(string saves, string backup)
        {
            var temp = backup + ".tmp";
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
            Directory.CreateDirectory(temp);
            foreach (var dir in Directory.EnumerateDirectories(saves, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(Path.Combine(temp, Path.GetRelativePath(saves, dir)));
            foreach (var file in Directory.EnumerateFiles(saves, "*", SearchOption.AllDirectories))
                File.Copy(file, Path.Combine(temp, Path.GetRelativePath(saves, file)), true);
            // Directory.Move throws if backup already exists, so the caller decides when a fresh
            // backup is wanted.
            Directory.Move(temp, backup);
        }

        /// <summary>
        /// Extracts only the entries under a top-level "saves/" folder of the zip into saves +
        /// ".new", then puts that folder in place of saves. For example, "saves/slot1/game.dat"
        /// becomes ".new/slot1/game.dat". The old saves folder is deleted only after the extraction
        /// succeeds. Any failure removes the .new folder and leaves the existing saves untouched.
        /// </summary>
        private static void ReplaceSavesFolder(string zipPath, string saves)
        {
            var temp = saves + ".new";
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
            Directory.CreateDirectory(temp);
            try
            {
                // The trailing separator makes the prefix test match whole folder names only, so a
                // sibling such as "saves.newer" cannot pass the check.
                var fullTemp = Path.GetFullPath(temp) + Path.DirectorySeparatorChar;
                var extracted = 0;
                using var zip = ZipFile.OpenRead(zipPath);
                foreach (var entry in zip.Entries)
                {
                    // Backslashes are normalised so that zips written with Windows separators
                    // still match the "saves/" prefix.
                    var name = entry.FullName.Replace('\\', '/');
                    if (!name.StartsWith("saves/", StringComparison.OrdinalIgnoreCase)) continue;
                    var relative = name.Substring("saves/".Length);
                    if (relative.Length == 0) continue;
                    var target = Path.GetFullPath(Path.Combine(temp, relative.Replace('/', Path.DirectorySeparatorChar)));
                    // The entry path is resolved first, so a name containing ".." that leaves the
                    // temp folder is rejected before any write.
                    if (!target.StartsWith(fullTemp, StringComparison.OrdinalIgnoreCase)) throw new InvalidDataException("Unsafe path in the save: " + entry.FullName);
                    // Names ending in '/' are directory entries. They create the folder but do not
                    // count as extracted files.
                    if (name.EndsWith('/'))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                    entry.ExtractToFile(target, true);
                    extracted++;
                }
                // A zip that holds only directories, or no saves folder at all, counts as invalid,
                // so an empty saves folder never replaces real saves.
                if (extracted == 0) throw new InvalidDataException("The save zip has no saves folder.");
            }
            catch
            {
                if (Directory.Exists(temp)) Directory.Delete(temp, true);
                throw;
            }
            if (Directory.Exists(saves)) Directory.Delete(saves, true);
            Directory.Move(temp, saves);
        }

        /// <summary>
        /// Only Amd uses its own page. Original and Community share CommunityPage.
        /// </summary>
        private static string CommunityPageFor(CnfRunner runner)
        {
            return runner == CnfRunner.Amd ? AmdPage : CommunityPage;
        }

        /// <summary>
        /// Chooses the base API by runner and parses the body as JSON. Clone copies the root out of
        /// the JsonDocument, so the returned element still works after the document is disposed. A
        /// non-success HTTP status throws.
        /// </summary>
        private static async Task<JsonElement> GetCommunityApiAsync(CnfRunner runner, string path)
        {
            var api = runner == CnfRunner.Amd ? AmdApi : CommunityApi;
            using var resp = await NvidiaHttp.GetAsync($"{api}/{path}");
            resp.EnsureSuccessStatusCode();
            using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
            return doc.RootElement.Clone();
        }

        /// <summary>
        /// Returns the download URL of the first asset whose name ends in the wanted suffix. With
        /// amd=false, "x-windows-nvidia-FULL.zip" wins at once. If none is found, the first
        /// "x-windows-FULL.zip" is used as a fallback. Neither the nvidia nor the amd name ends in
        /// "-windows-FULL.zip", so they never become the fallback. Returns "" when nothing matches
        /// or "assets" is missing.
        /// </summary>
        private static string CommunityFullUrl(JsonElement release, bool amd = false)
        {
            if (!release.TryGetProperty("assets", out var assets) || assets.ValueKind != JsonValueKind.Array) return "";
            string fallback = null;
            foreach (var asset in assets.EnumerateArray())
            {
                if (asset.ValueKind != JsonValueKind.Object) continue;
                var name = JsonText(asset, "name");
                var url = JsonText(asset, "browser_download_url");
                if (string.IsNullOrWhiteSpace(url)) continue;
                if (amd)
                {
                    if (name.EndsWith("-windows-amd-FULL.zip", StringComparison.OrdinalIgnoreCase)) return url;
                }
                else
                {
                    if (name.EndsWith("-windows-nvidia-FULL.zip", StringComparison.OrdinalIgnoreCase)) return url;
                    if (name.EndsWith("-windows-FULL.zip", StringComparison.OrdinalIgnoreCase) && fallback == null) fallback = url;
                }
            }
            return fallback ?? "";
        }

        /// <summary>
        /// Takes the first asset ending in ".zip" whose name does not contain "update" anywhere,
        /// without regard to case. For example, "build.zip" is picked over "build-update.zip".
        /// Returns "" if none qualifies.
        /// </summary>
        private static string AmdZipUrl(JsonElement release)
        {
            if (!release.TryGetProperty("assets", out var assets) || assets.ValueKind != JsonValueKind.Array) return "";
            foreach (var asset in assets.EnumerateArray())
            {
                var name = JsonText(asset, "name");
                if (name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase)
                    && !name.Contains("update", StringComparison.OrdinalIgnoreCase))
                    return JsonText(asset, "browser_download_url");
            }
            return "";
        }

        /// <summary>
        /// The Amd runner uses the looser AmdZipUrl rule, and every other runner uses the FULL-zip
        /// rule.
        /// </summary>
        private static string CommunityDownloadUrl(CnfRunner runner, JsonElement release)
        {
            return runner == CnfRunner.Amd ? AmdZipUrl(release) : CommunityFullUrl(release);
        }

        /// <summary>
        /// Matches a name that contains "linux" and ends with "FULL.zip". The first such asset with
        /// a non-blank URL is returned.
        /// </summary>
        private static string CommunityLinuxUrl(JsonElement release)
        {
            if (!release.TryGetProperty("assets", out var assets) || assets.ValueKind != JsonValueKind.Array) return "";
            foreach (var asset in assets.EnumerateArray())
            {
                if (asset.ValueKind != JsonValueKind.Object) continue;
                var name = JsonText(asset, "name");
                var url = JsonText(asset, "browser_download_url");
                if (!string.IsNullOrWhiteSpace(url)
                    && name.Contains("linux", StringComparison.OrdinalIgnoreCase)
                    && name.EndsWith("FULL.zip", StringComparison.OrdinalIgnoreCase))
                    return url;
            }
            return "";
        }

        /// <summary>
        /// Lists the builds of a release as (label, url) pairs in the fixed order Windows, Linux,
        /// Windows AMD. Builds whose URL came back empty are left out, so the list can be empty.
        /// </summary>
        private static List<(string, string)> CommunityBuilds(JsonElement release)
        {
            var list = new List<(string, string)>();
            var win = CommunityFullUrl(release);
            var linux = CommunityLinuxUrl(release);
            var amd = CommunityFullUrl(release, amd: true);
            if (win.Length > 0) list.Add(("Windows", win));
            if (linux.Length > 0) list.Add(("Linux", linux));
            if (amd.Length > 0) list.Add(("Windows AMD", amd));
            return list;
        }

        /// <summary>
        /// Asks for up to 30 releases and walks them in the order the API returns them. It keeps
        /// the first one that has a downloadable zip for the active runner. On any failure,
        /// including a non-array reply, both latest fields are cleared and _cnfNote gets the error
        /// text. The method then returns false instead of throwing.
        /// </summary>
        private async Task<bool> CommunityFetchLatestAsync()
        {
            try
            {
                var releases = await GetCommunityApiAsync(CnfActive, "releases?per_page=30");
                if (releases.ValueKind == JsonValueKind.Array)
                {
                    foreach (var release in releases.EnumerateArray())
                    {
                        var url = CommunityDownloadUrl(CnfActive, release);
                        if (url.Length == 0) continue;
                        _cnfLatestTag = JsonText(release, "tag_name");
                        _cnfLatestUrl = url;
                        return true;
                    }
                }
                // Reached both when the reply is not an array and when no release matched. The
                // catch below turns either case into a note.
                throw new InvalidOperationException("no release has a downloadable zip.");
            }
            catch (Exception ex)
            {
                _cnfLatestTag = null;
                _cnfLatestUrl = null;
                _cnfNote = CnfReadError("Could not read the community releases", ex);
                return false;
            }
        }

        /// <summary>
        /// Takes the last segment of the URL path and unescapes it, so ".../larp%20v2.zip" gives
        /// "larp v2.zip". A URL that is not absolute makes the Uri constructor throw.
        /// </summary>
        private static string CommunityFileName(string url)
        {
            return Uri.UnescapeDataString(Path.GetFileName(new Uri(url).LocalPath));
        }

        /// <summary>
        /// Normalises an entry name so that "\CNF\bin\larp.exe" and "/CNF/bin/larp.exe" both become
        /// "CNF/bin/larp.exe".
        /// </summary>
        private static string CnfEntryName(ZipArchiveEntry entry)
        {
            return entry.FullName.Replace('\\', '/').TrimStart('/');
        }

        /// <summary>
        /// Finds the folder prefix inside the zip that holds bin/larp.exe, preferring the
        /// shallowest match. For "bin/larp.exe" the prefix is "" at depth 0, and for
        /// "CNF/bin/larp.exe" it is "CNF/" at depth 1, so the first wins. Two different prefixes at
        /// the same best depth count as ambiguous. A shallower match found later clears that flag.
        /// </summary>
        private static string CnfZipBase(ZipArchive zip)
        {
            string best = null;
            int bestDepth = int.MaxValue;
            bool ambiguous = false;
            foreach (var entry in zip.Entries)
            {
                var name = CnfEntryName(entry);
                if (!name.EndsWith("bin/larp.exe", StringComparison.OrdinalIgnoreCase)) continue;
                var baseName = name[..^"bin/larp.exe".Length];
                // Skips names such as "xbin/larp.exe", where "bin" is only the end of a longer
                // folder name.
                if (baseName.Length > 0 && !baseName.EndsWith('/')) continue;
                int depth = baseName.Count(c => c == '/');
                if (depth < bestDepth)
                {
                    best = baseName;
                    bestDepth = depth;
                    ambiguous = false;
                }
                else if (depth == bestDepth && !string.Equals(best, baseName, StringComparison.OrdinalIgnoreCase))
                {
                    ambiguous = true;
                }
            }
            if (best == null) throw new InvalidDataException("the update zip has no bin\\larp.exe.");
            if (ambiguous) throw new InvalidDataException("the update zip has more than one bin\\larp.exe.");
            return best;
        }

        /// <summary>
        /// Extracts the zip into folder after removing the prefix found by CnfZipBase. Entries
        /// outside that prefix are ignored. Returns the number of files written. Files for which
        /// CnfIsKeptFile returns true are not overwritten if they already exist. At the end, the
        /// bytes of bin/larp.exe on disk are compared with the zip entry, and a mismatch throws.
        /// </summary>
        private static int CnfExtractUpdate(string zipPath, string folder)
        {
            string prefix;
            using (var zip = ZipFile.OpenRead(zipPath))
            {
                prefix = CnfZipBase(zip);
                // First cannot fail here, because CnfZipBase has just confirmed that this entry
                // exists.
                var larpEntry = zip.Entries.First(e => string.Equals(CnfEntryName(e), prefix + "bin/larp.exe", StringComparison.OrdinalIgnoreCase));
                Directory.CreateDirectory(folder);
                // With the trailing separator, the StartsWith check below accepts only paths
                // inside folder itself, not sibling folders that share the same leading name.
                var full = Path.GetFullPath(folder) + Path.DirectorySeparatorChar;
                int count = 0;
                foreach (var entry in zip.Entries)
                {
                    var name = CnfEntryName(entry);
                    if (prefix.Length > 0)
                    {
                        if (!name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) continue;
                        name = name[prefix.Length..];
                    }
                    if (name.Length == 0) continue;
                    var target = Path.GetFullPath(Path.Combine(folder, name.Replace('/', Path.DirectorySeparatorChar)));
                    // Throws on the first entry that resolves outside folder. Files extracted
                    // before it stay on disk.
                    if (!target.StartsWith(full, StringComparison.OrdinalIgnoreCase))
                        throw new InvalidDataException("unsafe path in the zip: " + entry.FullName);
                    if (name.EndsWith('/'))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    // An existing kept file is left alone. A missing one is still extracted, so a
                    // fresh install gets its default copy.
                    if (CnfIsKeptFile(name) && File.Exists(target)) continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                    entry.ExtractToFile(target, true);
                    count++;
                }
                // The entry stream is read again and compared byte by byte, which catches a
                // larp.exe that was skipped or not overwritten.
                var larpPath = Path.Combine(folder, "bin", "larp.exe");
                {
                    using var src = larpEntry.Open();
                    using var expected = new MemoryStream();
                    src.CopyTo(expected);
                    if (!expected.ToArray().AsSpan().SequenceEqual(File.ReadAllBytes(larpPath)))
                        throw new IOException("bin\\larp.exe was not replaced.");
                }
                return count;
            }
        }

        /// <summary>
        /// Network-level failures, meaning HTTP, timeout or socket errors including a wrapped
        /// SocketException, all map to the single CnfUnreachableText. UpdateCnfState compares
        /// _cnfNote with that text to decide whether to show the manual-download hint. Any other
        /// error is shown as "what: message".
        /// </summary>
        private static string CnfReadError(string what, Exception ex)
        {
            return (ex is HttpRequestException or TaskCanceledException or SocketException
                    || ex.InnerException is SocketException)
                   ? CnfUnreachableText
                   : what + ": " + ex.Message;
        }

        private static string CnfDefaultFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CNF-Larp");

        /// <summary>
        /// Community runners always use their own folders. Only the Original runner reads
        /// CnfFolderOverride, and a blank override falls back to the default folder.
        /// </summary>
        private static string CnfFolderPath =>
            CnfIsCommunity ? CnfRunnerFolder : (string.IsNullOrWhiteSpace(CnfFolderOverride) ? CnfDefaultFolder : CnfFolderOverride);
        private static bool CnfIsCommunity => CnfActive != CnfRunner.Original;

        private static string CnfCommunityDefaultFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CNF-Larp-Community");
        private static string CnfAmdDefaultFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CNF-Larp-AMD");
        private static string CnfCommunityFolder =>
            string.IsNullOrWhiteSpace(CnfCommunityFolderOverride) ? CnfCommunityDefaultFolder : CnfCommunityFolderOverride;
        private static string CnfAmdFolder =>
            string.IsNullOrWhiteSpace(CnfAmdFolderOverride) ? CnfAmdDefaultFolder : CnfAmdFolderOverride;

        /// <summary>
        /// Picks the default folder for the active runner. Original and any other value share
        /// CnfDefaultFolder.
        /// </summary>
        private static string CnfActiveDefaultFolder => CnfActive switch
        {
            CnfRunner.Community => CnfCommunityDefaultFolder,
            CnfRunner.Amd => CnfAmdDefaultFolder,
            _ => CnfDefaultFolder
        };

        /// <summary>
        /// The override for the active runner. A blank value hides the "set default folder" button
        /// in UpdateCnfState.
        /// </summary>
        private static string CnfActiveFolderOverride => CnfActive switch
        {
            CnfRunner.Community => CnfCommunityFolderOverride,
            CnfRunner.Amd => CnfAmdFolderOverride,
            _ => CnfFolderOverride
        };

        /// <summary>
        /// For example, the Amd runner gives "CNF-Larp-AMD", the last segment of its default path.
        /// </summary>
        private static string CnfActiveFolderName => Path.GetFileName(CnfActiveDefaultFolder);

        private static string CnfRunnerFolder => CnfActive == CnfRunner.Amd ? CnfAmdFolder : CnfCommunityFolder;
        /// <summary>
        /// Reads and writes the installed-release tag kept in the config for the active runner. The
        /// setter only changes _config and does not save it.
        /// </summary>
        private string CnfActiveTag
        {
            get => CnfActive == CnfRunner.Community ? _config.CnfCommunityTag :
                   CnfActive == CnfRunner.Amd ? _config.CnfAmdTag : _config.CnfTag;
            set
            {
                if (CnfActive == CnfRunner.Community) _config.CnfCommunityTag = value;
                else if (CnfActive == CnfRunner.Amd) _config.CnfAmdTag = value;
                else _config.CnfTag = value;
            }
        }

        /// <summary>
        /// Counts as installed when bin/larp.exe is present along with at least one of series-s.cmd
        /// or series-x.cmd. A folder with larp.exe alone counts as not installed.
        /// </summary>
        private bool CnfFilesPresent => Directory.Exists(CnfFolderPath)
            && File.Exists(Path.Combine(CnfFolderPath, "bin", "larp.exe"))
            && (File.Exists(Path.Combine(CnfFolderPath, "series-s.cmd"))
                || File.Exists(Path.Combine(CnfFolderPath, "series-x.cmd")));

        private bool CnfInstalled => CnfFilesPresent;

        /// <summary>
        /// Only adds the message to _cnfLogQueue and does not touch any control here.
        /// </summary>
        private void CnfLog(string msg) => _cnfLogQueue.Enqueue(msg);

        /// <summary>
        /// Rebuilds the CNF status text and the button states from the current fields. It returns
        /// early while CnfStatusText is still null. The optional hint controls are each checked for
        /// null before use.
        /// </summary>
        private void UpdateCnfState()
        {
            if (CnfStatusText == null) return;
            if (CnfConfigureHintText != null)
            {
                CnfConfigureHintText.Visibility = _cnfConfiguring ? Visibility.Visible : Visibility.Collapsed;
                if (_cnfConfiguring && CnfConfigureHintText.Text.Length == 0)
                    CnfConfigureHintText.Text = Localizer.T("Please continue from the log below.");
            }
            if (CnfManualHintText != null)
            {
                bool show = _cnfNote == CnfUnreachableText;
                CnfManualHintText.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
                // The hint inlines are added only once, while the collection is empty, so repeated
                // refreshes do not duplicate the text.
                if (show && CnfManualHintText.Inlines.Count == 0)
                {
                    CnfManualHintText.Inlines.Add(new Run(Localizer.T("Download it manually and set it up by choosing the CNF folder with the gear icon at the top right.")) { Foreground = Hex("#FACC15") });
                    CnfManualHintText.Inlines.Add(new Run(" " + Localizer.T("(please extract the file from the zip)")) { Foreground = Hex("#94A3B8") });
                }
            }
            bool installed = CnfInstalled;
            // An update is reported only when a remote tag is known, the runner is installed with
            // a recorded tag, and the two differ ignoring case. For example, installed "v1.2" and
            // latest "V1.2" count as up to date.
            bool update = _cnfLatestTag != null && installed && !string.IsNullOrEmpty(CnfActiveTag)
                && !string.Equals(CnfActiveTag, _cnfLatestTag, StringComparison.OrdinalIgnoreCase);
            // The order sets priority. A pending note beats busy, busy beats running, and running
            // beats the installed checks. A note left over from the last check keeps showing until
            // _cnfNote is cleared.
            if (_cnfNote != null) CnfStatusText.Text = _cnfNote;
            else if (_cnfBusy) CnfStatusText.Text = "Working...";
            else if (_cnfRunning) CnfStatusText.Text = "Running...";
            else if (!installed) CnfStatusText.Text = "Not installed yet. Click Install.";
            else if (update) CnfStatusText.Text = $"Installed: {CnfActiveTag}. Update available: {_cnfLatestTag}.";
            else if (string.IsNullOrEmpty(CnfActiveTag)) CnfStatusText.Text = "Installed (manual install).";
            else CnfStatusText.Text = "Installed: " + CnfActiveTag + (_cnfLatestTag == null ? "" : " (up to date).");
            CnfInstallButton.IsEnabled = !_cnfBusy && !_cnfRunning;
            CnfCheckButton.IsEnabled = !_cnfBusy && !_cnfRunning;
            if (CnfSetDefaultFolderButton != null)
                CnfSetDefaultFolderButton.Visibility = string.IsNullOrWhiteSpace(CnfActiveFolderOverride) ? Visibility.Collapsed : Visibility.Visible;
            if (CnfOriginalWarningText != null)
                CnfOriginalWarningText.Visibility = CnfActive == CnfRunner.Original ? Visibility.Visible : Visibility.Collapsed;
            // Play needs the files on disk and the runner idle. Stop is enabled purely from
            // _cnfRunning.
            CnfPlaySButton.IsEnabled = installed && !_cnfBusy && !_cnfRunning;
            CnfPlayXButton.IsEnabled = installed && !_cnfBusy && !_cnfRunning;
            CnfStopButton.IsEnabled = _cnfRunning;
        }

        /// <summary>
        /// Works like GetCommunityApiAsync but always queries the CnfRepo repository of the
        /// Original runner. It throws on a non-success status.
        /// </summary>
        private static async Task<JsonElement> GetCnfApiAsync(string path)
        {
            using var resp = await NvidiaHttp.GetAsync($"https://git.gtahub.st/api/v1/repos/{CnfRepo}/{path}");
            resp.EnsureSuccessStatusCode();
            using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
            return doc.RootElement.Clone();
        }

        /// <summary>
        /// Prefers the asset whose name equals CnfZipName, ignoring case. Otherwise it falls back
        /// to the first ".zip" asset, and returns "" if there is no zip.
        /// </summary>
        private static string CnfAssetUrl(JsonElement release)
        {
            if (!release.TryGetProperty("assets", out var assets) || assets.ValueKind != JsonValueKind.Array) return "";
            string found = "";
            foreach (var asset in assets.EnumerateArray())
            {
                var name = JsonText(asset, "name");
                var url = JsonText(asset, "browser_download_url");
                if (!name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase)) continue;
                if (string.Equals(name, CnfZipName, StringComparison.OrdinalIgnoreCase)) return url;
                if (found.Length == 0) found = url;
            }
            return found;
        }

        /// <summary>
        /// Reads only the repository's single latest release. Both the tag and a zip URL must be
        /// present, or the method fails. On failure it clears the latest fields, sets _cnfNote and
        /// returns false.
        /// </summary>
        private async Task<bool> CnfFetchLatestAsync()
        {
            try
            {
                var release = await GetCnfApiAsync("releases/latest");
                var tag = JsonText(release, "tag_name");
                var url = CnfAssetUrl(release);
                if (tag.Length == 0 || url.Length == 0) throw new InvalidOperationException("the newest release has no larp.zip.");
                _cnfLatestTag = tag;
                _cnfLatestUrl = url;
                return true;
            }
            catch (Exception ex)
            {
                _cnfLatestTag = null;
                _cnfLatestUrl = null;
                _cnfNote = CnfReadError("Could not read the CNF release page", ex);
                return false;
            }
        }

        /// <summary>
        /// Sets _cnfBusy and a "Checking" note, then runs the fetch that matches the runner type.
        /// On success it replaces the note with a comparison against the recorded tag. On failure
        /// the fetch has already written an error note, which stays visible. The finally block
        /// always clears the busy flag and refreshes the UI.
        /// </summary>
        private async void CnfCheck_Click(object sender, RoutedEventArgs e)
        {
            if (_cnfBusy || _cnfRunning) return;
            _cnfBusy = true;
            _cnfNote = "Checking for updates...";
            UpdateCnfState();
            try
            {
                // Community and Amd both use CommunityFetchLatestAsync. Only Original uses the
                // repository's latest-release endpoint.
                bool ok = CnfIsCommunity ? await CommunityFetchLatestAsync() : await CnfFetchLatestAsync();
                if (ok)
                    _cnfNote = string.IsNullOrEmpty(CnfActiveTag)
                        ? "Latest release: " + _cnfLatestTag + ". Click Install to download it."
                        : string.Equals(_cnfLatestTag, CnfActiveTag, StringComparison.OrdinalIgnoreCase)
                            ? "Up to date (" + _cnfLatestTag + ")."
                            : $"A new release is available ({CnfActiveTag} -> {_cnfLatestTag}). Click Install to update.";
            }
            finally
            {
                _cnfBusy = false;
                UpdateCnfState();
            }
        }

        private void CnfGear_Click(object sender, RoutedEventArgs e)
        {
            // Only opens the gear popup menu. Its items handle the folder actions.
            CnfGearMenu.IsOpen = true;
        }

        private void CnfCardOriginal_Click(object sender, MouseButtonEventArgs e)
        {
            CnfSelectRunner(CnfRunner.Original);
        }

        private void CnfCardCommunity_Click(object sender, MouseButtonEventArgs e)
        {
            CnfSelectRunner(CnfRunner.Community);
        }

        private void CnfCardAmd_Click(object sender, MouseButtonEventArgs e)
        {
            CnfSelectRunner(CnfRunner.Amd);
        }

        /// <summary>
        /// A card is highlighted only while the CNF section is expanded and that card's runner is
        /// active. When collapsed, all three cards show the idle colour.
        /// </summary>
        private void UpdateCnfCards()
        {
            var idle = Hex("#E0212838");
            var active = Hex("#2563EB");
            CnfCardOriginal.Background = _cnfExpanded && CnfActive == CnfRunner.Original ? active : idle;
            CnfCardCommunity.Background = _cnfExpanded && CnfActive == CnfRunner.Community ? active : idle;
            CnfCardAmd.Background = _cnfExpanded && CnfActive == CnfRunner.Amd ? active : idle;
        }
    }
}
