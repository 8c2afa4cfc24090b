using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO.Compression;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Interop;
using System.Windows.Threading;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher
{
    public partial class MainWindow : Window
    {
        // A runner card's settings button opens the settings panel and jumps straight to
        // that runner's Launch options.
        private void OpenRunnerSettings_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as Button)?.Tag is not RunnerProfile runner)
                return;
            // Marks the routed click as handled so handlers further up the tree do not also react
            // to it.
            // Stops the click from reaching handlers on the elements that contain the button.
            e.Handled = true;

            // Custom runners are edited in place on their own card: jump to that card and
            // widen the list so its fields are visible.
            if (IsCustomId(runner.Id))
            {
                // A user-defined runner keeps its launch options in its own recipe.
                if (SettingsNavButton.IsChecked != true)
                    SettingsNavButton.IsChecked = true;
                CustomRunnersExpander.IsExpanded = true;
                // Deferred to Loaded priority so the card has been laid out after the page switch and
                // expand.
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, () => CustomRunnerCard.BringIntoView());
                return;
            }

            // Launch options need the runner installed.
            if (!RunnerInstalled(runner))
            {
                Log($"{runner.Name} is not installed yet. Install it to give it launch options.");
                return;
            }

            // Saves any pending edits before the target changes, because the save writes to
            // whichever runner is loaded at that moment.
            // Flushed before the target changes, so pending edits go to the runner they were typed
            // for.
            FlushLaunchOptionsSave();
            _launchOptionsTarget = runner;
            // Setting IsChecked to true when it already is raises no Checked event, so an open
            // settings view reloads the editor here.
            // Checking a button that is already checked raises no Checked event, so the editor must be
            // reloaded here. Otherwise Nav_Checked loads it.
            if (SettingsNavButton.IsChecked == true)
                LoadLaunchOptionsEditor();
            else
                SettingsNavButton.IsChecked = true;
            RunnerSettingsExpander.IsExpanded = true;
            // Deferred to Loaded priority so the card is scrolled to after the expander has laid
            // out its content.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, () => LaunchOptionsCard.BringIntoView());
        }

        private void LaunchOptionsRunner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes made while the editor fills the box are ignored, so loading a
            // runner is not mistaken for the user picking one.
            if (_loadingLaunchOptions || LaunchOptionsRunnerBox.SelectedItem is not RunnerProfile runner)
                return;
            // Picking the runner already shown neither saves nor reloads, so rows being edited are
            // left alone.
            // Re-picking the runner already shown is ignored, so its rows are not rebuilt.
            if (runner.Id == _launchOptionsRunner?.Id)
                return;
            // Pending edits are saved to the old runner before the new one is shown.
            // _launchOptionsRunner still points at the previous runner here, so the flush saves to it.
            FlushLaunchOptionsSave();
            ShowLaunchOptions(runner);
        }

        // Builds a variable row wired into edit-as-you-go saving. The row keeps the typed text
        // even when the name is invalid: an error shows under it and nothing is written until
        // it is fixed, so no keystroke is ever lost.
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
            // Handlers are detached so rows that are dropped stop scheduling saves. Callers update
            // the empty text themselves.
            // Unsubscribing keeps removed rows from scheduling saves later.
            foreach (var row in _envRows)
                row.PropertyChanged -= EnvRow_PropertyChanged;
            _envRows.Clear();
        }

        private void UpdateEnvRowsEmptyText()
        {
            var empty = _envRows.Count == 0;
            // The empty message and the column header never show together.
            LaunchEnvEmptyText.Visibility = empty ? Visibility.Visible : Visibility.Collapsed;
            LaunchEnvHeader.Visibility = empty ? Visibility.Collapsed : Visibility.Visible;
        }

        private void EnvRow_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName is nameof(EnvVarRow.Name) or nameof(EnvVarRow.Value))
                ScheduleLaunchOptionsSave();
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
            if ((sender as Button)?.Tag is not EnvVarRow row)
                return;
            // Detached before removal. Removing a row raises no property change, so the save is
            // scheduled here.
            row.PropertyChanged -= EnvRow_PropertyChanged;
            _envRows.Remove(row);
            UpdateEnvRowsEmptyText();
            ScheduleLaunchOptionsSave();
        }

        private void RemoveAllEnvRows_Click(object sender, RoutedEventArgs e)
        {
            if (_launchOptionsRunner is not { } runner || _envRows.Count == 0)
                return;
            if (LocBox.Show(this, $"Remove all {_envRows.Count} environment variable(s) for {runner.Name}?",
                    "Remove all variables", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            ClearEnvRows();
            // ClearEnvRows doesn't refresh the empty-list text, so that is done here.
            UpdateEnvRowsEmptyText();
            ScheduleLaunchOptionsSave();
        }

        /// <summary>Pastes a NAME=value list from the clipboard into the rows.
        /// Names already in the list take the new value; new names get new rows. Blank rows
        /// are removed first.</summary>
        private void PasteEnvList_Click(object sender, RoutedEventArgs e)
        {
            string text;
            // Reading the clipboard can throw when another program holds it open. That is treated
            // as an empty clipboard and reported as nothing to paste.
            // A clipboard read that fails counts as empty and leads to "Nothing to paste".
            try { text = Clipboard.GetText(); }
            catch { text = ""; }

            var parsed = LaunchOptionsService.ParseEnv(text, out var skipped);
            if (parsed.Count == 0)
            {
                SetLaunchOptionsStatus("Nothing to paste: copy lines like NAME=value first.", Brushes.IndianRed);
                return;
            }

            // Blank rows are dropped; pasted rows update a row with the same name (ignoring case).
            foreach (var blank in _envRows.Where(r => r.Name.Trim() == "" && r.Value.Trim() == "").ToList())
            {
                blank.PropertyChanged -= EnvRow_PropertyChanged;
                _envRows.Remove(blank);
            }
            foreach (var (name, value) in parsed)
            {
                // Matching ignores case, the same as the save. If a name appears twice in the
                // paste, the second copy updates the row the first one added, so the last value
                // wins.
                // Names match after trimming, ignoring case, which is the same rule the save uses for
                // duplicates.
                var existing = _envRows.FirstOrDefault(r => string.Equals(r.Name.Trim(), name, StringComparison.OrdinalIgnoreCase));
                if (existing != null) existing.Value = value; else AddEnvRow(name, value);
            }

            UpdateEnvRowsEmptyText();
            // Saves at once rather than waiting out the timer that the row edits just started.
            // Setting a value above starts the save timer. The forced flush stops it and writes now.
            // It also sets the status that the skipped-lines note is appended to.
            FlushLaunchOptionsSave(force: true);
            // Appends to the status the save just set, so this has to come after the flush.
            if (skipped.Count > 0)
                SetLaunchOptionsStatus(LaunchOptionsStatusText.Text + $" Skipped {skipped.Count} line(s). {skipped[0]}", Brushes.Orange);
        }

        private void CopyEnvList_Click(object sender, RoutedEventArgs e)
        {
            // Rows without a name are left out. Names are trimmed and values kept as typed, the
            // same as the save. Extra arguments go on a "#" line.
            // Rows with a blank name are left out. Rows with other problems are still copied. Names
            // are trimmed, values are not.
            var rows = _envRows.Where(r => r.Name.Trim() != "").ToList();
            var extra = LaunchOptionsArgsBox.Text.Trim();
            if (rows.Count == 0 && extra == "")
            {
                SetLaunchOptionsStatus("Nothing to copy yet.", Brushes.LightSlateGray);
                return;
            }

            var sb = new System.Text.StringBuilder();
            if (_launchOptionsRunner != null)
                sb.Append("# ").Append(_launchOptionsRunner.Name).AppendLine(" launch options");
            if (extra != "")
                sb.Append("# Extra arguments: ").AppendLine(extra);
            // Output looks like "# Name launch options", "# Extra arguments: ...", then one
            // NAME=value per line.
            foreach (var row in rows)
                sb.Append(row.Name.Trim()).Append('=').AppendLine(row.Value);
            try
            {
                Clipboard.SetText(sb.ToString());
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
            // Skipped while the editor is being filled, so loading a runner's values does not save
            // them straight back, and when no runner is shown.
            if (_loadingLaunchOptions || _launchOptionsRunner == null)
                return;
            // One timer per window, created on first use. Its tick saves through the flush, which
            // stops it, so it fires once per pause.
            if (_launchOptionsSaveTimer == null)
            {
                _launchOptionsSaveTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(400) };
                // The Tick passes force so the save runs whatever the timer state is at that
                // moment.
                _launchOptionsSaveTimer.Tick += (_, __) => FlushLaunchOptionsSave(true);
            }
            // Stopping and restarting resets the 400 ms wait, so the save runs 400 ms after the
            // last keystroke, not the first.
            // Restarting on every edit pushes the save back. Five keystrokes 100 ms apart give one
            // write, 400 ms after the last.
            _launchOptionsSaveTimer.Stop();
            _launchOptionsSaveTimer.Start();
        }

        /// <summary>Writes the pending edit now. Without <paramref name="force"/>, only when one is waiting.</summary>
        /// <summary>
        /// Reads IsEnabled before Stop clears it, so "pending" means an edit is still waiting to be
        /// saved. Stop also ends the repeating timer, so each burst of edits saves once. With
        /// force, it saves even when nothing is pending.
        /// </summary>
        private void FlushLaunchOptionsSave(bool force = false)
        {
            // A running timer means an edit is waiting to be saved.
            var pending = _launchOptionsSaveTimer?.IsEnabled == true;
            _launchOptionsSaveTimer?.Stop();
            if (pending || force)
                SaveLaunchOptions();
        }

        /// <summary>Validates the rows and saves them for the shown runner. Rows with
        /// problems are reported but kept out of the saved options.</summary>
        private void SaveLaunchOptions()
        {
            if (_launchOptionsRunner is not { } runner)
                return;

            // Names compare ignoring case, so PATH and Path count as the same variable. The first
            // row keeps it and later rows get the duplicate error.
            var env = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var skipped = 0;
            string? firstProblem = null;
            for (var i = 0; i < _envRows.Count; i++)
            {
                var row = _envRows[i];
                // Names are trimmed but values are kept as typed, so spaces inside a value
                // survive.
                var name = row.Name.Trim();
                var value = row.Value;

                // A row with neither name nor value is ignored without an error, so an empty new
                // row never counts as skipped.
                // Fully blank rows are neither saved nor reported.
                if (name == "" && value.Trim() == "")
                {
                    row.Error = null;
                    continue;
                }

                string? problem = null;
                if (name == "")
                    problem = "Add a name.";
                else if (!LaunchOptionsService.IsValidName(name))
                    problem = "A name cannot contain =.";
                else if (env.ContainsKey(name))
                    problem = "This name is already in a row above.";
                else if (LaunchOptionsService.CheckValue(value) is { } badValue)
                    problem = badValue;

                // Valid rows are saved even when other rows have problems. Invalid rows keep their
                // text on screen but stay out of the store.
                // Rows with problems stay in the list but are left out of the saved options, so the stored
                // set can hold fewer variables than are shown.
                if (problem == null)
                {
                    env[name] = value;
                    row.Error = null;
                    continue;
                }

                row.Error = problem;
                skipped++;
                // Only the first problem is reported, with a 1-based row number: index 2 shows as
                // "Row 3".
                // Row numbers are 1-based and count blank rows too, so they match the list on screen.
                firstProblem ??= $"Row {i + 1}: {problem}";
            }

            var options = new RunnerLaunchOptions
            {
                Env = env,
                ExtraArgs = LaunchOptionsArgsBox.Text.Trim()
            };
            _launchStore.Set(runner.Id, options);
            var error = _launchStore.Save();

            // Status order: a store error first, then a store notice, then skipped rows, then
            // plain success. A notice hides the skipped-row message.
            if (error != null)
                SetLaunchOptionsStatus("Not saved: " + error, Brushes.IndianRed);
            else
            {
                var summary = "Saved. " + DescribeLaunchOptions(options);
                var notice = _launchStore.TakeNotice();
                // A store notice takes the place of the skipped-rows message.
                if (notice != null)
                    SetLaunchOptionsStatus(summary + " " + notice, Brushes.Orange);
                else if (skipped > 0)
                    SetLaunchOptionsStatus($"{summary} {skipped} row(s) skipped. {firstProblem}", Brushes.Orange);
                else
                    SetLaunchOptionsStatus(summary, Brushes.LimeGreen);
            }
        }

        private static string DescribeLaunchOptions(RunnerLaunchOptions? options)
        {
            if (options == null || options.IsEmpty)
                return "No launch options. It starts normally.";
            // For example, two variables and "-dx12" give "2 variable(s), arguments: -dx12."
            // Example: "3 variable(s), arguments: -windowed."
            var summary = $"{options.Env.Count} variable(s)";
            if (!string.IsNullOrWhiteSpace(options.ExtraArgs))
                summary += ", arguments: " + options.ExtraArgs.Trim();
            return summary + ".";
        }

        private void SetLaunchOptionsStatus(string text, Brush color)
        {
            LaunchOptionsStatusText.Text = text;
            LaunchOptionsStatusText.Foreground = color;
        }

        // =================================================================
        // Storage: install sizes and caches
        // =================================================================

        private async void RefreshStorage_Click(object sender, RoutedEventArgs e)
        {
            await RefreshStorageAsync();
        }

        // Folder sizes are walked off the UI thread, one number per folder as each one finishes,
        // so the size boxes fill in progressively instead of everything waiting on the slowest
        // folder.
        private async Task RefreshStorageAsync()
        {
            // The path is read once so the same folder is shown, measured and checked.
            var cacheDir = RunnerService.PipelineCacheDir;
            PipelineCachePathText.Text = cacheDir;
            PipelineCacheLoadingText.Visibility = Visibility.Visible;
            DarnerCacheLoadingText.Visibility = Visibility.Visible;
            CnfOriginalCacheLoadingText.Visibility = Visibility.Visible;
            CnfCacheLoadingText.Visibility = Visibility.Visible;
            CnfAmdCacheLoadingText.Visibility = Visibility.Visible;
            RunnerStorageLoadingText.Visibility = Visibility.Visible;

            // Directory sizes are computed off the UI thread. Only the labels are set back on it.
            var (cacheBytes, items) = await Task.Run(() =>
            {
                var cacheBytes = RunnerService.GetDirectorySize(cacheDir);
                // List order: catalogue runners, then the three CNF folders, then custom runners
                // that have a git source.
                var items = _profiles.Where(p => !p.IsCustom).Select(StorageItemFor).ToList();
                // The CNF folders plus each custom runner that has a git source.
                items.Add(CnfStorageItem("Original CNF", CnfOriginalFolder));
                items.Add(CnfStorageItem("Larpcity (Community)", CnfCommunityFolder));
                items.Add(CnfStorageItem(AutoSaveAmd, CnfAmdFolder));
                items.AddRange(_profiles.Where(p => p.IsCustom && !string.IsNullOrWhiteSpace(p.GitUrl)).Select(StorageItemFor));
                return (cacheBytes, items);
            });

            // A missing folder shows "0 B" and disables Delete, whatever size the walk returned.
            // A missing cache folder shows "0 B" and disables deletion.
            PipelineCacheSizeText.Text = Directory.Exists(cacheDir) ? RunnerService.FormatBytes(cacheBytes) : "0 B";
            DeletePipelineCacheButton.IsEnabled = Directory.Exists(cacheDir);
            PipelineCacheLoadingText.Visibility = Visibility.Collapsed;

            RunnerStorageList.ItemsSource = items;
            RunnerStorageLoadingText.Visibility = Visibility.Collapsed;

            var darnerDir = DarnerCacheDir;
            var darnerBytes = await Task.Run(() => RunnerService.GetDirectorySize(darnerDir));
            DarnerCachePathText.Text = darnerDir;
            DarnerCacheSizeText.Text = Directory.Exists(darnerDir) ? RunnerService.FormatBytes(darnerBytes) : "0 B";
            DeleteDarnerCacheButton.IsEnabled = Directory.Exists(darnerDir);
            DarnerCacheLoadingText.Visibility = Visibility.Collapsed;

            // Each CNF cache row is measured and filled in one after another.
            await RefreshCacheRowAsync(CnfOriginalFolder, CnfOriginalCachePathText, CnfOriginalCacheSizeText, DeleteCnfOriginalCacheButton, CnfOriginalCacheLoadingText);
            await RefreshCacheRowAsync(CnfCommunityFolder, CnfCachePathText, CnfCacheSizeText, DeleteCnfCacheButton, CnfCacheLoadingText);
            await RefreshCacheRowAsync(CnfAmdFolder, CnfAmdCachePathText, CnfAmdCacheSizeText, DeleteCnfAmdCacheButton, CnfAmdCacheLoadingText);
        }

        private static RunnerStorageItem StorageItemFor(RunnerProfile profile)
        {
            var dir = RunnerService.SourceDir(profile);
            var installed = Directory.Exists(dir);
            // A missing source folder is shown as "Not installed" rather than a size.
            return new RunnerStorageItem(profile, profile.Name,
                installed ? RunnerService.FormatBytes(RunnerService.GetDirectorySize(dir)) : "Not installed", installed, "");
        }

        private static RunnerStorageItem CnfStorageItem(string name, string folder)
        {
            var installed = Directory.Exists(folder);
            // A null profile marks a CNF folder, and Location carries its path. DeleteRunner_Click
            // relies on both.
            return new RunnerStorageItem(null, name,
                installed ? RunnerService.FormatBytes(RunnerService.GetDirectorySize(folder)) : "Not installed", installed, folder);
        }

        private static async Task RefreshCacheRowAsync(string folder, TextBlock pathText, TextBlock sizeText, Button deleteButton, TextBlock loadingText)
        {
            // Only the "cache" subfolder is measured and deleted, so the CNF install itself stays.
            var cache = Path.Combine(folder, "cache");
            var bytes = await Task.Run(() => RunnerService.GetDirectorySize(cache));
            pathText.Text = cache;
            sizeText.Text = Directory.Exists(cache) ? RunnerService.FormatBytes(bytes) : "0 B";
            deleteButton.IsEnabled = Directory.Exists(cache);
            loadingText.Visibility = Visibility.Collapsed;
        }

        private async void DeleteCnfCache_Click(object sender, RoutedEventArgs e)
        {
            await DeleteCnfCacheAsync(CnfCommunityFolder, "Larpcity (Community)");
        }

        private async void DeleteCnfOriginalCache_Click(object sender, RoutedEventArgs e)
        {
            await DeleteCnfCacheAsync(CnfOriginalFolder, "Original CNF");
        }

        private async void DeleteCnfAmdCache_Click(object sender, RoutedEventArgs e)
        {
            await DeleteCnfCacheAsync(CnfAmdFolder, AutoSaveAmd);
        }

        private async Task DeleteCnfCacheAsync(string folder, string name)
        {
            try
            {
                await Task.Run(() => RunnerService.DeleteDirectorySafe(Path.Combine(folder, "cache")));
                await RefreshStorageAsync();
            }
            catch (Exception ex)
            {
                LocBox.Show("Failed to delete the " + name + " cache: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        // Darner keeps its own cache folder.
        private static string DarnerCacheDir => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "darner", "cache");

        private async void DeleteDarnerCache_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                await Task.Run(() => RunnerService.DeleteDirectorySafe(DarnerCacheDir));
                await RefreshStorageAsync();
            }
            catch (Exception ex)
            {
                LocBox.Show("Failed to delete Darner cache: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private async void DeletePipelineCache_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                await Task.Run(() => RunnerService.DeleteDirectorySafe(RunnerService.PipelineCacheDir));
                await RefreshStorageAsync();
            }
            catch (Exception ex)
            {
                LocBox.Show("Failed to delete pipeline cache: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private async void DeleteRunner_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as Button)?.Tag is not RunnerStorageItem item)
                return;

            // A CNF folder has no catalogue entry: it goes whole, install and cache together.
            if (item.Profile == null)
            {
                await DeleteCnfFolderAsync(item);
                return;
            }
            // The button's Tag carries the profile to delete.
            var profile = item.Profile;

            try
            {
                // The config entry is removed only after the folder is gone. If the delete throws,
                // the runner is still recorded as installed.
                // The files are deleted before the recorded version is removed. If deletion
                // throws, the config still holds the version.
                await Task.Run(() => RunnerService.DeleteDirectorySafe(RunnerService.SourceDir(profile)));
                // The config is saved before the refreshes, so they read the new state.
                _config.InstalledVersions.Remove(profile.Id);
                _configService.Save(_config);
                SyncCardInstallState(profile, installed: false, updateAvailable: false, checkedUpstream: false);
                // Reload the launch options editor as well.
                LoadLaunchOptionsEditor();
                await RefreshStorageAsync();
                await RefreshVersionAsync();
                await CheckAllRunnersHealthAsync();
            }
            catch (Exception ex)
            {
                LocBox.Show("Failed to delete " + profile.Name + ": " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        // Removes a CNF folder whole, once the CNF runner is no longer busy or running.
        private async Task DeleteCnfFolderAsync(RunnerStorageItem item)
        {
            var folder = item.Location;
            // An empty or already removed location does nothing and shows nothing.
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            if (_cnfBusy || _cnfRunning)
            {
                LocBox.Show("Wait until the CNF runner has finished, then delete it.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (LocBox.Show(
                    "Delete " + item.Name + "? Its whole folder is removed, including everything saved in it.\n\n" + folder,
                    "Delete", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                return;

            try
            {
                await Task.Run(() => RunnerService.DeleteDirectorySafe(folder));
                // Forget which release that side had, so the next update check installs for sure.
                if (folder == CnfCommunityFolder)
                    _config.CnfCommunityTag = "";
                else if (folder == CnfAmdFolder)
                    _config.CnfAmdTag = "";
                else
                    _config.CnfTag = "";
                _configService.Save(_config);
                await RefreshStorageAsync();
                UpdateCnfState();
            }
            catch (Exception ex)
            {
                LocBox.Show("Failed to delete " + item.Name + ": " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        // Open a link in the default browser.
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // UseShellExecute must be true on .NET 8 for a URL to open in the browser rather than
            // be started as a program.
            Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }

        // =================================================================
        // PortWatch dashboard
        // =================================================================

        private async void PortRefresh_Click(object sender, RoutedEventArgs e)
        {
            await LoadPortStatusAsync();
        }

        private async Task LoadPortStatusAsync()
        {
            // Disabled so fetches cannot overlap. The finally block re-enables it even when
            // loading fails.
            PortRefreshButton.IsEnabled = false;
            PortUpdatedText.Text = "Loading...";
            try
            {
                var status = await _portStatus.FetchAsync();
                var leader = status.Leader;

                PortUpdatedText.Text = string.IsNullOrWhiteSpace(status.UpdatedAt)
                    ? "Updated"
                    : "Updated: " + status.UpdatedAt;
                // With no leader, placeholders are shown and the bar drops to 0.
                // With no leader, the fields fall back to placeholders and the bar to 0.
                PortLeaderNameText.Text = leader?.Name ?? "-";
                PortOverallScoreText.Text = leader == null ? "--%" : leader.ScoreText;
                PortOverallProgressBar.Value = leader?.Score ?? 0;
                // The average shows one decimal, for example 87.24 as "87.2%".
                PortTop3Text.Text = $"Top 3 avg: {status.Top3Average:0.0}% · Reached: {leader?.Reached ?? "-"}";
                PortRaceList.ItemsSource = status.Race;
            }
            catch (Exception ex)
            {
                PortUpdatedText.Text = "Failed to load: " + ex.Message;
            }
            finally
            {
                PortRefreshButton.IsEnabled = true;
            }
        }

        private void PortReport_Click(object sender, RoutedEventArgs e)
        {
            OpenSite("https://portwatch.example/");
        }

        private void PortRepo_Click(object sender, RoutedEventArgs e)
        {
            // Only a non-empty string Tag is opened.
            if (sender is Button { Tag: string url } && url.Length > 0)
                OpenSite(url);
        }

        private static void OpenSite(string url)
        {
            try
            {
                Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LocBox.Show("Could not open browser: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private async void CheckLauncherUpdate_Click(object sender, RoutedEventArgs e)
        {
            CheckLauncherUpdateButton.IsEnabled = false;
            OpenReleaseButton.Visibility = Visibility.Collapsed;
            LauncherUpdateStatusText.Text = "Checking for updates...";
            LauncherUpdateStatusText.Foreground = new SolidColorBrush(Color.FromRgb(154, 169, 188));

            try
            {
                var result = await _launcherUpdates.CheckForUpdateAsync();
                SetUpdateIndicator(result.IsUpdateAvailable);
                LauncherUpdateStatusText.Text = result.Message;
                LauncherUpdateStatusText.Foreground = result.IsUpdateAvailable
                    ? Brushes.Orange
                    : result.HasRelease
                        ? Brushes.LimeGreen
                        : new SolidColorBrush(Color.FromRgb(154, 169, 188));
                _latestReleaseUrl = result.ReleaseUrl;
                // The result is kept only when an update exists. OpenRelease_Click then installs
                // it, or otherwise falls back to the release page.
                _latestUpdate = result.IsUpdateAvailable ? result : null;
                // Installing needs an available update, a download URL and self-update support.
                // Otherwise the button only opens the release page.
                OpenReleaseButton.Content = CanInstall(result) ? "Update Now" : "Open Release";
                // Shown only when an update exists and there is a download or release link to act
                // on.
                // The button appears only when there is something to install or open.
                OpenReleaseButton.Visibility = result.IsUpdateAvailable &&
                    (!string.IsNullOrWhiteSpace(result.DownloadUrl) || !string.IsNullOrWhiteSpace(result.ReleaseUrl))
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LauncherUpdateStatusText.Text = "Could not check for updates: " + ex.Message;
                LauncherUpdateStatusText.Foreground = new SolidColorBrush(Color.FromRgb(248, 113, 113));
            }
            finally
            {
                CheckLauncherUpdateButton.IsEnabled = true;
            }
        }
    }
}
