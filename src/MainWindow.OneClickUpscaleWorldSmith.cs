/*
 * Drives the one-click menu, the upscale preview on the NVIDIA page and the World Smith Trainer VI
 * installer. The one-click handlers do little work of their own: they select the matching runner
 * page and call that page's existing handlers, and the field _oneClickUpdateReady turns the Check
 * button into an Update button between two clicks. The upscale methods turn the selected dropdown
 * tags into draw-size and output-size text. The World Smith methods keep the newest release tag
 * and URL in _wsLatestTag and _wsLatestUrl and record one installed tag per runner key in
 * _config.WorldSmithInstalled. They hold _wsBusy while they await, and every change of that flag
 * is followed by RefreshWorldSmithPanel so the buttons match it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    // --- One-click menu buttons: clicking a runner's buttons switches to that runner's page
    // and runs the action there. ---

    private async void OneClickCheck_Click(object sender, RoutedEventArgs e)
    {
        // Larpcity/AMD: run that section's own check.
        if (OneClickCnf is { } cnf)
        {
            // The section is opened before its check handler runs, so the check acts on the
            // section the one-click menu points at.
            OpenCnfSection(cnf);
            CnfCheck_Click(this, new RoutedEventArgs());
            return;
        }
        // When OneClickCnf is set, this point is never reached; otherwise nothing happens unless a
        // profile is chosen.
        if (OneClickProfile is not { } p) return;
        if (_oneClickUpdateReady)
        {
            // A check already reported an update/missing — the button is now "Update": take the
            // profile over to the runner's own page and run the install there.
            _oneClickUpdateReady = false;
            UpdateOneClickState();
            if (IsNvidiaProfile(p))
            {
                NvidiaNavButton.IsChecked = true;
                NvidiaInstall_Click(this, new RoutedEventArgs());
            }
            else
            {
                // With review-before-build on, the source review opens first.
                RunnerBox.SelectedItem = _launchProfiles.FirstOrDefault(x => x.Id == p.Id);
                LaunchNavButton.IsChecked = true;
                // Leila is downloaded, never built, so its Update is always the install.
                if (_config.ReviewBeforeBuild && !IsLeila(p)) UpdateSource_Click(this, new RoutedEventArgs());
                else Install_Click(this, new RoutedEventArgs());
            }
            return;
        }

        // The button stays disabled while the await runs, so a second click cannot start a
        // parallel check; the finally block always enables it again, including after the early
        // returns inside the try.
        OneClickCheckButton.IsEnabled = false;
        OneClickStatusText.Text = "Checking...";
        try
        {
            if (IsNvidiaProfile(p) || IsLeila(p))
            {
                // DarnerDLSS and Leila: the release tag is the version check.
                bool leila = IsLeila(p);
                // A runner that has not been downloaded needs no network call: it is marked ready
                // so the next click installs it.
                if (!(leila ? LeilaInstalled : NvidiaInstalled))
                {
                    _oneClickUpdateReady = true;
                    OneClickStatusText.Text = (leila ? LeilaExeName : "darner.exe") + " is not downloaded yet. Press Update.";
                    return;
                }
                // For the IsLeila profile, an empty release list gives a default tuple whose Tag
                // is null, and the ?? turns it into "", which the next line reports as unreadable.
                var tag = leila ? (await FetchLeilaReleasesAsync()).FirstOrDefault().Tag ?? "" : (await GetLatestNvidiaAsync()).Tag;
                if (tag.Length == 0) { OneClickStatusText.Text = "Could not read the latest release."; return; }
                // The tags are compared without case, so "v2.0" and "V2.0" count as the same
                // release; any other difference, even to an older tag, is offered as an update.
                if (!string.Equals(tag, leila ? _config.LeilaTag : _config.NvidiaTag, StringComparison.OrdinalIgnoreCase))
                {
                    _oneClickUpdateReady = true;
                    OneClickStatusText.Text = "A new release is available (" + tag + "). Press Update.";
                }
                else OneClickStatusText.Text = "Up to date (release " + tag + ").";
                return;
            }
            // This is checked before CheckForUpdateAsync so the user gets a settings hint and not
            // the generic offline message.
            if (IsMissingCustomUrl(p))
            {
                // A fresh Custom Runner has no URL yet.
                OneClickStatusText.Text = "This Custom Runner has no GitHub URL yet. Use the gear > Change Settings.";
                return;
            }
            var status = await _runners.CheckForUpdateAsync(p);
            switch (status)
            {
                case UpdateStatus.UpToDate:
                    OneClickStatusText.Text = "Up to date.";
                    break;
                case UpdateStatus.UpdateAvailable:
                    _oneClickUpdateReady = true;
                    OneClickStatusText.Text = "A new release is available. Press Update.";
                    break;
                // NotInstalled also arms the Update path, which downloads the runner; the status
                // text tells the user that Build is still a separate step afterwards.
                case UpdateStatus.NotInstalled:
                    _oneClickUpdateReady = true;
                    OneClickStatusText.Text = "Not installed yet. Press Update to download it, then Build.";
                    break;
                // Any other UpdateStatus value lands here; the message blames being offline or git
                // missing, but the shown code does not tell which failed.
                default:
                    OneClickStatusText.Text = "Could not check (offline or git missing).";
                    break;
            }
        }
        catch (Exception ex)
        {
            OneClickStatusText.Text = "Could not check: " + ex.Message;
        }
        finally
        {
            OneClickCheckButton.IsEnabled = true;
            UpdateOneClickState();
        }
    }

    private void OneClickBuild_Click(object sender, RoutedEventArgs e)
    {
        // DarnerDLSS and Leila have no build step — their Build slot is inert.
        if (OneClickProfile is not { } p || IsNvidiaProfile(p) || IsLeila(p)) return;
        RunnerBox.SelectedItem = _launchProfiles.FirstOrDefault(x => x.Id == p.Id);
        LaunchNavButton.IsChecked = true;
        Install_Click(this, new RoutedEventArgs());
    }

    private void OneClickPlay_Click(object sender, RoutedEventArgs e)
    {
        // For a Larpcity/AMD section each click flips the popup, so a second click closes it
        // without playing.
        if (OneClickCnf is not null)
        {
            // The button opens the S-series / X-series menu; the choice goes to PlayOneClickCnf.
            OneClickPlayMenu.IsOpen = !OneClickPlayMenu.IsOpen;
            return;
        }
        if (OneClickProfile is not { } p) return;
        if (IsNvidiaProfile(p))
        {
            // DarnerDLSS plays through its Framegen button.
            NvidiaNavButton.IsChecked = true;
            NvidiaFramegen_Click(this, new RoutedEventArgs());
            return;
        }
        RunnerBox.SelectedItem = _launchProfiles.FirstOrDefault(x => x.Id == p.Id);
        LaunchNavButton.IsChecked = true;
        Launch_Click(this, new RoutedEventArgs());
    }

    private void OneClickPlayS_Click(object sender, RoutedEventArgs e) => PlayOneClickCnf(true);
    private void OneClickPlayX_Click(object sender, RoutedEventArgs e) => PlayOneClickCnf(false);

    private void PlayOneClickCnf(bool seriesS)
    {
        // The popup is closed before the target is checked, so the menu closes even if the section
        // has been cleared since it opened.
        OneClickPlayMenu.IsOpen = false;
        if (OneClickCnf is not { } run) return;
        OpenCnfSection(run);
        if (seriesS) CnfPlayS_Click(this, new RoutedEventArgs());
        else CnfPlayX_Click(this, new RoutedEventArgs());
    }

    private void NvidiaPreload_Click(object sender, RoutedEventArgs e)
    {
        // Nothing happens unless the NVIDIA download is present and it is not already running.
        // Otherwise the method sets _preloadOnce and reuses the Framegen handler, passing on the
        // same sender and arguments.
        if (!NvidiaInstalled || _nvidiaRunning) return;
        _preloadOnce = true;
        NvidiaFramegen_Click(sender, e);
    }

    // --- Upscale preview: the draw size and output size the NVIDIA page's dropdowns
    // produce for DarnerX (DLSS ladder) and DarnerS (own upscaler tiers).
    // DLSS factors: quality 1.5, balanced 1.724, performance 2.0, ultraperformance 3.0, dlaa 1.0. ---
    private void UpdateUpscaleInfo()
    {
        // This can run while the window is still being built, before all the dropdowns exist;
        // until they do, the texts are left unchanged.
        if (UpscaleInputText is null || NvConsoleBox is null || NvDlssBox is null || NvFgTypeBox is null) return;
        string input, output;
        // Only "series-s" picks the S table; any other console tag, including an empty one, uses
        // the X ladder.
        if (NvSelectedTag(NvConsoleBox) == "series-s")
            (input, output, _) = SeriesSUpscale(NvSelectedTag(NvDlssBox), NvSelectedTag(NvFgTypeBox));
        else
            (input, output, _) = SeriesXUpscale(NvSelectedTag(NvDlssBox));
        UpscaleInputText.Text = "Input: " + input;
        UpscaleOutputText.Text = "Output: " + output;
    }

    /// <summary>
    /// Renders a size as width "x" height, for example 2560 and 1440 give "2560x1440".
    /// </summary>
    private static string UpscaleSize(int w, int h) => $"{w}x{h}";

    /// <summary>
    /// An unknown mode falls back to the Quality factor 1.5, and DlssLabel falls back to "Quality"
    /// in the same way, so the preview shows some size even for an unexpected tag.
    /// </summary>
    private static double DlssFactor(string mode) => mode switch
    {
        "dlaa" => 1.0, "quality" => 1.5, "balanced" => 1.724, "performance" => 2.0, "ultraperformance" => 3.0, _ => 1.5
    };

    private static string DlssLabel(string mode) => mode switch
    {
        "dlaa" => "DLAA", "quality" => "Quality", "balanced" => "Balanced", "performance" => "Performance",
        "ultraperformance" => "Ultra Performance", _ => "Quality"
    };

    // DarnerX: the DLSS ladder. With DLSS on the game draws input = output / ratio;
    // with DLSS off it draws at the output size (1080p for the 1080to1440 output).
    private (string In, string Out, string Note) SeriesXUpscale(string dlss)
    {
        // Any output tag other than "4k", including "1080to1440", gives a 2560x1440 target.
        var output = NvSelectedTag(NvXResBox);
        var (w, h) = output == "4k" ? (3840, 2160) : (2560, 1440);
        // With DLSS off, no factor applies: the input equals the output, except for "1080to1440",
        // which draws 1920x1080 and shows 2560x1440.
        if (dlss == "off")
        {
            return output == "1080to1440"
                ? (UpscaleSize(1920, 1080), UpscaleSize(w, h), "Without DLSS the game draws at 1080p and shows 1440p.")
                : (UpscaleSize(w, h), UpscaleSize(w, h), "Without DLSS the game draws at the output size.");
        }
        var factor = DlssFactor(dlss);
        // Each side is divided by the factor and rounded, for example 1440p Balanced gives
        // 2560/1.724 ≈ 1484.9 → 1485 and 1440/1.724 ≈ 835.3 → 835, so the input is 1485x835. 4K
        // Performance gives 1920x1080.
        var inSize = UpscaleSize((int)Math.Round(w / factor), (int)Math.Round(h / factor));
        var note = dlss == "dlaa" ? "DLAA draws at the output size." : "DLSS " + DlssLabel(dlss) + " draws the input size and upscales it to the output.";
        if (output == "1080to1440") note += " With DLSS on, the 1080p option gives the same sizes as 1440p.";
        return (inSize, UpscaleSize(w, h), note);
    }

    // DarnerS: with DLSS off and no FSR 4 the game draws 720p and shows 1080p; otherwise
    // the DLSS mode picks the draw size ("quality" when DLSS is off and FSR 4 is used).
    private (string In, string Out, string Note) SeriesSUpscale(string dlss, string fgType)
    {
        var output = NvSelectedTag(NvSOutBox);
        // When DLSS is off but FSR 4 is the frame generation type, the sizes are looked up as if
        // Quality were selected.
        var dlssMode = dlss != "off" ? dlss : "quality";
        bool upscales = dlss != "off" || fgType == "fsr4";
        // Only the combination of DLSS off and a type other than "fsr4" reaches this fixed
        // 720p-to-1080p answer, whatever the output dropdown says.
        if (!upscales)
            return ("1280x720", "1920x1080", "Without DLSS or FSR 4 the Series S draws at 720p (the game's own upscaler) and shows 1080p. The 1440p and 4K outputs need DLSS on.");
        // An empty output tag means the 1080p output, where each DLSS mode has its own draw size,
        // for example Performance draws 960x540.
        if (output == "")
        {
            var (iw, ih) = dlssMode switch
            {
                "quality" => (1280, 720), "balanced" => (1113, 626), "performance" => (960, 540), "ultraperformance" => (640, 360), _ => (1280, 720)
            };
            return (UpscaleSize(iw, ih), "1920x1080", "DLSS " + DlssLabel(dlssMode) + " draws this size and upscales it to 1080p.");
        }
        // Any output tag other than "4k" and the empty one is treated as 1440p.
        var (ow, oh) = output == "4k" ? (3840, 2160) : (2560, 1440);
        // The draw size is 1280x720 in every case except 1440p with Ultra Performance, which draws
        // 853x480.
        var (iw2, ih2) = output == "1440" && dlssMode == "ultraperformance" ? (853, 480) : (1280, 720);
        var note = output == "4k"
            ? "At 4K the Series S draws at 720p and shows 4K."
            : "At 1440p the Series S draws at 720p (Ultra Performance: 480p) and shows 1440p.";
        if (dlss == "off") note += " Using FSR 4 as the frame generation type.";
        return (UpscaleSize(iw2, ih2), UpscaleSize(ow, oh), note);
    }

    // --- World Smith Trainer VI: only the worldsmith.dll asset of a release is installed,
    // into the mods folder of each chosen runner. ---

    private static string WorldSmithRunnerName(string key) => key switch
    {
        "Darner" => "Darner",
        WorldSmithKeyCommunity => "Larpcity (Community)",
        WorldSmithKeyAmd => AutoSaveAmd,
        _ => "VIctory Based Runners"
    };

    /// <summary>
    /// The key decides the folder: "Darner" uses the mods folder under VictoryHome(), the two
    /// Larpcity keys use their fixed paths, and any other key, such as "VIctory", falls through to
    /// the mods folder under VictoryBasedHome().
    /// </summary>
    private static string WorldSmithModsFolder(string key) => key switch
    {
        "Darner" => Path.Combine(VictoryHome(), "mods"),
        WorldSmithKeyCommunity => CnfCommunityModsPath,
        WorldSmithKeyAmd => CnfAmdModsPath,
        _ => Path.Combine(VictoryBasedHome(), "mods")
    };

    /// <summary>
    /// Lists the keys in a fixed order, not in dictionary order, so the panel and the dialogs
    /// always name runners the same way; keys not in this list are ignored.
    /// </summary>
    private List<string> WorldSmithInstalledRunners()
        => new[] { "Darner", "VIctory", WorldSmithKeyCommunity, WorldSmithKeyAmd }.Where(k => _config.WorldSmithInstalled.ContainsKey(k)).ToList();

    private void RefreshWorldSmithPanel()
    {
        // Guard against calls before InitializeComponent.
        if (WorldSmithInstallButton is null) return;
        // The check below compares each runner's recorded tag with the newest one. For example,
        // Darner at v1 and VIctory at v2 with newest v2 gives "Update available".
        var installed = WorldSmithInstalledRunners();
        bool updateAvailable = _wsLatestTag is not null && installed.Any(k =>
            !string.Equals(_config.WorldSmithInstalled[k], _wsLatestTag, StringComparison.OrdinalIgnoreCase));
        WorldSmithInstallButton.IsEnabled = !_wsBusy;
        WorldSmithCheckButton.IsEnabled = !_wsBusy;
        WorldSmithDeleteButton.IsEnabled = !_wsBusy && installed.Count > 0;
        WorldSmithRunnersText.Text = installed.Count == 0
            ? "Not installed for any runner."
            : "Installed for: " + string.Join(", ", installed.Select(k => WorldSmithRunnerName(k) + " (" + _config.WorldSmithInstalled[k] + ")"));
        // Each test outranks the ones below it: busy, then no release read yet (empty text), then
        // an outdated runner, then nothing installed, then up to date.
        WorldSmithStatusText.Text = _wsBusy ? "Working..."
            : _wsLatestTag is null ? ""
            : updateAvailable ? "Update available: " + _wsLatestTag
            : installed.Count == 0 ? "Latest version: " + _wsLatestTag
            : "Up to date (" + _wsLatestTag + ").";
    }

    /// <summary>
    /// Reads a GitHub release object. The tag comes from tag_name, and the URL comes from the first
    /// asset whose name matches WorldSmithFile without case. Without such an asset the URL is "",
    /// which callers treat as no usable release.
    /// </summary>
    private static (string Tag, string Url) WorldSmithReadRelease(JsonElement release)
    {
        var tag = JsonText(release, "tag_name");
        if (release.TryGetProperty("assets", out var assets) && assets.ValueKind == JsonValueKind.Array)
            foreach (var asset in assets.EnumerateArray())
                if (string.Equals(JsonText(asset, "name"), WorldSmithFile, StringComparison.OrdinalIgnoreCase))
                    return (tag, JsonText(asset, "browser_download_url"));
        return (tag, "");
    }

    private async Task<bool> WorldSmithFetchLatestAsync()
    {
        try
        {
            // Uses the shared NvidiaHttp client and the WorldSmithApi endpoint, parsed as a single
            // release object.
            using var resp = await NvidiaHttp.GetAsync(WorldSmithApi);
            resp.EnsureSuccessStatusCode();
            using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
            var (tag, url) = WorldSmithReadRelease(doc.RootElement);
            if (tag.Length == 0 || url.Length == 0) throw new InvalidOperationException("the newest release has no worldsmith.dll.");
            _wsLatestTag = tag;
            _wsLatestUrl = url;
            return true;
        }
        catch (Exception ex)
        {
            // On any failure both cached values are cleared together. Callers test the fields
            // rather than the returned bool, and a later install fetches again.
            _wsLatestTag = null;
            _wsLatestUrl = null;
            LocBox.Show("Could not read the World Smith Trainer VI release page: " + ex.Message, "World Smith Trainer VI", MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }
    }

    private async void WorldSmithCheck_Click(object sender, RoutedEventArgs e)
    {
        // The handler is async void, so _wsBusy is the only guard against a second click while the
        // fetch is awaited.
        if (_wsBusy) return;
        _wsBusy = true;
        RefreshWorldSmithPanel();
        try { await WorldSmithFetchLatestAsync(); }
        finally { _wsBusy = false; }
        // The release fetch happens inside try/finally, so the flag is cleared even if it throws;
        // then a second refresh shows the result.
        RefreshWorldSmithPanel();
    }

    private void WorldSmithGitHub_Click(object sender, RoutedEventArgs e)
        => Process.Start(new ProcessStartInfo(WorldSmithPage) { UseShellExecute = true });

    private void WorldSmithDelete_Click(object sender, RoutedEventArgs e)
    {
        if (_wsBusy) return;
        var installed = WorldSmithInstalledRunners();
        // With nothing recorded there is nothing to delete, and no confirmation is shown.
        if (installed.Count == 0) return;
        if (LocBox.Show("Delete worldsmith.dll from: " + string.Join(", ", installed.Select(WorldSmithRunnerName)) + "? Other mods are not touched.",
            "World Smith Trainer VI", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes) return;
        var errors = new List<string>();
        foreach (var key in installed)
        {
            try
            {
                var path = Path.Combine(WorldSmithModsFolder(key), WorldSmithFile);
                if (File.Exists(path)) File.Delete(path);
                // The record is removed only after the file is gone or was already missing. A
                // runner whose delete failed keeps its entry and shows up in the error list.
                _config.WorldSmithInstalled.Remove(key);
            }
            catch (Exception ex) { errors.Add(WorldSmithRunnerName(key) + ": " + ex.Message); }
        }
        // The config is saved once, even after partial failure, so the runners that were deleted
        // are written out.
        _configService.Save(_config);
        RefreshWorldSmithPanel();
        RefreshModsPage();
        if (errors.Count > 0)
            LocBox.Show("Could not delete everything: " + string.Join("; ", errors), "World Smith Trainer VI", MessageBoxButton.OK, MessageBoxImage.Error);
    }

    // Multi-select runner picker; null when the user cancelled.
    private List<string> WorldSmithAskRunners(List<string> preselected)
    {
        // Each check box pairs a display name with the runner key that is later written to the
        // config.
        var darnerBox = RunnerCheckBox("Darner", "Darner");
        var victoryBox = RunnerCheckBox("VIctory Based Runners", "VIctory");
        var communityBox = RunnerCheckBox("Larpcity (Community)", WorldSmithKeyCommunity);
        var amdBox = RunnerCheckBox(AutoSaveAmd, WorldSmithKeyAmd);
        var installButton = new Button { Content = "Install", Style = (Style)FindResource("PatriotBlueButton"), Padding = new Thickness(18, 8, 18, 8), IsDefault = true };
        var cancelButton = new Button { Content = "Cancel", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
        var win = NewDialog("World Smith Trainer VI", 460, 380);
        // Only the Install button sets this flag. Cancel, Escape and closing the window leave it
        // false, which is how a cancel is told apart from an empty selection.
        bool picked = false;
        installButton.Click += (_, _) => { picked = true; win.Close(); };
        win.Content = DialogLayout(new UIElement[]
        {
            Txt("Install worldsmith.dll into:", 14, "#F8FAFC"),
            darnerBox, victoryBox, communityBox, amdBox
        }, new Button[] { installButton, cancelButton });
        win.ShowDialog();
        if (!picked) return null; // cancelled
        var list = new List<string>();
        if (darnerBox.IsChecked == true) list.Add("Darner");
        if (victoryBox.IsChecked == true) list.Add("VIctory");
        if (communityBox.IsChecked == true) list.Add(WorldSmithKeyCommunity);
        if (amdBox.IsChecked == true) list.Add(WorldSmithKeyAmd);
        // Can be empty if Install was pressed with nothing ticked; WorldSmithInstallAsync treats
        // that the same as a cancel.
        return list;
    }

    private void WorldSmithInstallMenu_Click(object sender, RoutedEventArgs e)
    {
        if (_wsBusy) return;
        // While a job runs, the menu does not open at all, so neither install entry can start.
        WorldSmithInstallMenu.IsOpen = true;
    }

    private async void WorldSmithInstallLatest_Click(object sender, RoutedEventArgs e)
    {
        WorldSmithInstallMenu.IsOpen = false;
        if (_wsBusy) return;
        // With no cached release, the fetch runs first under the busy flag. The flag is then
        // released, because WorldSmithInstallAsync sets it again itself.
        if (_wsLatestTag is null || _wsLatestUrl is null)
        {
            _wsBusy = true;
            RefreshWorldSmithPanel();
            try { await WorldSmithFetchLatestAsync(); }
            finally { _wsBusy = false; }
            RefreshWorldSmithPanel();
            // A failed fetch has already shown its own warning and cleared both fields, so this
            // returns silently.
            if (_wsLatestTag is null || _wsLatestUrl is null) return;
        }
        await WorldSmithInstallAsync(_wsLatestTag, _wsLatestUrl);
    }

    private async void WorldSmithInstallOld_Click(object sender, RoutedEventArgs e)
    {
        WorldSmithInstallMenu.IsOpen = false;
        if (_wsBusy) return;
        _wsBusy = true;
        RefreshWorldSmithPanel();
        List<(string Tag, string Url)> releases;
        try { releases = await FetchWorldSmithReleasesAsync(); }
        catch (Exception ex)
        {
            LocBox.Show("Could not read the World Smith Trainer VI releases: " + ex.Message, "World Smith Trainer VI", MessageBoxButton.OK, MessageBoxImage.Warning);
            // This return still runs the finally block, so the busy flag is cleared after a failed
            // fetch.
            return;
        }
        finally
        {
            _wsBusy = false;
            RefreshWorldSmithPanel();
        }
        if (releases.Count == 0)
        {
            LocBox.Show("No World Smith Trainer VI release with a worldsmith.dll was found.", "World Smith Trainer VI", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        var (tag, url) = WorldSmithPickRelease(releases);
        // A null tag or URL means the picker was closed without choosing.
        if (tag is null || url is null) return;
        await WorldSmithInstallAsync(tag, url);
    }

    private (string Tag, string Url) WorldSmithPickRelease(List<(string Tag, string Url)> releases)
    {
        var win = NewDialog("Install an older World Smith Trainer VI", 520, 560);
        string pickedTag = null, pickedUrl = null;
        // One button per release; Close leaves the pick empty.
        var rows = new StackPanel();
        // Each lambda captures this iteration's own tag and url, because foreach gives fresh
        // variables each pass. A click therefore installs the row that was clicked.
        foreach (var (tag, url) in releases)
        {
            var row = new Button
            {
                Content = tag + (string.Equals(tag, _wsLatestTag, StringComparison.OrdinalIgnoreCase) ? "  (newest)" : ""),
                Style = (Style)FindResource("SecondaryButton"), HorizontalContentAlignment = HorizontalAlignment.Left,
                Padding = new Thickness(14, 8, 14, 8), Margin = new Thickness(0, 0, 0, 6)
            };
            row.Click += (_, _) => { pickedTag = tag; pickedUrl = url; win.Close(); };
            rows.Children.Add(row);
        }
        var cancelButton = new Button { Content = "Close", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
        win.Content = DialogLayout(new UIElement[]
        {
            Txt("Choose a World Smith Trainer VI version to download:", 14, "#F8FAFC"),
            new ScrollViewer { Content = rows, Height = 410, VerticalScrollBarVisibility = ScrollBarVisibility.Auto }
        }, new Button[] { cancelButton });
        win.ShowDialog();
        return (pickedTag, pickedUrl);
    }

    // Picker first, so a cancelled pick never downloads; then download once and copy the
    // same dll into every chosen runner's mods folder.
    private async Task WorldSmithInstallAsync(string tag, string url)
    {
        // The runner choice is asked before anything is downloaded or the busy flag is set, so
        // cancelling leaves the panel and the disk unchanged.
        var chosen = WorldSmithAskRunners(WorldSmithInstalledRunners());
        if (chosen is null || chosen.Count == 0) return;
        // The temporary file has a fixed name in the temp folder and is removed in the finally
        // block whether or not the job succeeds.
        var tempPath = Path.Combine(Path.GetTempPath(), "AmericasLauncher-worldsmith.dll");
        _wsBusy = true;
        RefreshWorldSmithPanel();
        var errors = new List<string>();
        try
        {
            // ResponseHeadersRead lets the body stream straight into the file instead of being
            // buffered. The using block closes the file before the copy loop reads it.
            using (var resp = await NvidiaHttp.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
            {
                resp.EnsureSuccessStatusCode();
                await using var fs = File.Create(tempPath);
                await resp.Content.CopyToAsync(fs);
            }
            foreach (var key in chosen)
            {
                try
                {
                    var folder = WorldSmithModsFolder(key);
                    Directory.CreateDirectory(folder);
                    var path = Path.Combine(folder, WorldSmithFile);
                    // The old dll is deleted first, and Copy also overwrites, so the target ends
                    // up as this download.
                    if (File.Exists(path)) File.Delete(path);
                    File.Copy(tempPath, path, overwrite: true);
                    // The tag is recorded per runner only after that runner's copy succeeds; a
                    // failed runner keeps its previous entry.
                    _config.WorldSmithInstalled[key] = tag;
                }
                catch (Exception ex) { errors.Add(WorldSmithRunnerName(key) + ": " + ex.Message); }
            }
            // Saved only when the download worked; a download failure goes to the outer catch and
            // leaves both the runners and the config untouched.
            _configService.Save(_config);
        }
        catch (Exception ex) { errors.Add(ex.Message); }
        finally
        {
            _wsBusy = false;
            // Only an IOException from removing the temporary file is ignored, so a locked
            // leftover file does not hide the install result.
            try { if (File.Exists(tempPath)) File.Delete(tempPath); } catch (IOException) { }
        }
        RefreshWorldSmithPanel();
        RefreshModsPage();
        if (errors.Count > 0)
            LocBox.Show("Could not install World Smith Trainer VI: " + string.Join("; ", errors), "World Smith Trainer VI", MessageBoxButton.OK, MessageBoxImage.Error);
    }
}
