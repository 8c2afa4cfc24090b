using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    // --- Auto-Save: a save zip from the list replaces the saves folder of each chosen runner.
    // The first Install keeps the saves from before in saves.old, which Re-Save brings back. ---

    /// <summary>The saves folder of an AutoSaveAllLabels entry, or null while that runner has none yet.</summary>
    private static string? AutoSaveSavesFolder(string label) => label switch
    {
        "Darner" => FindSavesFolder(),
        "VIctory" => FindSavesFolderIn(Path.Combine(VictoryBasedHome(), "data")),
        AutoSaveCnf => FindSavesFolderIn(Path.Combine(CnfOriginalFolder, "data")),
        "Community CNF-Larp" => FindSavesFolderIn(Path.Combine(CnfCommunityFolder, "data")),
        AutoSaveAmd => FindSavesFolderIn(Path.Combine(CnfAmdFolder, "data")),
        _ => null
    };

    /// <summary>saves.old next to the saves folder.</summary>
    private static string AutoSaveBackupPath(string savesFolder) => savesFolder + ".old";

    private static bool AutoSaveHasBackup()
        => AutoSaveAllLabels.Select(AutoSaveSavesFolder).Any(s => s != null && Directory.Exists(AutoSaveBackupPath(s)));

    private void UpdateAutoSaveButtons()
    {
        AutoSaveInstallButton.IsEnabled = !_autoSaveBusy;
        AutoSaveReSaveButton.IsEnabled = !_autoSaveBusy && AutoSaveHasBackup();
    }

    /// <summary>
    /// Lists the fetched saves. AutoSaveInstalled entries read "name · date", so a save shows each
    /// runner it is installed on with the date.
    /// </summary>
    private void RebuildAutoSaveList()
    {
        AutoSaveListBox.Items.Clear();
        foreach (var fetched in _autoSaveItems)
        {
            var item = fetched with { InstalledOn = string.Join(", ", _config.AutoSaveInstalled
                .Where(kv => kv.Value.StartsWith(fetched.Name + " · ")).Select(kv => kv.Key + kv.Value.Substring(fetched.Name.Length))) };
            AutoSaveListBox.Items.Add(new ListBoxItem { Content = item.InstalledOn.Length == 0 ? item.Name : item.Name + "  (installed on " + item.InstalledOn + ")", Tag = item });
        }
    }

    /// <summary>
    /// Each release's first .zip asset is a save. A failed fetch keeps the last list and shows
    /// why.
    /// </summary>
    private async void RefreshAutoSaveListAsync()
    {
        UpdateAutoSaveButtons();
        try
        {
            using var resp = await NvidiaHttp.GetAsync(AutoSaveApi);
            resp.EnsureSuccessStatusCode();
            using var doc = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());
            var items = new List<AutoSaveItem>();
            foreach (var release in doc.RootElement.EnumerateArray())
            {
                var name = JsonText(release, "name");
                var zip = release.GetProperty("assets").EnumerateArray().FirstOrDefault(a => JsonText(a, "name").EndsWith(".zip", StringComparison.OrdinalIgnoreCase));
                // An empty release name falls back to the tag.
                if (zip.ValueKind == JsonValueKind.Object) items.Add(new AutoSaveItem(name.Length > 0 ? name : JsonText(release, "tag_name"), JsonText(zip, "browser_download_url"), ""));
            }
            _autoSaveItems = items;
        }
        catch (Exception ex) { AutoSaveInfoText.Text = "Could not read the save list: " + ex.Message; }
        RebuildAutoSaveList();
    }

    // Picker first, so a cancelled pick never downloads; then download once and put the same save
    // into every chosen runner's saves folder.
    private async void AutoSaveInstall_Click(object sender, RoutedEventArgs e)
    {
        if (_autoSaveBusy) return;
        if ((AutoSaveListBox.SelectedItem as ListBoxItem)?.Tag is not AutoSaveItem item)
        {
            LocBox.Show("Pick a save in the list first.", "Auto-Save", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        // Only runners whose saves folder exists can take a save: it sits in their data\<TITLE_ID>.
        var targets = AutoSaveAllLabels.Select(l => (Label: l, Saves: AutoSaveSavesFolder(l))).Where(t => t.Saves != null).ToList();
        if (targets.Count == 0)
        {
            LocBox.Show("No saves folder was found yet. Run the game once with a runner so its data\\TITLE_ID\\saves folder is created.", "Auto-Save", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }
        var boxes = targets.Select(t => RunnerCheckBox(t.Label, t.Label)).ToList();
        var installButton = new Button { Content = "Install", Style = (Style)FindResource("PatriotBlueButton"), Padding = new Thickness(18, 8, 18, 8), IsDefault = true };
        var cancelButton = new Button { Content = "Cancel", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
        var win = NewDialog("Auto-Save", 460, 380);
        bool picked = false;
        installButton.Click += (_, _) => { picked = true; win.Close(); };
        win.Content = DialogLayout(new UIElement[] { Txt("Install " + item.Name + " into the saves of the runners below. Their current saves are replaced; the first Install keeps them in saves.old for Re-Save.", 14, "#F8FAFC") }
            .Concat(boxes).ToArray(), installButton, cancelButton);
        win.ShowDialog();
        var chosen = targets.Where((_, i) => boxes[i].IsChecked == true).ToList();
        if (!picked || chosen.Count == 0) return;
        var zipPath = Path.Combine(Path.GetTempPath(), "AmericasLauncher-autosave.zip");
        _autoSaveBusy = true;
        UpdateAutoSaveButtons();
        var errors = new List<string>();
        try
        {
            using (var resp = await NvidiaHttp.GetAsync(item.Url, HttpCompletionOption.ResponseHeadersRead))
            {
                resp.EnsureSuccessStatusCode();
                await using var fs = File.Create(zipPath);
                await resp.Content.CopyToAsync(fs);
            }
            foreach (var (label, saves) in chosen)
            {
                try
                {
                    var backup = AutoSaveBackupPath(saves!);
                    await Task.Run(() =>
                    {
                        // Only the first Install backs up, so saves.old keeps the saves from before
                        // any Install until Re-Save brings them back.
                        if (!Directory.Exists(backup)) CopyAutoSaveBackup(saves!, backup);
                        ReplaceSavesFolder(zipPath, saves!);
                    });
                    _config.AutoSaveInstalled[label] = item.Name + " · " + DateTime.Now.ToString("yyyy-MM-dd");
                }
                catch (Exception ex) { errors.Add(label + ": " + ex.Message); }
            }
            _configService.Save(_config);
            if (errors.Count == 0) AutoSaveInfoText.Text = "Installed " + item.Name + ".";
        }
        catch (Exception ex) { errors.Add(ex.Message); }
        finally
        {
            _autoSaveBusy = false;
            try { if (File.Exists(zipPath)) File.Delete(zipPath); } catch (IOException) { }
        }
        UpdateAutoSaveButtons();
        RebuildAutoSaveList();
        if (errors.Count > 0)
            LocBox.Show("Could not install the save: " + string.Join("; ", errors), "Auto-Save", MessageBoxButton.OK, MessageBoxImage.Error);
    }
}
