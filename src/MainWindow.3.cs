using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher
{
    public partial class MainWindow : Window
    {
        private async void RefreshStorage_Click(object sender, RoutedEventArgs e)
        {
            await RefreshStorageAsync();
        }

        private async Task RefreshStorageAsync()
        {
            var cacheDir = RunnerService.PipelineCacheDir;
            PipelineCachePathText.Text = cacheDir;
            // Directory sizes are computed off the UI thread. Only the labels are set back on it.
            var (cacheBytes, items) = await Task.Run(() =>
            {
                var cache = RunnerService.GetDirectorySize(cacheDir);
                var list = _profiles.Select(p =>
                {
                    var dir = RunnerService.SourceDir(p);
                    var size = RunnerService.GetDirectorySize(dir);
                    var installed = Directory.Exists(dir);
                    // A missing source folder is shown as "Not installed" rather than a size.
                    return new RunnerStorageItem(p, p.Name, installed ? RunnerService.FormatBytes(size) : "Not installed", installed);
                }).ToList();
                return (cache, list);
            });
            // A missing cache folder shows "0 B" and disables deletion.
            PipelineCacheSizeText.Text = Directory.Exists(cacheDir) ? RunnerService.FormatBytes(cacheBytes) : "0 B";
            DeletePipelineCacheButton.IsEnabled = Directory.Exists(cacheDir);
            RunnerStorageList.ItemsSource = items;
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
            // The button's Tag carries the profile to delete.
            if (sender is not Button btn || btn.Tag is not RunnerProfile profile) return;
            try
            {
                // The files are deleted before the recorded version is removed. If deletion
                // throws, the config still holds the version.
                await Task.Run(() => RunnerService.DeleteDirectorySafe(RunnerService.SourceDir(profile)));
                // The config is saved before the refreshes, so they read the new state.
                _config.InstalledVersions.Remove(profile.Id);
                _configService.Save(_config);
                SyncCardInstallState(profile, false);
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

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }

        private async void PortRefresh_Click(object sender, RoutedEventArgs e) => await LoadPortStatusAsync();

        private async Task LoadPortStatusAsync()
        {
            PortRefreshButton.IsEnabled = false;
            PortUpdatedText.Text = "Loading...";
            try
            {
                var report = await _portStatus.FetchAsync();
                var leader = report.Leader;
                PortUpdatedText.Text = string.IsNullOrWhiteSpace(report.UpdatedAt) ? "Updated" : "Updated: " + report.UpdatedAt;
                PortLeaderNameText.Text = leader?.Name ?? "-";
                // With no leader, the fields fall back to placeholders and the bar to 0.
                PortOverallScoreText.Text = leader == null ? "--%" : leader.ScoreText;
                PortOverallProgressBar.Value = leader?.Score ?? 0;
                PortTop3Text.Text = $"Top 3 avg: {report.Top3Average:0.0}% · Reached: {leader?.Reached ?? "-"}";
                PortRaceList.ItemsSource = report.Race;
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

        private void PortReport_Click(object sender, RoutedEventArgs e) => OpenSite("https://port-status.example/");

        private void PortRepo_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn && btn.Tag is string url && url.Length > 0) OpenSite(url);
        }

        private static void OpenSite(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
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
            LauncherUpdateStatusText.Foreground = Brushes.LightSlateGray;
            try
            {
                var res = await _launcherUpdates.CheckForUpdateAsync();
                SetUpdateIndicator(res.IsUpdateAvailable);
                LauncherUpdateStatusText.Text = res.Message;
                LauncherUpdateStatusText.Foreground = res.IsUpdateAvailable ? Brushes.Orange : (res.HasRelease ? Brushes.LimeGreen : Brushes.LightSlateGray);
                _latestReleaseUrl = res.ReleaseUrl;
                // The result is kept only when an update exists. OpenRelease_Click then installs
                // it, or otherwise falls back to the release page.
                _latestUpdate = res.IsUpdateAvailable ? res : null;
                // Installing needs an available update, a download URL and self-update support.
                // Otherwise the button only opens the release page.
                OpenReleaseButton.Content = CanInstall(res) ? "Update Now" : "Open Release";
                // The button appears only when there is something to install or open.
                OpenReleaseButton.Visibility = (res.IsUpdateAvailable && (!string.IsNullOrWhiteSpace(res.DownloadUrl) || !string.IsNullOrWhiteSpace(res.ReleaseUrl)))
                    ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LauncherUpdateStatusText.Text = "Could not check for updates: " + ex.Message;
                LauncherUpdateStatusText.Foreground = Brushes.IndianRed;
            }
            finally
            {
                CheckLauncherUpdateButton.IsEnabled = true;
            }
        }

        private async void OpenRelease_Click(object sender, RoutedEventArgs e)
        {
            var res = _latestUpdate;
            if (res != null && CanInstall(res))
            {
                CheckLauncherUpdateButton.IsEnabled = false;
                OpenReleaseButton.IsEnabled = false;
                try
                {
                    // Dispatcher.Invoke lets the progress callback update the status text from any
                    // thread.
                    await _launcherUpdates.DownloadAndApplyUpdateAsync(res, msg => Dispatcher.Invoke(() => LauncherUpdateStatusText.Text = msg));
                    System.Windows.Application.Current.Shutdown();
                }
                catch (Exception ex)
                {
                    LauncherUpdateService.LogProblem("manual update to " + res.LatestVersion + " failed: " + ex);
                    LauncherUpdateStatusText.Text = "Update failed: " + ex.Message;
                    LauncherUpdateStatusText.Foreground = Brushes.IndianRed;
                    CheckLauncherUpdateButton.IsEnabled = true;
                    OpenReleaseButton.IsEnabled = true;
                }
                // Returning here keeps the release page from also opening after an install
                // attempt.
                return;
            }
            if (!string.IsNullOrWhiteSpace(_latestReleaseUrl))
                Process.Start(new ProcessStartInfo(_latestReleaseUrl) { UseShellExecute = true });
        }

        private static bool CanInstall(LauncherUpdateResult res) => res.IsUpdateAvailable && !string.IsNullOrWhiteSpace(res.DownloadUrl) && LauncherUpdateService.CanSelfUpdate;

        private async Task AutoCheckUpdateAsync()
        {
            // The startup check is tried twice, with 3 seconds between attempts. A failed download
            // is rethrown into the catch below, so it is retried as a whole check.
            for (var attempt = 1; attempt <= 2; attempt++)
            {
                try
                {
                    var res = await _launcherUpdates.CheckForUpdateAsync();
                    SetUpdateIndicator(res.IsUpdateAvailable);
                    if (res.IsUpdateAvailable)
                    {
                        _latestReleaseUrl = res.ReleaseUrl;
                        _latestUpdate = res;
                    }
                    if (_config.AutoUpdate && res.IsUpdateAvailable && LauncherUpdateService.CanSelfUpdate)
                    {
                        // A release without a download is not retried. The loop ends here and the
                        // state is logged.
                        if (string.IsNullOrWhiteSpace(res.DownloadUrl))
                        {
                            LauncherUpdateStatusText.Text = "Update " + res.LatestVersion + " found, but its download is not ready yet.";
                            LauncherUpdateService.LogProblem("auto update: " + res.LatestVersion + " has no zip asset yet");
                            break;
                        }
                        AutoUpdateBannerText.Text = "Updating to " + res.LatestVersion + "... the launcher restarts by itself.";
                        AutoUpdateBanner.Visibility = Visibility.Visible;
                        try
                        {
                            await _launcherUpdates.DownloadAndApplyUpdateAsync(res, msg => Dispatcher.Invoke(() =>
                            {
                                AutoUpdateBannerText.Text = "Updating to " + res.LatestVersion + ": " + msg;
                                LauncherUpdateStatusText.Text = msg;
                            }));
                        }
                        catch
                        {
                            AutoUpdateBanner.Visibility = Visibility.Collapsed;
                            throw;
                        }
                        // Shutdown does not leave this method, so the break below still runs.
                        System.Windows.Application.Current.Shutdown();
                    }
                    break;
                }
                catch (Exception ex)
                {
                    LauncherUpdateService.LogProblem($"startup update check failed (attempt {attempt}): " + ex.Message);
                    if (attempt == 2)
                    {
                        LauncherUpdateStatusText.Text = "Auto Update failed: " + ex.Message;
                        break;
                    }
                    await Task.Delay(TimeSpan.FromSeconds(3));
                }
            }
        }

        private void Coffee_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://donate.example/support") { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LocBox.Show("Could not open browser: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        // ---------- language ----------

        private void Language_Changed(object sender, SelectionChangedEventArgs e)
        {
            // This ignores selection changes made while the box is being initialised or before the
            // window is loaded, so the saved language is not overwritten.
            if (_languageInit || !IsLoaded) return;
            if (LanguageBox.SelectedItem is not ComboBoxItem item || item.Tag is not string code) return;
            _config.Language = code;
            _configService.Save(_config);
            Localizer.SetLanguage(code);
        }

        private void AutoUpdate_Changed(object sender, RoutedEventArgs e)
        {
            var isOn = AutoUpdateToggle.IsChecked == true;
            AutoUpdateToggle.Content = isOn ? "Auto Update: ON" : "Auto Update: OFF";
            _config.AutoUpdate = isOn;
            _configService.Save(_config);
        }

        private void ReviewBeforeBuild_Changed(object sender, RoutedEventArgs e)
        {
            var isOn = ReviewBeforeBuildToggle.IsChecked == true;
            // Setting the toggle to its current value does nothing, so no save or refresh is done.
            if (_config.ReviewBeforeBuild == isOn) return;
            _config.ReviewBeforeBuild = isOn;
            _configService.Save(_config);
            ApplyReviewBeforeBuild();
            // The refresh is started without waiting for it, so the handler returns at once.
            _ = RefreshVersionAsync();
        }

        private void ApplyReviewBeforeBuild()
        {
            var on = _config.ReviewBeforeBuild;
            ReviewBeforeBuildToggle.Content = on
                ? "Review Before Build: ON"
                : "Review Before Build: OFF";
            UpdateSourceButton.Visibility = on ? Visibility.Visible : Visibility.Collapsed;
            InstallButton.Content = on ? "⚙  Build" : "Install / Update";
            InstallButton.ToolTip = on ? "Build the source that is already downloaded. The source is not updated." : null;
            UpdateRunnerLegendAndButtons(Selected);
        }

        private void OpenRunnerGithub_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button btn || btn.Tag is not RunnerProfile profile) return;
            var url = (profile.GitUrl ?? "").Trim();
            if (string.IsNullOrWhiteSpace(url))
            {
                LocBox.Show("No GitHub URL is set for this runner yet.", "Runners", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // A clone URL ending in ".git" is trimmed so the browser opens the repository page.
            // For example, "owner/repo.git" becomes "owner/repo".
            if (url.EndsWith(".git", StringComparison.OrdinalIgnoreCase)) url = url[..^".git".Length];
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LocBox.Show("Could not open browser: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void SyncCardInstallState(RunnerProfile profile, bool installed,
            bool updateAvailable = false, bool checkedUpstream = false)
        {
            // Broken is never downgraded to NotInstalled. UpdateAvailable only turns green when
            // upstream was actually checked and reported nothing new.
            var before = profile.HealthState;
            if (!installed && before != RunnerHealthState.NotInstalled && before != RunnerHealthState.Broken)
                profile.HealthState = RunnerHealthState.NotInstalled;
            else if (installed && before == RunnerHealthState.NotInstalled)
                profile.HealthState = updateAvailable ? RunnerHealthState.UpdateAvailable : RunnerHealthState.UpToDate;
            else if (installed && checkedUpstream && before == RunnerHealthState.UpdateAvailable && !updateAvailable)
                profile.HealthState = RunnerHealthState.UpToDate;

            // The legend and buttons are redrawn only when the state changed and the card is the
            // selected runner.
            if (profile.HealthState != before && Selected?.Id == profile.Id)
                UpdateRunnerLegendAndButtons(profile);
        }

        private async Task<bool> CanCheckRunnerUpdatesAsync()
        {
            // Callers that arrive while a probe is in flight share the same task. Once it has
            // completed, the next call probes again, so Git installed later is picked up.
            if (_gitAvailability == null || _gitAvailability.IsCompleted)
                _gitAvailability = DependencyService.IsCommandAvailableAsync("git.exe");
            var available = await _gitAvailability;
            // The missing-Git message is logged once per outage. The flag is cleared as soon as a
            // probe succeeds, so a later outage is reported again.
            if (!available && !_reportedMissingGit)
                Log("[!] Git is unavailable. Install Git or add it to PATH, then reopen AmericasLauncher to check for runner updates.");
            _reportedMissingGit = !available;
            return available;
        }

        private async Task RefreshVersionAsync()
        {
            // Each refresh takes a new ticket. After every await, a refresh whose ticket is no
            // longer current returns without touching the UI, so a slow check for a previously
            // selected runner cannot overwrite the status of the one now selected.
            var ticket = ++_refreshCounter;
            var profile = Selected;
            if (profile == null)
            {
                VersionText.Text = "Emulator version: -";
                SetStatus("", Brushes.Gray);
                return;
            }

            try
            {
                var canCheck = await CanCheckRunnerUpdatesAsync();
                if (ticket != _refreshCounter) return;
                if (!canCheck)
                {
                    VersionText.Text = RunnerInstalled(profile)
                        ? "Emulator version: " + (BuiltVersion(profile) ?? "unknown")
                        : "Emulator version: not installed";
                    SetStatus("Git is unavailable", Brushes.LightSlateGray);
                    return;
                }

                if (!RunnerInstalled(profile))
                {
                    var sourceVersion = await _runners.GetSourceVersionAsync(profile);
                    if (ticket != _refreshCounter) return;
                    // An empty source version is treated as no downloaded source.
                    if (sourceVersion != "")
                    {
                        VersionText.Text = "Source: " + sourceVersion + " · not built yet";
                        SetStatus("Downloaded, not built", Brushes.Orange);
                    }
                    else
                    {
                        VersionText.Text = "Emulator version: not installed";
                        SetStatus("Not installed", Brushes.LightSlateGray);
                    }
                    SyncCardInstallState(profile, installed: false);
                    return;
                }

                var version = await _runners.GetInstalledVersionAsync(profile);
                if (ticket != _refreshCounter) return;
                var built = BuiltVersion(profile);
                // A rebuild is needed only when both the recorded build and the source version are
                // known and differ, ignoring case. For example, build "v1.2" with source "V1.2"
                // needs nothing, while build "abc" with source "def" needs a build.
                var needsBuild = built != null && version != "" && !string.Equals(built, version, StringComparison.OrdinalIgnoreCase);
                VersionText.Text = needsBuild
                    ? "Source: " + version + " · built: " + built
                    : "Emulator version: " + (version == "" ? "unknown" : version);

                SetStatus("Checking for updates...", Brushes.LightSlateGray);
                var status = await _runners.CheckForUpdateAsync(profile);
                if (ticket != _refreshCounter) return;
                // A pending build also counts as an update, so the card stays yellow. An Unknown
                // result does not count as checked, so a failed check cannot clear a yellow card.
                SyncCardInstallState(profile, installed: true,
                    updateAvailable: status == UpdateStatus.UpdateAvailable || needsBuild,
                    checkedUpstream: status != UpdateStatus.Unknown);

                switch (status)
                {
                    case UpdateStatus.UpToDate:
                        if (needsBuild)
                            SetStatus("Source newer than build", Brushes.Orange);
                        else
                            SetStatus("Up to date", Brushes.LimeGreen);
                        break;
                    case UpdateStatus.UpdateAvailable:
                        SetStatus("New update available", Brushes.Orange);
                        break;
                    default:
                        SetStatus("Could not check for updates", Brushes.LightSlateGray);
                        break;
                }
            }
            catch
            {
                if (ticket == _refreshCounter)
                    SetStatus("Could not check for updates", Brushes.LightSlateGray);
            }
        }

        private string? BuiltVersion(RunnerProfile profile)
        {
            // A blank recorded version counts as no build.
            return _config.InstalledVersions.TryGetValue(profile.Id, out var built) && !string.IsNullOrWhiteSpace(built)
                ? built
                : null;
        }

        private bool IsMissingCustomUrl(RunnerProfile? profile) =>
            profile != null && IsCustomId(profile.Id) && string.IsNullOrWhiteSpace(CustomUrl(profile.Id));

        /// <summary>Enable/disable controls based on whether a background task is running.</summary>
        private void SetBusy(bool busy)
        {
            // A broken runner blocks Build and Update but still allows Launch. A missing custom
            // URL blocks all three.
            var broken = Selected?.HealthState == RunnerHealthState.Broken;
            var missingCustom = IsMissingCustomUrl(Selected);
            UpdateSourceButton.IsEnabled = !busy && !broken && !missingCustom;
            InstallButton.IsEnabled = !busy && !broken && !missingCustom;
            LaunchButton.IsEnabled = !busy && !missingCustom;
            RunnerBox.IsEnabled = !busy;
            Progress.IsIndeterminate = busy;
            UpdateLeilaButtons();
        }

        /// <summary>The game is running: Launch becomes Stop, and all other actions are locked.</summary>
        private void SetLaunchUi(bool active)
        {
            var broken = Selected?.HealthState == RunnerHealthState.Broken;
            var missingCustom = IsMissingCustomUrl(Selected);
            LaunchButton.Content = active ? "■  Stop Game" : "▶  Launch Game";
            // Stop must stay clickable while running, even when the custom URL is missing.
            LaunchButton.IsEnabled = active || !missingCustom;
            UpdateSourceButton.IsEnabled = !active && !broken && !missingCustom;
            InstallButton.IsEnabled = !active && !broken && !missingCustom;
            RunnerBox.IsEnabled = !active;
            Progress.IsIndeterminate = active;
            UpdateLeilaButtons();
        }

        private void EndLaunch(CancellationTokenSource cts)
        {
            // Only the launch that owns the current token may clear the shared launch state and
            // dispose the token.
            if (_launchCts != cts) return; // a newer launch has taken over
            _launchCts = null;
            _launchProfile = null;
            _runningProcess = null;
            SetLogInputSender(null);
            cts.Dispose();
            SetLaunchUi(false);
        }

        private void StopGame()
        {
            // The token and profile are captured first, because EndLaunch clears the fields.
            var cts = _launchCts;
            var profile = _launchProfile;
            if (cts == null) return;

            Log("Stopping...");
            LaunchButton.IsEnabled = false;
            // The token may already have been disposed by EndLaunch.
            try { cts.Cancel(); } catch (ObjectDisposedException) { }
            // Kill(true) also ends the child processes of the launched process.
            try { _runningProcess?.Kill(true); } catch { /* already exited */ }
            if (profile != null)
            {
                // This catches runner processes that are outside the launched process tree.
                var n = RunnerService.KillRunnerProcesses(profile);
                if (n > 0) Log($"Closed {n} background {profile.Name} process(es).");
            }
            Log("Stopped.");
            EndLaunch(cts);
        }

        private async Task CheckAllRunnersHealthAsync()
        {
            if (!await CanCheckRunnerUpdatesAsync()) return;
            // All launch profiles are checked concurrently. One failing check faults the whole
            // WhenAll.
            await Task.WhenAll(_launchProfiles.Select(async p =>
            {
                var state = await _runners.CheckHealthAsync(p);
                // Upstream may be current while the local build lags the downloaded source, so the
                // recorded build is compared with the source version as well.
                if (state == RunnerHealthState.UpToDate)
                {
                    var built = BuiltVersion(p);
                    if (built != null)
                    {
                        var sourceVersion = await _runners.GetSourceVersionAsync(p);
                        if (sourceVersion != "" && !string.Equals(sourceVersion, built, StringComparison.OrdinalIgnoreCase))
                            state = RunnerHealthState.UpdateAvailable;
                    }
                }
                // Dispatcher.Invoke keeps the state change and the legend update on the UI thread,
                // wherever the continuation resumes.
                Dispatcher.Invoke(() =>
                {
                    p.HealthState = state;
                    if (Selected?.Id == p.Id) UpdateRunnerLegendAndButtons(p);
                });
            }));
        }

        private void UpdateRunnerLegendAndButtons(RunnerProfile? profile)
        {
            if (profile == null)
            {
                RunnerColorLegendText.Text = "Please select a runner";
                UpdateSourceButton.IsEnabled = false;
                InstallButton.IsEnabled = false;
                return;
            }

            var build = _config.ReviewBeforeBuild;
            RunnerColorLegendText.Text = profile.HealthState switch
            {
                RunnerHealthState.UpToDate => "Green: Runner is installed and up to date.",
                RunnerHealthState.Broken => "Red: Runner repository was deleted or is no longer working.",
                RunnerHealthState.UpdateAvailable => build
                    ? "Yellow: New source upstream (Update Source), or downloaded but not built yet (Build)."
                    : "Yellow: Runner is installed, but an update is available.",
                _ => build ? "Black: Runner is not built yet." : "Black: Runner is not installed yet."
            };

            var missingCustom = IsMissingCustomUrl(profile);
            // Progress.IsIndeterminate doubles as the busy flag, because SetBusy and SetLaunchUi
            // both set it.
            var canAct = profile.HealthState != RunnerHealthState.Broken && !Progress.IsIndeterminate && !missingCustom;
            UpdateSourceButton.IsEnabled = canAct;
            InstallButton.IsEnabled = canAct;
            LaunchButton.IsEnabled = !Progress.IsIndeterminate && !missingCustom;
        }

        private void BrowseFolder_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFolderDialog { Title = Localizer.T("Select the game folder") };
            if (dialog.ShowDialog() == true)
            {
                GameFolderBox.Text = _config.GameFolder = dialog.FolderName;
                _configService.Save(_config);
                UpdateMissingPathsBanner();
            }
        }

        private void BrowseExe_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = Localizer.T("Select the game exe (Game.exe)"),
                Filter = "Game executable (*.exe)|*.exe|All files|*.*"
            };
            if (!string.IsNullOrWhiteSpace(_config.GameFolder) && Directory.Exists(_config.GameFolder))
                dialog.InitialDirectory = _config.GameFolder;
            if (dialog.ShowDialog() == true)
            {
                GameExeBox.Text = _config.GameExe = dialog.FileName;
                // The game folder is derived from the exe only when no folder is set yet.
                if (string.IsNullOrWhiteSpace(_config.GameFolder))
                    GameFolderBox.Text = _config.GameFolder = Path.GetDirectoryName(dialog.FileName) ?? "";
                _configService.Save(_config);
                UpdateMissingPathsBanner();
            }
        }


        private async void UpdateSource_Click(object sender, RoutedEventArgs e)
        {
            var profile = Selected;
            if (profile == null) return;

            SetBusy(true);
            try
            {
                var success = await _runners.UpdateSourceAsync(profile, Log, true);
                // The runner is remembered as selected even when the source update did not
                // succeed.
                _config.SelectedRunnerId = profile.Id;
                _configService.Save(_config);

                if (!success)
                    Log("Source update did not finish. Check the messages above.");
                await RefreshVersionAsync();
                await CheckAllRunnersHealthAsync();
            }
            catch (Exception ex)
            {
                Log("ERROR: " + ex.Message);
            }
            finally
            {
                SetBusy(false);
            }
        }
    }
}
