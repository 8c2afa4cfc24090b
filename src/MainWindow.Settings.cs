using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using AmericasLauncher.Services;
using Microsoft.Win32;

namespace AmericasLauncher;

/// <summary>
/// The window's caption buttons, the GPU and Console choices of the Launch view, and the Settings
/// handlers for custom runners, recommended settings and the storage folders.
/// </summary>
public partial class MainWindow
{
    // ------------------------------------------------------------------ Window chrome

    private void Minimize_Click(object sender, RoutedEventArgs e) => WindowState = WindowState.Minimized;

    // The StateChanged handler then sets the margin and the maximize/restore glyph.
    private void Maximize_Click(object sender, RoutedEventArgs e)
        => WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;

    private void Close_Click(object sender, RoutedEventArgs e) => Close();

    // ------------------------------------------------------------------ Launch view

    // Each click switches the selected runner between the NVIDIA and AMD presets.
    private void Gpu_Click(object sender, RoutedEventArgs e)
    {
        if (Selected is not { } p) return;
        _gpuChoice[p.Id] = SelectedGpu == "nvidia" ? "amd" : "nvidia";
        UpdateGpuState();
    }

    // Each click switches the Xbox model the selected runner runs the game as.
    private void Console_Click(object sender, RoutedEventArgs e)
    {
        if (Selected is not { } p) return;
        _consoleChoice[p.Id] = SelectedConsoleMode == "series-s" ? "series-x" : "series-s";
        UpdateConsoleState();
    }

    // ------------------------------------------------------------------ Settings

    // The three save buttons share this handler; the sender tells the slot, its box and status.
    private void CustomRunnerUrlSave_Click(object sender, RoutedEventArgs e)
    {
        var (id, box, status) = sender == CustomRunner2UrlSaveButton ? ("custom2", CustomRunner2UrlBox, CustomRunner2UrlStatusText)
            : sender == CustomRunner3UrlSaveButton ? ("custom3", CustomRunner3UrlBox, CustomRunner3UrlStatusText)
            : ("custom", CustomRunnerUrlBox, CustomRunnerUrlStatusText);
        var url = box.Text.Trim();
        _config.CustomRunnerUrls[id] = url;
        _configService.Save(_config);
        // The profile's GitUrl is what Update Source clones and the Runners list shows.
        if (_profiles.FirstOrDefault(p => p.Id == id) is { } profile) profile.GitUrl = url;
        status.Text = url.Length == 0 ? "URL removed." : "Saved.";
        RunnersDirectoryList.ItemsSource = BuildRunnerLinks();
        UpdateRunnerLegendAndButtons(Selected);
    }

    private void UseRecommended_Changed(object sender, RoutedEventArgs e)
    {
        _config.UseRecommended = UseRecommendedToggle.IsChecked == true;
        _configService.Save(_config);
    }

    // Cool Start deletes every cache the Storage rows list (pipeline, Darner and the three CNF
    // caches), so the next launch starts cold and builds them again. Installs and saves stay.
    private async void CoolStart_Click(object sender, RoutedEventArgs e)
    {
        string[] caches = [RunnerService.PipelineCacheDir, DarnerCacheDir, Path.Combine(CnfOriginalFolder, "cache"),
            Path.Combine(CnfCommunityFolder, "cache"), Path.Combine(CnfAmdFolder, "cache")];
        try
        {
            await Task.Run(() => Array.ForEach(caches, RunnerService.DeleteDirectorySafe));
            await RefreshStorageAsync();
        }
        catch (Exception ex)
        {
            LocBox.Show("Failed to delete the caches: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    private async void BrowseCustomRunnersDir_Click(object sender, RoutedEventArgs e)
    {
        var dlg = new OpenFolderDialog { Title = "Choose the runners folder" };
        if (dlg.ShowDialog() == true) await SetCustomRunnersDirAsync(dlg.FolderName);
    }

    private async void ResetCustomRunnersDir_Click(object sender, RoutedEventArgs e) => await SetCustomRunnersDirAsync("");

    // "" puts the runner sources back under Paths.Root.
    private async Task SetCustomRunnersDirAsync(string dir)
    {
        CustomRunnersDirBox.Text = RunnerService.CustomRunnersRoot = _config.CustomRunnersDir = dir;
        _configService.Save(_config);
        await RefreshStorageAsync();
        // The selected runner's source may be somewhere else now.
        await RefreshVersionAsync();
    }

    private async void BrowseCustomCacheDir_Click(object sender, RoutedEventArgs e)
    {
        var dlg = new OpenFolderDialog { Title = "Choose the cache folder" };
        if (dlg.ShowDialog() == true) await SetCustomCacheDirAsync(dlg.FolderName);
    }

    private async void ResetCustomCacheDir_Click(object sender, RoutedEventArgs e) => await SetCustomCacheDirAsync("");

    // "" puts the pipeline cache back under LocalAppData\victory\cache.
    private async Task SetCustomCacheDirAsync(string dir)
    {
        CustomCacheDirBox.Text = RunnerService.CustomCacheRoot = _config.CustomCacheDir = dir;
        _configService.Save(_config);
        await RefreshStorageAsync();
    }
}
