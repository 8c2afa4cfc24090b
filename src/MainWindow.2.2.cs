using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    void LogInputBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            e.Handled = true;
            SendCurrentLogInput();
        }
    }

    void LogInputSend_Click(object sender, RoutedEventArgs e) => SendCurrentLogInput();

    void SendCurrentLogInput()
    {
        if (LogInputBox == null) return;
        string text = LogInputBox.Text;
        // The text is echoed and cleared even when no process is there to receive it.
        LogInputBox.Clear();
        Log("> " + text);
        if (_sendLogInput != null) _sendLogInput(text);
        else Log("(Nothing is running that can receive this.)");
    }


    void SetLogInputSender(Action<string>? sender)
    {
        _sendLogInput = sender;
        Dispatcher.Invoke(() =>
        {
            if (sender != null) LogInputBox?.Focus();
        });
    }

    async void Install_Click(object sender, RoutedEventArgs e)
    {
        var profile = Selected;
        if (profile == null) return;

        if (IsLeila(profile))
        {
            await LeilaInstallAsync();
            return;
        }

        SetBusy(true);
        try
        {
            bool ok;
            if (_config.ReviewBeforeBuild)
                ok = await _runners.BuildAsync(profile, _config, Log);
            else
                ok = await _runners.InstallOrUpdateAsync(profile, _config, Log);

            // The selection is saved even when setup fails.
            _config.SelectedRunnerId = profile.Id;
            _configService.Save(_config);

            if (ok)
            {
                Log("Done. You can launch the game now.");
                if (!string.IsNullOrWhiteSpace(profile.Notes))
                    Log("NOTE: " + profile.Notes);
            }
            else
            {
                Log("Setup did not finish. Check the messages above.");
            }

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

    async void Launch_Click(object sender, RoutedEventArgs e)
    {
        // While a launch is active, the same button stops the game.
        if (_launchCts != null)
        {
            StopGame();
            return;
        }

        var profile = Selected;
        if (profile == null) return;

        // Pending option edits are saved first so that _launchStore.Get below returns them.
        FlushLaunchOptionsSave();

        if (IsLeila(profile))
        {
            if (!LeilaInstalled)
            {
                Log("Click 'Install last' first.");
                return;
            }
            LaunchLeila(profile);
            return;
        }

        if (!RunnerInstalled(profile))
        {
            Log(_config.ReviewBeforeBuild
                ? "Click 'Update Source', then 'Build' first."
                : "Click 'Install / Update' first.");
            return;
        }
        if (string.IsNullOrWhiteSpace(_config.GameFolder) || string.IsNullOrWhiteSpace(_config.GameExe))
        {
            UpdateMissingPathsBanner();
            Log("Game Folder and Game Exe are not selected. Please select them in Settings.");
            return;
        }

        // The trailing backslash keeps a folder like "C:\Game" from matching an exe under
        // "C:\Games\".
        string fullFolder = Path.GetFullPath(_config.GameFolder).TrimEnd('\\') + '\\';
        if (!Path.GetFullPath(_config.GameExe).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
        {
            Log("The game exe must be inside the selected game folder.");
            return;
        }

        // Compatibility warnings.

        var warnings = "Before the game starts:\n\n" +
                       "• The Pipeline option no longer exists. The game already collects its " +
                       "cache while you play. By the second or third time you play, the " +
                       "pipelines are built.\n\n" +
                       "• The Xbox Series S / X option does not work with some runners. If you " +
                       "get a black screen or a crash, try the other Xbox Series version.\n\n" +
                       "• Using each runner's recommended settings is advised. You can see " +
                       "the recommended settings and what they do in Settings.";

        if (LocBox.Show(warnings,
                        $"Before you launch",
                        MessageBoxButton.OKCancel, MessageBoxImage.Information) != MessageBoxResult.OK)
        {
            return;
        }

        // The token source is kept in a local so callbacks and the check after the await can tell
        // whether this launch is still the current one.
        var cts = new CancellationTokenSource();
        _launchCts = cts;
        _launchProfile = profile;
        SetLaunchUi(true);

        try
        {
            var opts = _launchStore.Get(profile.Id);
            var proc = await _launcher.Launch(
                profile,
                _config.GameFolder,
                _config.GameExe,
                Log,
                onProcessEnsured: () =>
                {
                    try
                    {
                        // This callback can run off the UI thread, so EndLaunch goes through the
                        // dispatcher. It ends only this launch's token source, and failures here
                        // are ignored.
                        Dispatcher.Invoke(() => EndLaunch(cts));
                    }
                    catch
                    {
                    }
                },
                cts.Token,
                opts,
                SelectedConsoleMode,
                SelectedGpu,
                _config.UseRecommended);

            // Stop was pressed, or this launch ended, while Launch was still awaited, so the
            // process just returned is killed instead of being adopted.
            if (_launchCts != cts)
            {
                try { proc.Kill(entireProcessTree: true); }
                catch { }
                return;
            }

            _runningProcess = proc;
            SetLogInputSender(text =>
            {
                try
                {
                    // Input is written only to a running process. Pipe errors are swallowed so a
                    // closing game cannot break the UI.
                    if (!proc.HasExited)
                    {
                        proc.StandardInput.WriteLine(text);
                        proc.StandardInput.Flush();
                    }
                }
                catch { }
            });
            Log("Started.");
        }
        catch (OperationCanceledException)
        {
            // Canceled. Not an error.
            EndLaunch(cts);
        }
        catch (Exception ex)
        {
            // Errors are logged only while this launch is still current. A launch that was already
            // stopped ends quietly.
            if (_launchCts == cts)
                Log("ERROR: " + ex.Message);
            EndLaunch(cts);
        }
    }
}
