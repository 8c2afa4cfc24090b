/*
 * Handles window and runner events and looks up downloadable releases from the GitHub releases
 * API. Changing the runner saves the chosen id, refreshes the dependent UI and then awaits a
 * version refresh. Each release lookup reads one page of up to 30 releases and skips drafts. From
 * each release it keeps the download URL of the asset whose name matches a fixed file name,
 * ignoring case. A release is returned only when it has both a tag and such a URL, and all
 * requests go through one shared static HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow
{
    private static readonly string[] FoxPathKeys = { "game_exe", "streamline_dir" };
    /// <summary>
    /// Keyed by version tag with case-insensitive lookup, so "V1.0.0" finds the same digest; each
    /// value is a 64-hex-digit SHA-256.
    /// </summary>
    private static readonly Dictionary<string, string> LeilaSha256 = new(StringComparer.OrdinalIgnoreCase)
    {
        ["v1.0.0"] = "c79e0264a17807e407ba15d8a8f05d6329b3418352e32e7afc8fcea902190b08",
    };
    private static readonly string[] CustomIds = { "custom", "custom2", "custom3" };

    /// <summary>
    /// Tag and download URL pairs, listed newest tag first.
    /// </summary>
    private static readonly (string tag, string url)[] NvidiaBundledVersions =
    {
        ("v2026.12.02.03-test", "https://files.example/darner/v2026.12.02.03-test/darner.v2026.12.02.03-test.exe"),
        ("v2026.12.02.02", "https://files.example/darner/v2026.12.02.02/darner.exe"),
        ("v2026.12.02.01", "https://files.example/darner/v2026.12.02.01/darner.exe"),
    };

    /// <summary>
    /// Created once and reused for every request in this class rather than built per call.
    /// </summary>
    private static readonly HttpClient NvidiaHttp = CreateNvidiaHttp();

    /// <summary>
    /// Pairs each size string with a mode name, ordered from the largest size to the smallest.
    /// </summary>
    private static readonly (string Size, string Mode)[] NvSeriesSModes =
    {
        ("1080", "dlaa"),
        ("720", "quality"),
        ("626", "balanced"),
        ("540", "performance"),
        ("360", "ultraperformance"),
    };

    private bool IsRunnerSelected(RunnerProfile p) => p.Id == _config.SelectedRunnerId;

    private void PullReleaseNotes_Click(object sender, RoutedEventArgs e)
    {
        LoadReleaseNotes();
        UpdateOneClickState();
        Localizer.ApplyAll();
    }

    private async void AutoCheckUpdate_Click(object sender, RoutedEventArgs e) => await AutoCheckUpdateAsync();

    private async void CheckRunners_Click(object sender, RoutedEventArgs e) => await CheckAllRunnersHealthAsync();

    /// <summary>
    /// With no selection the saved config is left alone, but the UI updates below still run.
    /// </summary>
    private async void RunnerSelect_Changed(object sender, SelectionChangedEventArgs e)
    {
        var sel = Selected;
        if (sel != null)
        {
            _config.SelectedRunnerId = sel.Id;
            _configService.Save(_config);
        }
        UpdateConsoleState();
        UpdateGpuState();
        UpdateRunnerLegendAndButtons(Selected);
        UpdateLeilaButtons();
        // Awaited last, so the console, GPU, legend and button states are already updated when the
        // version lookup starts.
        await RefreshVersionAsync();
    }

    private async void RefreshRunner_Click(object sender, RoutedEventArgs e) => await RefreshVersionAsync();

    private void MainWindow_OnClosing(object? sender, System.ComponentModel.CancelEventArgs e) => FlushLaunchOptionsSave(false);

    private void Window_StateChanged(object? sender, EventArgs e)
    {
        var max = WindowState == WindowState.Maximized;
        // Only the maximized state gets a 7-pixel inset; every other state uses zero.
        RootGrid.Margin = max ? new Thickness(7) : new Thickness(0);
        // Maximized shows two offset squares as the restore glyph; any other state shows a single
        // 9x9 square.
        MaxRestoreIcon.Data = Geometry.Parse(max ? "M0,2 H7 V9 H0 Z M2,2 V0 H9 V7 H7" : "M0,0 H9 V9 H0 Z");
    }

    /// <summary>
    /// Returns def when the key is absent, e.g. a missing "mode" with def "auto" gives "auto".
    /// </summary>
    private static string ValueOrDefault(string key, string def, Dictionary<string, string> m) =>
        m.TryGetValue(key, out var v) ? v : def;

    private async Task<List<(string Tag, string DownloadUrl, bool Prerelease)>> FoxHoundReleasesAsync()
    {
        var list = new List<(string Tag, string DownloadUrl, bool Prerelease)>();
        // Only the first page is read; releases past the 30th are never seen.
        using var resp = await NvidiaHttp.GetAsync("https://api.github.com/repos/garneza-lab/foxhound/releases?per_page=30");
        // A non-success status throws here, and the exception goes to the caller.
        resp.EnsureSuccessStatusCode();
        using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
        foreach (var r in doc.RootElement.EnumerateArray())
        {
            if (r.TryGetProperty("draft", out var dr) && dr.ValueKind == JsonValueKind.True) continue;
            var tag = JsonText(r, "tag_name");
            var pre = r.TryGetProperty("prerelease", out var p) && p.ValueKind == JsonValueKind.True;
            var dl = "";
            if (r.TryGetProperty("assets", out var ar) && ar.ValueKind == JsonValueKind.Array)
            {
                foreach (var a in ar.EnumerateArray())
                {
                    // The loop does not stop at a match, so if several assets match, the last
                    // one's URL is kept.
                    if (string.Equals(JsonText(a, "name"), FoxHoundZipName, StringComparison.OrdinalIgnoreCase))
                        dl = JsonText(a, "browser_download_url");
                }
            }
            // Releases with an empty tag, or with no matching asset, are dropped.
            if (tag.Length > 0 && dl.Length > 0) list.Add((tag, dl, pre));
        }
        return list;
    }

    private async Task<List<(string Tag, string Name, string DownloadUrl)>> FetchLeilaReleasesAsync()
    {
        var list = new List<(string Tag, string Name, string DownloadUrl)>();
        using var resp = await NvidiaHttp.GetAsync("https://api.github.com/repos/renlania/Leila/releases?per_page=30");
        resp.EnsureSuccessStatusCode();
        using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
        foreach (var r in doc.RootElement.EnumerateArray())
        {
            if (r.TryGetProperty("draft", out var dr) && dr.ValueKind == JsonValueKind.True) continue;
            var tag = JsonText(r, "tag_name");
            var name = JsonText(r, "name");
            var dl = "";
            if (r.TryGetProperty("assets", out var ar) && ar.ValueKind == JsonValueKind.Array)
            {
                foreach (var a in ar.EnumerateArray())
                {
                    if (string.Equals(JsonText(a, "name"), LeilaExeName, StringComparison.OrdinalIgnoreCase))
                        dl = JsonText(a, "browser_download_url");
                }
            }
            // An empty release name falls back to the tag, so tag "v1.0.0" with no name is listed
            // as "v1.0.0".
            if (tag.Length > 0 && dl.Length > 0) list.Add((tag, name.Length > 0 ? name : tag, dl));
        }
        return list;
    }
}
