using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow
{
    // --- Home card setup menu. What the card plays is kept in _config.OneClickId: a runner id or
    // a CNF build's name. ---

    private void OneClickGear_Click(object sender, RoutedEventArgs e) => OneClickMenu.IsOpen = true;

    private void OneClickNewSetup_Click(object sender, RoutedEventArgs e)
    {
        OneClickMenu.IsOpen = false;
        // One button per runner, then the three CNF builds. Cancel or closing the window picks nothing.
        var win = NewDialog("One-Click Play", 460, 560);
        string? picked = null;
        var list = new StackPanel();
        void Add(string id, string name)
        {
            var btn = new Button { Content = name, Style = (Style)FindResource("SecondaryButton"), HorizontalContentAlignment = HorizontalAlignment.Left, Padding = new Thickness(14, 8, 14, 8), Margin = new Thickness(0, 0, 0, 6) };
            btn.Click += (_, _) => { picked = id; win.Close(); };
            list.Children.Add(btn);
        }
        foreach (var p in _profiles) Add(p.Id, p.Name);
        Add(nameof(CnfRunner.Original), AutoSaveCnf);
        Add(nameof(CnfRunner.Community), "Larpcity (Community)");
        Add(nameof(CnfRunner.Amd), AutoSaveAmd);
        var cancel = new Button { Content = "Cancel", Style = (Style)FindResource("SecondaryButton"), Padding = new Thickness(18, 8, 18, 8), IsCancel = true };
        win.Content = DialogLayout([
            Txt("Choose what this button plays:", 14, "#F8FAFC"),
            new ScrollViewer { Content = list, Height = 410, VerticalScrollBarVisibility = ScrollBarVisibility.Auto }
        ], cancel);
        win.ShowDialog();
        if (picked == null) return;
        // The previous choice's check result does not carry over.
        _oneClickUpdateReady = false;
        OneClickStatusText.Text = "";
        if (Enum.TryParse(picked, out CnfRunner cnf))
        {
            // Switching builds during a run would change the paths that run uses.
            if (_cnfBusy || _cnfRunning) { LocBox.Show("Wait until CNF has finished.", AutoSaveCnf, MessageBoxButton.OK, MessageBoxImage.Information); return; }
            OpenCnfSection(cnf);
            // An installed build goes on the card right away; otherwise CnfInstallAsync puts it
            // there (FinishQuickSetupCnf) after the install and configure.
            if (CnfInstalled) FinishQuickSetupCnf(cnf);
            else { _quickSetupCnf = cnf; CnfInstallLast_Click(this, e); }
            return;
        }
        _config.OneClickId = picked;
        _configService.Save(_config);
        UpdateOneClickState();
        var profile = OneClickProfile!;
        if (IsMissingCustomUrl(profile)) OneClickStatusText.Text = "This Custom Runner has no GitHub URL yet. Use the gear > Change Settings.";
        // Not installed yet: the same step as the card's Update button.
        else if (!(IsNvidiaProfile(profile) ? NvidiaInstalled : RunnerInstalled(profile))) { _oneClickUpdateReady = true; OneClickCheck_Click(this, e); }
    }

    // Runs before every CNF configure; only a card setup in progress shows it on the card.
    private void QuickSetupCnfConfiguring()
    {
        if (_quickSetupCnf != null) OneClickStatusText.Text = "Installed. configure.cmd is running: answer its questions in the CNF log.";
    }

    private void FinishQuickSetupCnf(CnfRunner runner)
    {
        _quickSetupCnf = null;
        _config.OneClickId = runner.ToString();
        _configService.Save(_config);
        OneClickStatusText.Text = "Setup finished.";
        UpdateOneClickState();
    }

    // Opens the settings of what the card plays.
    private void OneClickChange_Click(object sender, RoutedEventArgs e)
    {
        OneClickMenu.IsOpen = false;
        if (OneClickCnf is { } cnf) { OpenCnfSection(cnf); return; }
        if (OneClickProfile is not { } p) return;
        // Darner's settings are on its own page.
        if (IsNvidiaProfile(p)) NvidiaNavButton.IsChecked = true;
        // A custom slot's URL card, or an installed runner's launch options.
        else if (IsCustomId(p.Id) || RunnerInstalled(p)) OpenRunnerSettings_Click(new Button { Tag = p }, e);
        else
        {
            RunnerBox.SelectedItem = _launchProfiles.FirstOrDefault(x => x.Id == p.Id);
            LaunchNavButton.IsChecked = true;
        }
    }

    // Clears the card only; what it played stays installed.
    private void OneClickDelete_Click(object sender, RoutedEventArgs e)
    {
        OneClickMenu.IsOpen = false;
        if (LocBox.Show("Delete this setup? One-Click Play then plays nothing until it is set up again. Nothing installed is removed.", "One-Click Play", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;
        _config.OneClickId = "";
        _configService.Save(_config);
        _oneClickUpdateReady = false;
        OneClickStatusText.Text = "";
        UpdateOneClickState();
    }
}
