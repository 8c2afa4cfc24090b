/*
 * Installs crash handlers for the WPF application, finishes any pending launcher update from the
 * command-line arguments before normal startup, and defines a window that lists default key
 * bindings. Crashes on the UI thread or on any other thread are written to crash.log under the
 * local application data folder and then shown in a message box. A UI-thread crash also ends the
 * app with exit code 1. The keybinds window passes itself to Localizer.Apply once loaded, fills a
 * fixed table of controller actions with their default keys, and closes on Escape or its close
 * button.
 */
using System;
using System.IO;
using System.Windows;
namespace AmericasLauncher
{
  public partial class App : System.Windows.Application
  {
    public App()
    {
      this.DispatcherUnhandledException += (_, e) =>
      {
        App.ReportCrash(e.Exception);
        // Marking the exception handled stops WPF's default crash behaviour, so the Shutdown call
        // below is what ends the app with failure code 1.
        e.Handled = true;
        this.Shutdown(1);
      };
      // Covers exceptions from non-UI threads. If ExceptionObject is not an Exception, null is
      // passed and the report reads "Unknown error".
      AppDomain.CurrentDomain.UnhandledException += (_, e) => App.ReportCrash(e.ExceptionObject as Exception);
    }

    protected override void OnStartup(StartupEventArgs e)
    {
      // Runs before base.OnStartup, so the update step sees the raw startup arguments before any
      // Startup event handlers run.
      Services.LauncherUpdateService.FinishUpdate(e.Args);
      base.OnStartup(e);
    }

    private static void ReportCrash(Exception? ex)
    {
      string message = ex?.ToString() ?? "Unknown error";
      // Any failure while writing the log is swallowed, so the message box below still appears.
      try
      {
        string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AmericasLauncher");
        Directory.CreateDirectory(path);
        // Overwrites any earlier log, so only the latest crash is kept, with the local time on the
        // first line.
        File.WriteAllText(Path.Combine(path, "crash.log"), DateTime.Now.ToString() + Environment.NewLine + message);
      }
      catch
      {
      }
      MessageBox.Show(message, "Americas Launcher crashed", MessageBoxButton.OK, MessageBoxImage.Hand);
    }
  }
}
namespace AmericasLauncher
{
  public partial class KeybindsWindow : Window
  {
    public KeybindsWindow(string settingsFolder)
    {
      this.InitializeComponent();
      this.Loaded += (_, _) => Services.Localizer.Apply(this);
      // These are display-only defaults and are not read from bindings.ini. Sensitivity holds a
      // number rather than a key, and rows with two entries list both keys, for example A with
      // Shift and Enter.
      this.KeyRows.ItemsSource = new KeybindsWindow.KeybindRow[21]
      {
        new KeybindsWindow.KeybindRow("Sensitivity", new string[1]
        {
          "0.135"
        }),
        new KeybindsWindow.KeybindRow("Move up", new string[1]
        {
          "W"
        }),
        new KeybindsWindow.KeybindRow("Move down", new string[1]
        {
          "S"
        }),
        new KeybindsWindow.KeybindRow("Move left", new string[1]
        {
          "A"
        }),
        new KeybindsWindow.KeybindRow("Move right", new string[1]
        {
          "D"
        }),
        new KeybindsWindow.KeybindRow("Right trigger (RT)", new string[1]
        {
          "Mouse1"
        }),
        new KeybindsWindow.KeybindRow("Left trigger (LT)", new string[1]
        {
          "Mouse2"
        }),
        new KeybindsWindow.KeybindRow("A", new string[2]
        {
          "Shift",
          "Enter"
        }),
        new KeybindsWindow.KeybindRow("B", new string[2]
        {
          "R",
          "Backspace"
        }),
        new KeybindsWindow.KeybindRow("X", new string[1]
        {
          "Space"
        }),
        new KeybindsWindow.KeybindRow("Y", new string[1]
        {
          "F"
        }),
        new KeybindsWindow.KeybindRow("Left bumper (LB)", new string[1]
        {
          "Tab"
        }),
        new KeybindsWindow.KeybindRow("Right bumper (RB)", new string[1]
        {
          "Q"
        }),
        new KeybindsWindow.KeybindRow("Left stick click (LS)", new string[1]
        {
          "Ctrl"
        }),
        new KeybindsWindow.KeybindRow("Right stick click (RS)", new string[1]
        {
          "Mouse3"
        }),
        new KeybindsWindow.KeybindRow("Menu", new string[1]{ "Esc" }),
        new KeybindsWindow.KeybindRow("View", new string[1]
        {
          "V"
        }),
        new KeybindsWindow.KeybindRow("D-pad up", new string[1]
        {
          "Up"
        }),
        new KeybindsWindow.KeybindRow("D-pad down", new string[1]
        {
          "Down"
        }),
        new KeybindsWindow.KeybindRow("D-pad left", new string[1]
        {
          "Left"
        }),
        new KeybindsWindow.KeybindRow("D-pad right", new string[1]
        {
          "Right"
        })
      };
      this.NoteText.Text = "Turn on \"Mouse and keyboard\" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in " + settingsFolder + ".";
    }

    private void Close_Click(object sender, RoutedEventArgs e) => this.Close();

    private void Title_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // DragMove throws unless the left button is held down, so other button states return early.
      if (e.ButtonState != System.Windows.Input.MouseButtonState.Pressed)
        return;
      this.DragMove();
    }

    private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
      if (e.Key != System.Windows.Input.Key.Escape)
        return;
      this.Close();
    }

    public sealed record KeybindRow(string Action, string[] Keys);
  }
}
