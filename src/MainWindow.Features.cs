using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher
{
    public partial class MainWindow : Window
    {
        private async void OpenRelease_Click(object sender, RoutedEventArgs e)
        {
            // Copied once so a background check replacing _latestUpdate mid-click cannot change
            // which update is applied.
            var update = _latestUpdate;
            if (update != null && CanInstall(update))
            {
                // Both buttons stay off during the download. They come back only on failure, since
                // success shuts the launcher down.
                CheckLauncherUpdateButton.IsEnabled = false;
                OpenReleaseButton.IsEnabled = false;
                try
                {
                    // Progress may arrive off the UI thread, so each message goes through the
                    // dispatcher.
                    // Dispatcher.Invoke lets the progress callback update the status text from any
                    // thread.
                    await _launcherUpdates.DownloadAndApplyUpdateAsync(update, msg =>
                        Dispatcher.Invoke(() => LauncherUpdateStatusText.Text = msg));
                    System.Windows.Application.Current.Shutdown();
                }
                catch (Exception ex)
                {
                    LauncherUpdateService.LogProblem("manual update to " + update.LatestVersion + " failed: " + ex);
                    LauncherUpdateStatusText.Text = "Update failed: " + ex.Message;
                    LauncherUpdateStatusText.Foreground = new SolidColorBrush(
                        System.Windows.Media.Color.FromRgb(248, 113, 113));
                    CheckLauncherUpdateButton.IsEnabled = true;
                    OpenReleaseButton.IsEnabled = true;
                }
                // Returns so that neither a finished nor a failed install also opens the release
                // page.
                // Returning here keeps the release page from also opening after an install
                // attempt.
                return;
            }

            // Without an installable update, the release page is opened in the browser instead.
            if (!string.IsNullOrWhiteSpace(_latestReleaseUrl))
                Process.Start(new ProcessStartInfo(_latestReleaseUrl) { UseShellExecute = true });
        }

        /// <summary>
        /// Self-install needs all three: a newer version, a download URL, and a launcher that can
        /// replace itself.
        /// </summary>
        private static bool CanInstall(LauncherUpdateResult res)
            => res.IsUpdateAvailable
               && !string.IsNullOrWhiteSpace(res.DownloadUrl)
               && LauncherUpdateService.CanSelfUpdate;

        // Launcher Auto Update: two attempts with a 3 s back-off, then stays quiet. When an
        // update is found and Auto Update is on, a banner shows the progress while it
        // downloads, swaps files, and restarts.
        private async Task AutoCheckUpdateAsync()
        {
            // The startup check is tried twice, with 3 seconds between attempts. A failed download
            // is rethrown into the catch below, so it is retried as a whole check.
            for (int attempt = 1; attempt <= 2; attempt++)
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

                    if (_config.AutoUpdate && res.IsUpdateAvailable
                        && LauncherUpdateService.CanSelfUpdate)
                    {
                        // A release without a download is not retried. The loop ends here and the
                        // state is logged.
                        if (string.IsNullOrWhiteSpace(res.DownloadUrl))
                        {
                            LauncherUpdateStatusText.Text =
                                $"Update {res.LatestVersion} found, but its download is not ready yet.";
                            LauncherUpdateService.LogProblem(
                                $"auto update: {res.LatestVersion} has no zip asset yet");
                        }
                        else
                        {
                            AutoUpdateBannerText.Text = $"Updating to {res.LatestVersion}... the launcher restarts by itself.";
                            AutoUpdateBanner.Visibility = Visibility.Visible;
                            try
                            {
                                await _launcherUpdates.DownloadAndApplyUpdateAsync(res,
                                    msg => Dispatcher.Invoke(() =>
                                    {
                                        AutoUpdateBannerText.Text = $"Updating to {res.LatestVersion}: {msg}";
                                        LauncherUpdateStatusText.Text = msg;
                                    }));
                            }
                            catch
                            {
                                AutoUpdateBanner.Visibility = Visibility.Collapsed;
                                // Rethrown so the outer catch counts a failed download as a failed
                                // attempt. The whole check and download are then retried once
                                // after the delay.
                                throw;
                            }
                            // Reached only when the download and swap returned without throwing.
                            // Shutdown does not leave this method, so the break below still runs.
                            System.Windows.Application.Current.Shutdown();
                        }
                    }
                    // Leaves after the first attempt that did not throw, whether or not an update
                    // was found or applied.
                    break;
                }
                catch (Exception ex)
                {
                    LauncherUpdateService.LogProblem($"startup update check failed (attempt {attempt}): {ex.Message}");
                    if (attempt == 2)
                    {
                        LauncherUpdateStatusText.Text = "Auto Update failed: " + ex.Message;
                        break;
                    }
                    // The delay only runs between the first and second attempt.
                    await Task.Delay(TimeSpan.FromSeconds(3));
                }
            }
        }
        private void Coffee_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://donate.example/launcher")
                    { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LocBox.Show("Could not open browser: " + ex.Message, "Error",
                    icon: MessageBoxImage.Error);
            }
        }

        // ---------- language ----------

        private void Language_Changed(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Ignores selection changes raised while the language box is being filled, and any
            // that arrive before the window has loaded.
            // This ignores selection changes made while the box is being initialised or before the
            // window is loaded, so the saved language is not overwritten.
            if (_languageInit || !IsLoaded) return;
            if (!(LanguageBox.SelectedItem is System.Windows.Controls.ComboBoxItem item)) return;
            if (!(item.Tag is string lang)) return;

            _config.Language = lang;
            _configService.Save(_config);
            Localizer.SetLanguage(lang);
            UpdateRecommendedText();
            // A disabled Open button means the path box holds the placeholder text rather than a
            // found path, so only then is it retranslated.
            if (!CnfSaveOpenButton.IsEnabled)
            {
                CnfSavePathBox.Text = Localizer.T("Not found yet. Start CNF once so its data\\TITLE_ID\\saves folder is created, then press Refresh.");
                CnfSavePathBox.FlowDirection = Localizer.RightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            }
        }
        private void AutoUpdate_Changed(object sender, RoutedEventArgs e)
        {
            bool on = AutoUpdateToggle.IsChecked == true;
            AutoUpdateToggle.Content = on ? "Auto Update: ON" : "Auto Update: OFF";
            _config.AutoUpdate = on;
            _configService.Save(_config);
        }

        private void DiscordRpc_Changed(object sender, RoutedEventArgs e)
        {
            // This handler can fire while the window is being built, before the config is loaded.
            if (_config == null) return;
            bool on = DiscordRpcToggle.IsChecked == true;
            DiscordRpcToggle.Content = on ? "Discord RPC: ON" : "Discord RPC: OFF";
            if (_config.DiscordRpcEnabled == on)
            {
                // Config already has this value; the service is still told about it.
                DiscordRpcService.SetEnabled(on);
                return;
            }
            _config.DiscordRpcEnabled = on;
            _configService.Save(_config);
            DiscordRpcService.SetEnabled(on);
        }
        private void ReviewBeforeBuild_Changed(object sender, RoutedEventArgs e)
        {
            bool on = ReviewBeforeBuildToggle.IsChecked == true;
            // An unchanged value saves nothing and starts no refresh.
            // Setting the toggle to its current value does nothing, so no save or refresh is done.
            if (_config.ReviewBeforeBuild == on) return;
            _config.ReviewBeforeBuild = on;
            _configService.Save(_config);
            ApplyReviewBeforeBuild();
            // Not awaited. The ticket in RefreshVersionAsync drops it if a newer refresh starts.
            // The refresh is started without waiting for it, so the handler returns at once.
            _ = RefreshVersionAsync();
        }

        private void ShowPreLaunchTips_Changed(object sender, RoutedEventArgs e)
        {
            if (_config == null) return;
            bool on = ShowPreLaunchTipsToggle.IsChecked == true;
            if (_config.ShowPreLaunchTips == on) return;
            _config.ShowPreLaunchTips = on;
            _configService.Save(_config);
            ApplyShowPreLaunchTips();
        }

        private void ApplyShowPreLaunchTips()
        {
            ShowPreLaunchTipsToggle.Content = _config.ShowPreLaunchTips
                ? "Show Pre-launch Tips: ON" : "Show Pre-launch Tips: OFF";
        }

        private void ApplyReviewBeforeBuild()
        {
            // With review on, the Update Source button is shown and the install button is
            // Build: it compiles what is already downloaded without updating the source.
            bool review = _config.ReviewBeforeBuild;
            ReviewBeforeBuildToggle.Content = review
                ? "Review Before Build: ON" : "Review Before Build: OFF";
            UpdateSourceButton.Visibility = review ? Visibility.Visible : Visibility.Collapsed;
            InstallButton.Content = review ? "⚙  Build" : "Install / Update";
            InstallButton.ToolTip = review ? "Build the source that is already downloaded. The source is not updated." : null;
            UpdateRunnerLegendAndButtons(Selected);
        }
        private List<RunnerLink> BuildRunnerLinks()
        {
            var links = new List<RunnerLink>();

            // Custom runners are listed first. Without a URL, the placeholder text fills the
            // second slot and an empty string the last, so clicking the entry shows the "no URL"
            // message.
            foreach (var custom in _profiles.Where(p => p.IsCustom))
            {
                string url = (custom.GitUrl ?? "").Trim();
                links.Add(new RunnerLink(custom.Name,
                    url.Length == 0 ? "No GitHub URL set yet. Set it in Custom Runners above." : url, url));
            }

            var builtIn = new[]
            {
                ("Darner", "https://git.example/runner-dev-1/Darner"),
                ("FoxHound", FoxHoundPage),
                ("ReVIctory", "https://git.example/runner-dev-2/ReVIctory"),
                (AutoSaveCnf, CnfPage),
                ("Leila", "https://git.example/runner-dev-3/Leila"),
                ("VIctory - SandBar", "https://git.example/runner-dev-4/VIctory"),
            };
            foreach (var (name, url) in builtIn)
                links.Add(new RunnerLink(name, url, url));

            return links;
        }

        /// <summary>
        /// Rebuilt on each expand so edits to custom runners show up.
        /// </summary>
        private void RunnersExpander_Expanded(object sender, RoutedEventArgs e)
            => RunnersDirectoryList.ItemsSource = BuildRunnerLinks();
        private void OpenRunnerGithub_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is Button btn) || !(btn.Tag is RunnerLink link)) return;

            // Trimmed before the check so a URL of only spaces counts as missing.
            string url = link.Url.Trim();
            if (string.IsNullOrWhiteSpace(url))
            {
                LocBox.Show("No GitHub URL is set for this runner yet.", "Runners",
                    icon: MessageBoxImage.Information);
                return;
            }

            // Turn the stored git-clone URL back into a browsable repo page: strip ".git"
            // so e.g. https://github.com/user/repo.git opens at https://github.com/user/repo.
            // A clone URL ending in ".git" is trimmed so the browser opens the repository page.
            // For example, "owner/repo.git" becomes "owner/repo".
            if (url.EndsWith(".git", StringComparison.OrdinalIgnoreCase))
                url = url[..^4];

            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LocBox.Show("Could not open browser: " + ex.Message, "Error",
                    icon: MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Rules: a card that is not installed becomes NotInstalled unless it is Broken.
        /// An installed NotInstalled card takes its state from updateAvailable. A yellow card turns
        /// green only after a real upstream check found nothing. An installed green card is not
        /// turned yellow here.
        /// </summary>
        private void SyncCardInstallState(RunnerProfile profile, bool installed,
            bool updateAvailable = false, bool checkedUpstream = false)
        {
            // Broken is never downgraded to NotInstalled. UpdateAvailable only turns green when
            // upstream was actually checked and reported nothing new.
            var health = profile.HealthState;
            if (!installed && health != RunnerHealthState.NotInstalled && health != RunnerHealthState.Broken)
                profile.HealthState = RunnerHealthState.NotInstalled;
            else if (installed && health == RunnerHealthState.NotInstalled)
                profile.HealthState = updateAvailable ? RunnerHealthState.UpdateAvailable : RunnerHealthState.UpToDate;
            else if (installed && checkedUpstream
                && health == RunnerHealthState.UpdateAvailable && !updateAvailable)
                profile.HealthState = RunnerHealthState.UpToDate;

            // Buttons are redrawn only when the state moved and the card is the selected one.
            // The legend and buttons are redrawn only when the state changed and the card is the
            // selected runner.
            if (profile.HealthState != health && Selected?.Id == profile.Id)
                UpdateRunnerLegendAndButtons(profile);
        }

        private async Task<bool> CanCheckRunnerUpdatesAsync()
        {
            // Concurrent callers share one in-flight git probe. Once it has finished, the next
            // call probes again, so availability is re-read rather than kept for the session.
            // Callers that arrive while a probe is in flight share the same task. Once it has
            // completed, the next call probes again, so Git installed later is picked up.
            if (_gitAvailability == null || _gitAvailability.IsCompleted)
                _gitAvailability = DependencyService.IsCommandAvailableAsync("git.exe");
            bool available = await _gitAvailability;
            if (!available && !_reportedMissingGit)
                Log("[!] Git is unavailable. Install Git or add it to PATH, then reopen AmericasLauncher to check for runner updates.");
            // The missing-git warning is logged once per stretch of unavailability. The flag
            // clears when git is found, so a later loss logs again.
            // The missing-Git message is logged once per outage. The flag is cleared as soon as a
            // probe succeeds, so a later outage is reported again.
            _reportedMissingGit = !available;
            return available;
        }
        private async Task RefreshVersionAsync()
        {
            // Each refresh takes a ticket. After every await the method quits if a newer refresh
            // has started, so a slow check for one runner never overwrites the text for a runner
            // selected since.
            // Each refresh takes a new ticket. After every await, a refresh whose ticket is no
            // longer current returns without touching the UI, so a slow check for a previously
            // selected runner cannot overwrite the status of the one now selected.
            int ticket = ++_refreshCounter;
            var profile = Selected;
            // With no runner selected, the status line is cleared.
            if (profile == null) { VersionText.Text = "Emulator version: -"; SetStatus("", Brushes.Gray); return; }
            try
            {
                bool git = await CanCheckRunnerUpdatesAsync();
                if (ticket != _refreshCounter) return;
                if (!git)
                {
                    VersionText.Text = RunnerInstalled(profile)
                        ? "Emulator version: " + (BuiltVersion(profile) ?? "unknown")
                        : "Emulator version: not installed";
                    SetStatus("Git is unavailable", Brushes.LightSlateGray);
                    return;
                }
                if (!RunnerInstalled(profile))
                {
                    // An empty string means no source has been downloaded.
                    // An empty source version is treated as no downloaded source.
                    var src = await _runners.GetSourceVersionAsync(profile);
                    if (ticket != _refreshCounter) return;
                    if (src != "") { VersionText.Text = $"Source: {src} · not built yet"; SetStatus("Downloaded, not built", Brushes.Orange); }
                    else { VersionText.Text = "Emulator version: not installed"; SetStatus("Not installed", Brushes.LightSlateGray); }
                    SyncCardInstallState(profile, installed: false);
                    return;
                }
                var ver = await _runners.GetInstalledVersionAsync(profile);
                if (ticket != _refreshCounter) return;
                // Source <-> build comparison: what the work folder holds against the
                // recorded build version.
                string? built = BuiltVersion(profile);
                // A build is needed only when a build was recorded, the source reports a version,
                // and the two differ ignoring case. Built "v1.2" with source "v1.3" shows "Source:
                // v1.3 · built: v1.2", while "V1.2" against "v1.2" counts as built.
                // A rebuild is needed only when both the recorded build and the source version are
                // known and differ, ignoring case. For example, build "v1.2" with source "V1.2"
                // needs nothing, while build "abc" with source "def" needs a build.
                bool needsBuild = built != null && ver != ""
                    && !string.Equals(built, ver, StringComparison.OrdinalIgnoreCase);
                VersionText.Text = needsBuild
                    ? $"Source: {ver} · built: {built}"
                    : "Emulator version: " + (ver == "" ? "unknown" : ver);
                SetStatus("Checking for updates...", Brushes.LightSlateGray);
                var status = await _runners.CheckForUpdateAsync(profile);
                if (ticket != _refreshCounter) return;
                // needsBuild counts as an update. checkedUpstream is false when the check returned
                // Unknown, so a failed check never clears a yellow card.
                // A pending build also counts as an update, so the card stays yellow. An Unknown
                // result does not count as checked, so a failed check cannot clear a yellow card.
                SyncCardInstallState(profile, installed: true,
                    updateAvailable: status == UpdateStatus.UpdateAvailable || needsBuild,
                    checkedUpstream: status != UpdateStatus.Unknown);
                switch (status)
                {
                    case UpdateStatus.UpToDate:
                        if (needsBuild)
                            SetStatus($"Source newer than build", Brushes.Orange);
                        else
                            SetStatus("Up to date", Brushes.LimeGreen);
                        break;
                    case UpdateStatus.UpdateAvailable: SetStatus("New update available", Brushes.Orange); break;
                    default:                          SetStatus("Could not check for updates", Brushes.LightSlateGray); break;
                }
            }
            catch
            {
                // Errors are reported only by the refresh that is still current. A superseded one
                // fails silently.
                if (ticket == _refreshCounter) SetStatus("Could not check for updates", Brushes.LightSlateGray);
            }
        }
        /// <summary>
        /// A blank recorded version counts as no build record.
        /// </summary>
        private string? BuiltVersion(RunnerProfile profile)
            // A blank recorded version counts as no build.
            => _config.InstalledVersions.TryGetValue(profile.Id, out var v) && !string.IsNullOrWhiteSpace(v) ? v : null;
        private bool IsMissingCustomUrl(RunnerProfile? profile) =>
            profile != null && IsCustomId(profile.Id) && string.IsNullOrWhiteSpace(CustomUrl(profile.Id));
        /// <summary>Enable/disable controls based on whether a background task is running.</summary>
        private void SetBusy(bool busy)
        {
            // A broken runner blocks Build and Update but still allows Launch. A missing custom
            // URL blocks all three.
            bool broken = Selected?.HealthState == RunnerHealthState.Broken;
            // A custom runner with no URL yet is locked entirely until the URL is filled in.
            bool noUrl = IsMissingCustomUrl(Selected);
            UpdateSourceButton.IsEnabled = !busy && !broken && !noUrl;
            InstallButton.IsEnabled = !busy && !broken && !noUrl;
            // A broken runner does not lock Launch. Only Build and Update Source are locked for
            // it.
            LaunchButton.IsEnabled = !busy && !noUrl;
            RunnerBox.IsEnabled = !busy;
            Progress.IsIndeterminate = busy;
            UpdateLeilaButtons();
        }
        /// <summary>The game is running: Launch becomes Stop, and all other actions are locked.</summary>
        private void SetLaunchUi(bool active)
        {
            bool broken = Selected?.HealthState == RunnerHealthState.Broken;
            bool noUrl = IsMissingCustomUrl(Selected);
            LaunchButton.Content = active ? "■  Stop Game" : "▶  Launch Game";
            // While a game runs this is the Stop button, so it stays enabled even for a custom
            // runner without a URL.
            // Stop must stay clickable while running, even when the custom URL is missing.
            LaunchButton.IsEnabled = active || !noUrl;
            UpdateSourceButton.IsEnabled = !active && !broken && !noUrl;
            InstallButton.IsEnabled = !active && !broken && !noUrl;
            RunnerBox.IsEnabled = !active;
            Progress.IsIndeterminate = active;
            UpdateLeilaButtons();
        }
        private void EndLaunch(CancellationTokenSource cts)
        {
            // Only the launch that owns the current token source may tear down. A repeated call
            // with the same source, or one from an earlier launch, returns here, so nothing is
            // disposed twice and a newer launch's state is kept.
            // Only the launch that owns the current token may clear the shared launch state and
            // dispose the token.
            if (!ReferenceEquals(_launchCts, cts)) return;
            _launchCts = null;
            _launchProfile = null;
            _runningProcess = null;
            SetLogInputSender(null);
            // Disposed only after the field is cleared, so StopGame never picks this source up
            // again.
            cts.Dispose();
            SetLaunchUi(false);
            DiscordRpcService.ClearBuild();
        }

        // The build name shown in Discord: the "nvidia" runner is shown as Darner, others
        // by their name, or by their id when they have no name.
        private static string DiscordBuildName(RunnerProfile profile)
            => profile.Id == "nvidia" ? "Darner" : (string.IsNullOrWhiteSpace(profile.Name) ? profile.Id : profile.Name);
        private void StopGame()
        {
            // Fields are copied first because EndLaunch clears them at the end.
            // The token and profile are captured first, because EndLaunch clears the fields.
            var cts = _launchCts;
            var profile = _launchProfile;
            if (cts == null) return;
            Log("Stopping...");
            LaunchButton.IsEnabled = false;
            // The source may already be disposed by an earlier teardown. Cancelling it then
            // throws, and that is ignored.
            // The token may already have been disposed by EndLaunch.
            try { cts.Cancel(); } catch (ObjectDisposedException) { }
            // Kills the whole tree. Failures are ignored so the rest of the cleanup still runs.
            // Kill(true) also ends the child processes of the launched process.
            try { _runningProcess?.Kill(entireProcessTree: true); } catch { }
            if (profile != null)
            {
                // Catches runner processes left outside the launched tree.
                // This catches runner processes that are outside the launched process tree.
                int killed = RunnerService.KillRunnerProcesses(profile);
                if (killed > 0) Log($"Closed {killed} background {profile.Name} process(es).");
            }
            Log("Stopped.");
            EndLaunch(cts);
        }
        private async Task CheckAllRunnersHealthAsync()
        {
            // Without git the probes cannot run, so back out quietly.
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
                    // A fetched-but-unbuilt source makes the build stale, so compare source
                    // against the recorded build before promising "Up to date".
                    string? built = BuiltVersion(p);
                    if (built != null)
                    {
                        // An empty source version means nothing is downloaded, which leaves the
                        // state green.
                        string src = await _runners.GetSourceVersionAsync(p);
                        if (src != "" && !string.Equals(src, built, StringComparison.OrdinalIgnoreCase))
                            state = RunnerHealthState.UpdateAvailable;
                    }
                }
                // Probes run concurrently, and each result is written on the UI thread. If one
                // probe throws, the others still finish, but the returned task faults.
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

            bool review = _config.ReviewBeforeBuild;
            RunnerColorLegendText.Text = profile.HealthState switch
            {
                RunnerHealthState.UpToDate => "Green: Runner is installed and up to date.",
                RunnerHealthState.Broken => "Red: Runner repository was deleted or is no longer working.",
                RunnerHealthState.UpdateAvailable => review
                    ? "Yellow: New source upstream (Update Source), or downloaded but not built yet (Build)."
                    : "Yellow: Runner is installed, but an update is available.",
                _ => review
                    ? "Black: Runner is not built yet."
                    : "Black: Runner is not installed yet.",
            };

            bool missingUrl = IsMissingCustomUrl(profile);
            // Progress.IsIndeterminate doubles as the busy flag, because SetBusy and SetLaunchUi
            // both set it.
            // Clickable unless the runner is broken, the download is still running, or a
            // custom runner has no GitHub URL yet.
            bool downloadable = profile.HealthState != RunnerHealthState.Broken
                                && !Progress.IsIndeterminate
                                && !missingUrl;
            UpdateSourceButton.IsEnabled = downloadable;
            InstallButton.IsEnabled = downloadable;
            // Only a busy runner or a custom runner without a URL stops a launch. While a game
            // runs this is the Stop button, so it stays enabled, as SetLaunchUi sets it.
            LaunchButton.IsEnabled = _launchCts != null || (!Progress.IsIndeterminate && !missingUrl);
        }

        // ----- Folder / EXE pickers -----
        private void BrowseFolder_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.OpenFolderDialog { Title = Localizer.T("Select the game folder") };
            if (dlg.ShowDialog() == true)
            {
                GameFolderBox.Text = _config.GameFolder = dlg.FolderName;
                _configService.Save(_config);
                UpdateOneClickState();
                UpdateMissingPathsBanner();
            }
        }

        private void BrowseExe_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog
            {
                Title = Localizer.T("Select the game exe (Game.exe)"),
                Filter = Localizer.T("Game executable (*.exe)") + "|*.exe|" + Localizer.T("All files") + "|*.*"
            };
            if (!string.IsNullOrWhiteSpace(_config.GameFolder) && System.IO.Directory.Exists(_config.GameFolder))
                dlg.InitialDirectory = _config.GameFolder;

            if (dlg.ShowDialog() == true)
            {
                GameExeBox.Text = _config.GameExe = dlg.FileName;
                UpdateOneClickState();
                // The folder is filled from the exe only when none is set yet. An existing folder
                // is kept.
                // The game folder is derived from the exe only when no folder is set yet.
                if (string.IsNullOrWhiteSpace(_config.GameFolder))
                    GameFolderBox.Text = _config.GameFolder = System.IO.Path.GetDirectoryName(dlg.FileName) ?? "";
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
                bool ok = await _runners.UpdateSourceAsync(profile, Log, true);
                // The runner is remembered as selected even when the source update did not
                // succeed.
                _config.SelectedRunnerId = profile.Id;
                _configService.Save(_config);
                if (!ok) Log("Source update did not finish. Check the messages above.");
                await RefreshVersionAsync();
                await CheckAllRunnersHealthAsync();
            }
            catch (Exception ex) { Log("ERROR: " + ex.Message); }
            finally { SetBusy(false); }
        }
        private async void Install_Click(object sender, RoutedEventArgs e)
        {
            var profile = Selected;
            if (profile == null) return;
            // Leila has its own installer and skips the busy state and the saved selection below.
            if (IsLeila(profile))
            {
                await LeilaInstallAsync(null, null);
                return;
            }
            SetBusy(true);
            try
            {
                bool ok;
                // With review on, only what is already downloaded is built, and the source is not
                // fetched.
                if (_config.ReviewBeforeBuild)
                    ok = await _runners.BuildAsync(profile, _config, Log);
                else
                    ok = await _runners.InstallOrUpdateAsync(profile, _config, Log);
                
                // The runner is remembered as selected even when setup failed.
                // The selection is saved even when setup fails.
                _config.SelectedRunnerId = profile.Id;
                _configService.Save(_config);
                if (ok)
                {
                    Log("Done. You can launch the game now.");
                    if (!string.IsNullOrWhiteSpace(profile.Notes)) Log("NOTE: " + profile.Notes);
                }
                else Log("Setup did not finish. Check the messages above.");
                await RefreshVersionAsync();
                await CheckAllRunnersHealthAsync();
            }
            catch (Exception ex) { Log("ERROR: " + ex.Message); }
            finally { SetBusy(false); }
        }
        private bool ConfirmBeforeLaunch()
        {
            // With tips off, the launch goes ahead with no dialog.
            if (!_config.ShowPreLaunchTips) return true;
            const string tips =
                "Before the game starts:\n\n" +
                "• The Pipeline option no longer exists. The game already collects its cache " +
                "while you play. By the second or third time you play, the pipelines are built.\n\n" +
                "• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version.\n\n" +
                "• Using each runner's recommended settings is advised. You can see the " +
                "recommended settings and what they do in Settings.";
            var dontShow = new CheckBox
            {
                Content = Localizer.T("Don't show this again"),
                Foreground = Hex("#CBD5E1"), Margin = new Thickness(0, 6, 0, 0)
            };
            var start = new Button
            {
                Content = Localizer.T("Launch"), Style = (Style)FindResource("PatriotBlueButton"),
                Padding = new Thickness(22, 8, 22, 8), IsDefault = true, Margin = new Thickness(0, 0, 8, 0)
            };
            var cancel = new Button
            {
                Content = Localizer.T("Cancel"), Style = (Style)FindResource("SecondaryButton"),
                Padding = new Thickness(18, 8, 18, 8), IsCancel = true
            };
            var win = NewDialog(Localizer.T("Before you launch"), 560, 420);
            bool launch = false;
            // Only Launch sets the result. Cancel, Esc and closing the window all return false.
            start.Click += (_, _) => { launch = true; win.Close(); };
            cancel.Click += (_, _) => win.Close();
            win.Content = DialogLayout([Txt(Localizer.T(tips), 13, "#CBD5E1"), dontShow], [start, cancel]);
            win.ShowDialog();
            // "Don't show this again" counts only when the user launches. Cancelling with it
            // ticked keeps the tips.
            if (launch && dontShow.IsChecked == true)
            {
                _config.ShowPreLaunchTips = false;
                _configService.Save(_config);
                // Setting the toggle raises ShowPreLaunchTips_Changed, which returns early because
                // the config already holds false.
                ShowPreLaunchTipsToggle.IsChecked = false;
                ApplyShowPreLaunchTips();
            }
            return launch;
        }
    }
}
