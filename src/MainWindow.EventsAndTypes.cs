/*
 * Partial piece of the launcher window that wires UI events to refresh routines and holds small
 * shared types. On load it fills the release notes, refreshes the one-click state and reapplies
 * localized text. Changing the runner profile saves the choice to the config, then refreshes the
 * console, GPU, legend and button state before awaiting a version refresh. Closing flushes pending
 * launch options, and maximizing adjusts the margin and caption icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher;

/// <summary>
/// The launcher UI.
/// </summary>
public partial class MainWindow : Window
{
    private static readonly string[] AutoSaveAllLabels = { "Darner", "VIctory", "CNF", "Community CNF-Larp", "Larp-AMD" };

    internal static string CnfFolderOverride = "";
    private static CnfRunner CnfActive = CnfRunner.Original;
    internal static string CnfCommunityFolderOverride = "";
    internal static string CnfAmdFolderOverride = "";

    /// <summary>
    /// Selection is tracked by Id alone, so a profile matches whenever its Id equals the saved
    /// SelectedRunnerId.
    /// </summary>
    private bool IsSelected(RunnerProfile p) => p.Id == _config.SelectedRunnerId;


    /// <summary>Initial load. Loads the release notes, refreshes the one-click state and applies localization.</summary>
    private void InitialSelectedTab_Loaded(object sender, RoutedEventArgs e)
    {
        LoadReleaseNotes();
        UpdateOneClickState();
        Localizer.ApplyAll();
    }

    // ------------------------------------------------------------------ Misc.

    private async void CheckUpdate_Click(object sender, RoutedEventArgs e)
        => await AutoCheckUpdateAsync();

    private async void RefreshHealth_Click(object sender, RoutedEventArgs e)
        => await CheckAllRunnersHealthAsync();

    private async void RunnerProfileSelection_Changed(object sender, SelectionChangedEventArgs e)
    {
        var p = Selected;
        // With no selection the config is left unsaved, but the UI refresh below still runs.
        if (p is not null)
        {
            // Persist the selected runner to the app config.
            _config.SelectedRunnerId = p.Id;
            _configService.Save(_config);
        }
        UpdateConsoleState();
        UpdateGpuState();
        UpdateRunnerLegendAndButtons(Selected);
        UpdateLeilaButtons();
        // The version refresh is awaited last, so the synchronous UI updates above finish first.
        await RefreshVersionAsync();
    }

    private async void RefreshVersion_Click(object sender, RoutedEventArgs e)
        => await RefreshVersionAsync();

    private void MainWindow_Closing(object? sender, CancelEventArgs e)
    {
        FlushLaunchOptionsSave(force: false);
    }


    // When maximized, RootGrid gets a 7 px margin to compensate for Windows padding the
    // window past the screen edge; the caption icon switches between restore and maximize.
    private void MainWindow_StateChanged(object? sender, EventArgs e)
    {
        var maximized = WindowState == WindowState.Maximized;
        RootGrid.Margin = maximized ? new Thickness(7) : new Thickness(0);
        // The maximized path draws two offset squares as the restore glyph; otherwise a single 9
        // by 9 square is drawn.
        MaxRestoreIcon.Data = Geometry.Parse(maximized ? "M0,2 H7 V9 H0 Z M2,2 V0 H9 V7 H7" : "M0,0 H9 V9 H0 Z");
    }

    internal static string? EnvValueOrNull(string name)
    {
        var value = Environment.GetEnvironmentVariable(name);
        // An unset variable and one set to an empty string both yield null.
        return string.IsNullOrEmpty(value) ? null : value;
    }

    public sealed record AutoSaveItem(string Name, string Url, string InstalledOn);

    private sealed class CnfLeftoverException : IOException
    {
        public CnfLeftoverException(string message) : base(message)
        {
        }
    }

    private sealed class VersionComparer : IComparer<int[]>
    {
        public static readonly VersionComparer Instance = new();

        /// <summary>
        /// Missing trailing parts count as zero, so [1,2] equals [1,2,0], and [1,10] sorts after
        /// [1,9]. A null array is treated as empty, so it equals [0].
        /// </summary>
        public int Compare(int[]? x, int[]? y)
        {
            x ??= Array.Empty<int>();
            y ??= Array.Empty<int>();
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                int left = i < x.Length ? x[i] : 0;
                int right = i < y.Length ? y[i] : 0;
                if (left != right)
                    return left.CompareTo(right);
            }
            return 0;
        }
    }

    public sealed record CnfListItem
    {
        /// <summary>
        /// Every instance returns the same name and has no other members, so all instances compare
        /// equal.
        /// </summary>
        public string Name => "CNF (Larp)";
    }

    private sealed record RunnerStorageItem(RunnerProfile Profile, string Name, string SizeText, bool CanDelete, string Location = "");

    private sealed record RunnerLink(string Name, string Description, string Url);
}
