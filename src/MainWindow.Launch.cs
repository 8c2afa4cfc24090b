using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using AmericasLauncher.Models;
using AmericasLauncher.Services;

namespace AmericasLauncher
{
    public partial class MainWindow : Window
    {
        private async void Launch_Click(object sender, RoutedEventArgs e)
        {
            // While a launch is active, the same button stops the game.
            if (_launchCts is not null) { StopGame(); return; }

            if (Selected is not RunnerProfile p) return;
            // Pending launch options are saved first so _launchStore.Get below reads them.
            // Pending option edits are saved first so that _launchStore.Get below returns them.
            FlushLaunchOptionsSave(false);

            if (IsLeila(p))
            {
                if (!LeilaInstalled) { Log("Click 'Install last' first."); return; }
                LaunchLeila(p);
                return;
            }

            if (!RunnerInstalled(p))
            { Log(_config.ReviewBeforeBuild
                  ? "Click 'Update Source', then 'Build' first."
                  : "Click 'Install / Update' first."); return; }

            if (string.IsNullOrWhiteSpace(_config.GameFolder) || string.IsNullOrWhiteSpace(_config.GameExe))
            {
                UpdateMissingPathsBanner();
                Log("Game Folder and Game Exe are not selected. Please select them in Settings.");
                return;
            }

            // The trailing separator stops a sibling prefix from matching: with folder "C:\Games",
            // the exe "C:\GamesOld\x.exe" is rejected.
            // The trailing backslash keeps a folder like "C:\Game" from matching an exe under
            // "C:\Games\".
            string folder = Path.GetFullPath(_config.GameFolder).TrimEnd('\\') + "\\";
            if (!Path.GetFullPath(_config.GameExe).StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            { Log("The game exe must be inside the selected game folder."); return; }

            // Compatibility warnings.
            if (!ConfirmBeforeLaunch()) return;

            // The token source is kept in a local so callbacks and the check after the await can tell
            // whether this launch is still the current one.
            var cts = new CancellationTokenSource();
            // Set before the await so a second click during setup goes to StopGame.
            _launchCts = cts;
            _launchProfile = p;
            DiscordRpcService.SetBuild(DiscordBuildName(p));
            SetLaunchUi(true);
            try
            {
                var savedLaunchOptions = _launchStore.Get(p.Id);
                // The exit callback is marshalled through Dispatcher.Invoke, and its errors are
                // swallowed.
                // This callback can run off the UI thread, so EndLaunch goes through the
                // dispatcher. It ends only this launch's token source, and failures here
                // are ignored.
                var proc = await _launcher.Launch(p, _config.GameFolder, _config.GameExe, Log, () => { try { Dispatcher.Invoke(() => EndLaunch(cts)); } catch { } }, cts.Token, savedLaunchOptions, SelectedConsoleMode, SelectedGpu, _config.UseRecommended);
                // If _launchCts no longer holds this cts, Stop was clicked while Launch was
                // awaited, so the new process is killed instead of tracked.
                // Stop was pressed, or this launch ended, while Launch was still awaited, so the
                // process just returned is killed instead of being adopted.
                if (_launchCts != cts) { try { proc.Kill(true); } catch { } return; }   // cancelled during setup
                _runningProcess = proc;
                // Input sent after the process exits is dropped, and write failures are ignored.
                // Input is written only to a running process. Pipe errors are swallowed so a
                // closing game cannot break the UI.
                SetLogInputSender(text => { try { if (!proc.HasExited) { proc.StandardInput.WriteLine(text); proc.StandardInput.Flush(); } } catch { } });
                Log("Started.");
            }
            // Canceled. Not an error.
            catch (OperationCanceledException) { EndLaunch(cts); }
            catch (Exception ex)
            {
                // A launch already replaced or stopped ends without logging its error.
                // Errors are logged only while this launch is still current. A launch that was already
                // stopped ends quietly.
                if (_launchCts == cts) Log("ERROR: " + ex.Message);
                EndLaunch(cts);
            }
        }



        private void SetLogInputSender(Action<string>? sender)
        {
            _sendLogInput = sender;
            Dispatcher.Invoke(() =>
            {
                if (sender is not null)
                    LogInputBox?.Focus();
            });
        }

        private void LogInputBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter) return;
            e.Handled = true;
            SendCurrentLogInput();
        }

        private void LogInputSend_Click(object sender, RoutedEventArgs e)
        {
            SendCurrentLogInput();
        }

        private void SendCurrentLogInput()
        {
            if (LogInputBox is null) return;
            var text = LogInputBox.Text;
            // The text is echoed and cleared even when no process is there to receive it.
            LogInputBox.Clear();
            Log("> " + text);
            if (_sendLogInput is not null)
                _sendLogInput(text);
            else
                Log("(Nothing is running that can receive this.)");
        }
    }
}
