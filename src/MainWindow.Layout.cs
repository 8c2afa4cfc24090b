/*
 * Builds the whole window in code and then restores its saved state, in the order the constructor
 * sets: BuildLayout places the declared controls into one tree, LoadStartState loads config and
 * profiles and fills combos, boxes and setting rows, ConnectLayout wires the handlers, and
 * StartWindow hooks the window events and starts the log pump. Filling values before handlers are
 * attached keeps the restore from triggering saves, and the few restores that need a handler run
 * after ConnectLayout. BuildLayout works through small local builders that set the shared brushes
 * and styles on a given control and return it, so each view is written as one nested expression.
 * All views are added collapsed into one grid cell beside the sidebar, under the title bar and the
 * auto-update banner.
 */
using AmericasLauncher.Controls;
using AmericasLauncher.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shell;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
        // BuildLayout comes before any state is loaded, because LoadStartState fills controls that
        // must already be placed and styled.
        BuildLayout();
        // The saved state goes in before ConnectLayout, so restoring it runs no handler that saves.
        LoadStartState();
        ConnectLayout();
        // StartWindow runs last, so its event hooks and the Loaded work meet a fully restored
        // window.
        StartWindow();
    }

    /// <summary>
    /// The saved config and the runner profiles; the combo items the code selects by Tag; the saved
    /// values in their controls; the CNF and NVIDIA setting rows.
    /// </summary>
    private void LoadStartState()
    {
        // Everything below takes its values from _config, so it is read first.
        _config = _configService.Load();
        _profiles = ConfigService.LoadProfiles();
        // runners.json has no URL for the custom slots: it is saved in the config.
        foreach (var p in _profiles.Where(p => p.IsCustom)) p.GitUrl = CustomUrl(p.Id) ?? p.GitUrl;
        ApplyCustomRunnerNames();
        // Darner is installed and played on its own page; it has no build step.
        _launchProfiles = _profiles.Where(p => !IsNvidiaProfile(p)).ToList();
        // The runner list shows only launchable profiles while _profiles keeps all of them;
        // SelectedItem is null when no profile passes IsSelected.
        RunnerBox.ItemsSource = _launchProfiles;
        RunnerBox.SelectedItem = _launchProfiles.FirstOrDefault(IsSelected);

        // Each language in its own name.
        FillCombo(LanguageBox, (Localizer.English, "English"), (Localizer.Russian, "Русский"), (Localizer.Spanish, "Español"),
            (Localizer.Thai, "ไทย"), (Localizer.Italian, "Italiano"), (Localizer.French, "Français"), (Localizer.Turkish, "Türkçe"),
            (Localizer.Polish, "Polski"), (Localizer.Portuguese, "Português"), (Localizer.Persian, "فارسی"),
            (Localizer.SimplifiedChinese, "简体中文"));
        // The NVIDIA boxes hold the tags that LoadNvidiaSettings, NvSaveSettings_Click and the
        // upscale preview read and write; the DLSS modes are those of NvSeriesSModes.
        (string Tag, string Text)[] dlss = [("off", "Off"), .. NvSeriesSModes.Select(m => (m.Mode, DlssLabel(m.Mode)))];
        // Each pair is the Tag kept in the settings and the text shown for it.
        FillCombo(NvFgTypeBox, ("auto", "Auto"), ("fsr4", "FSR 4"));
        FillCombo(NvFramegenBox, ("0", "Off"), ("2", "2x"));
        FillCombo(NvConsoleBox, ("series-x", "Series X"), ("series-s", "Series S"));
        FillCombo(NvXInputBox, dlss);
        // Render sizes come from the same NvSeriesSModes, so each size item carries its mode as
        // Tag and shows its size in p plus the mode's label.
        FillCombo(NvSResBox, NvSeriesSModes.Select(m => (m.Mode, m.Size + "p (" + DlssLabel(m.Mode) + ")")).ToArray());
        FillCombo(NvXResBox, ("1080to1440", "1080p shown at 1440p"), ("1440", "1440p"), ("4k", "4K"));
        FillCombo(NvAspectBox, ("", "Default"), ("16:9", "16:9"), ("21:9", "21:9"), ("32:9", "32:9"));
        FillCombo(NvSOutBox, ("", "1080p"), ("1440", "1440p"), ("4k", "4K"));
        FillCombo(NvDlssBox, dlss);
        FillCombo(NvModelBox, ("", "Default"), ("E", "Preset E"), ("J", "Preset J"), ("K", "Preset K"));
        FillCombo(NvTexQualityBox, ("full", "Full"), ("half", "Half"));
        // The 'No cap' item stores 1000 as its limit.
        FillCombo(NvFpsBox, ("30", "30"), ("60", "60"), ("120", "120"), ("1000", "No cap"));
        FillCombo(NvReflexBox, ("", "Default"), ("off", "Off"), ("on", "On"), ("boost", "On + Boost"));

        // UpdateMissingPathsBanner runs after both path boxes are filled from the config.
        GameFolderBox.Text = _config.GameFolder;
        GameExeBox.Text = _config.GameExe;
        UpdateMissingPathsBanner();
        AutoUpdateToggle.IsChecked = _config.AutoUpdate;
        // The caption is set here because the toggle's handler, which rewrites it, is not
        // connected yet.
        AutoUpdateToggle.Content = _config.AutoUpdate ? "Auto Update: ON" : "Auto Update: OFF";
        ReviewBeforeBuildToggle.IsChecked = _config.ReviewBeforeBuild;
        // Each Apply method is called directly, since setting IsChecked now runs no handler.
        ApplyReviewBeforeBuild();
        ShowPreLaunchTipsToggle.IsChecked = _config.ShowPreLaunchTips;
        ApplyShowPreLaunchTips();
        UseRecommendedToggle.IsChecked = _config.UseRecommended;
        // The selected runner's buttons, as RunnerProfileSelection_Changed leaves them.
        UpdateConsoleState();
        UpdateGpuState();
        UpdateLeilaButtons();

        // The three folder overrides are in place before anything computes a CNF folder, such as
        // the saves and mods boxes.
        CnfFolderOverride = _config.CnfFolder;
        CnfCommunityFolderOverride = _config.CnfCommunityFolder;
        CnfAmdFolderOverride = _config.CnfAmdFolder;
        // Each assignment also sets RunnerService's root, so the service and its box start from
        // the same folder.
        CustomRunnersDirBox.Text = RunnerService.CustomRunnersRoot = _config.CustomRunnersDir;
        CustomCacheDirBox.Text = RunnerService.CustomCacheRoot = _config.CustomCacheDir;
        // CustomIds lists the three custom slots in order; a slot without a saved URL shows an
        // empty box.
        CustomRunnerUrlBox.Text = CustomUrl(CustomIds[0]) ?? "";
        CustomRunner2UrlBox.Text = CustomUrl(CustomIds[1]) ?? "";
        CustomRunner3UrlBox.Text = CustomUrl(CustomIds[2]) ?? "";
        // The setting rows are built once here, after the config is loaded; BuildCnfRow registers
        // each CNF row in _cnfCombos for LoadCnfSettings.
        BuildCnfSettings();
        BuildNvOtherSettings();
        UpdateRecommendedText();

        // _languageInit is true only while the saved language is applied and its box item
        // selected.
        _languageInit = true;
        Localizer.SetLanguage(_config.Language);
        // Localizer.Language is the code SetLanguage settled on ("zh-CN" gives "zh").
        NvSelectTag(LanguageBox, Localizer.Language, Localizer.English);
        // Cleared right after the selection, so later changes of LanguageBox are no longer part of
        // the restore.
        _languageInit = false;
    }

    /// <summary>The window's own events, the runner list, the log pump and the checks at start.</summary>
    private void StartWindow()
    {
        // DiscordRpc_Changed saves nothing for the value the config already has; it only tells
        // DiscordRpcService, so this restore goes after ConnectLayout.
        DiscordRpcToggle.IsChecked = _config.DiscordRpcEnabled;
        // Hooked only here, after LoadStartState selected the saved runner, so that selection did
        // not run RunnerProfileSelection_Changed.
        RunnerBox.SelectionChanged += RunnerProfileSelection_Changed;
        StateChanged += MainWindow_StateChanged;
        Closing += MainWindow_Closing;
        // Runs once the window is shown: checking HomeNavButton shows the Home view, then the
        // version read and, with AutoUpdate on, the update check start without being awaited.
        Loaded += (_, _) =>
        {
            HomeNavButton.IsChecked = true;
            _ = RefreshVersionAsync();
            if (_config.AutoUpdate) _ = AutoCheckUpdateAsync();
        };
        // A second Loaded handler, called after the one above in the order they were added.
        Loaded += InitialSelectedTab_Loaded;
        StartLogPump();
    }

    /// <summary>
    /// Puts the controls of MainWindow.Controls.cs into one tree (Content = RootGrid) with their
    /// English captions, styles and item templates. Every view starts collapsed: Nav_Checked shows
    /// the one whose button is checked. Texts that a handler rewrites start as that handler's first
    /// text (the OFF toggles, "Install / Update", "Emulator version: -").
    /// </summary>
    private void BuildLayout()
    {
        // Shared brushes for the whole layout, made once by Hex and handed to the builders below.
        var white = Hex("#F8FAFC");
        var soft = Hex("#CBD5E1");
        var muted = Hex("#94A3B8");
        var warn = Hex("#FBBF24");
        var line = Hex("#2A3446");
        // St throws for a missing style key, since FindResource does not return null.
        Style St(string key) => (Style)FindResource(key);

        // Each builder takes the control to fill, often a named field, and returns it, so a named
        // control is configured and placed inline in one expression.
        Button Btn(Button b, string caption, string style = "SecondaryButton")
        {
            b.Content = caption;
            b.Style = St(style);
            return b;
        }
        // No caption leaves Text unset: CnfConfigureHintText and CnfManualHintText are filled only
        // while they are empty.
        TextBlock Txb(TextBlock t, string? caption = null, double size = 13, Brush? color = null)
        {
            if (caption != null) t.Text = caption;
            t.FontSize = size;
            t.Foreground = color ?? soft;
            t.TextWrapping = TextWrapping.Wrap;
            return t;
        }
        // Heading and Caption make a new block on each call, for text that no code changes later.
        TextBlock Heading(string caption, double size = 20) => new()
        {
            Text = caption, FontSize = size, FontWeight = FontWeights.SemiBold, Foreground = white, Margin = new Thickness(0, 0, 0, 10),
        };
        TextBlock Caption(string caption) => new()
        {
            Text = caption, FontSize = 11.5, FontWeight = FontWeights.SemiBold, Foreground = muted, Margin = new Thickness(0, 10, 0, 4),
        };
        T Styled<T>(T box) where T : Control
        {
            // ComboBoxes get ModernComboBox and every other control passed in gets ModernTextBox.
            box.Style = St(box is ComboBox ? "ModernComboBox" : "ModernTextBox");
            return box;
        }
        TextBox ReadOnly(TextBox box)
        {
            box.IsReadOnly = true;
            return box;
        }
        CheckBox Check(CheckBox c, string caption)
        {
            c.Content = caption;
            c.Margin = new Thickness(0, 0, 24, 10);
            return c;
        }
        StackPanel Stack(StackPanel p, params UIElement[] children)
        {
            foreach (var c in children) p.Children.Add(c);
            return p;
        }
        // A row of buttons that wraps on a narrow window; a Popup next to its button takes no room.
        WrapPanel Row(params UIElement[] children)
        {
            var p = new WrapPanel { Margin = new Thickness(0, 4, 0, 4) };
            foreach (var c in children)
            {
                // Only a margin still at its default is replaced, so a control given its own
                // margin keeps it; a Popup gets none since it takes no room in the row.
                if (c is FrameworkElement f and not Popup && f.Margin == default) f.Margin = new Thickness(0, 0, 8, 8);
                p.Children.Add(c);
            }
            return p;
        }
        // sizes is a comma list of grid lengths: '280,*' gives a fixed 280 column and one taking
        // the rest; child i goes into row or column i in order.
        Grid Lay(Grid g, bool columns, string sizes, params UIElement[] children)
        {
            foreach (var size in sizes.Split(','))
            {
                // ConvertFromInvariantString accepts forms such as Auto, *, 3* and plain numbers;
                // a malformed entry throws while the window is built.
                var length = (GridLength)new GridLengthConverter().ConvertFromInvariantString(size)!;
                if (columns) g.ColumnDefinitions.Add(new ColumnDefinition { Width = length });
                else g.RowDefinitions.Add(new RowDefinition { Height = length });
            }
            for (var i = 0; i < children.Length; i++)
            {
                if (columns) Grid.SetColumn(children[i], i);
                else Grid.SetRow(children[i], i);
                g.Children.Add(children[i]);
            }
            return g;
        }
        // A title on the left and the given controls (a gear and its menu) on the right.
        DockPanel Head(string title, double size, params UIElement[] right)
        {
            var d = new DockPanel();
            // DockPanel docks right-side children from the edge inward in the order added, so
            // reversing shows them left to right in the given order; the heading, added last,
            // fills the rest.
            foreach (var r in right.Reverse())
            {
                ((FrameworkElement)r).VerticalAlignment = VerticalAlignment.Top;
                DockPanel.SetDock(r, Dock.Right);
                d.Children.Add(r);
            }
            d.Children.Add(Heading(title, size));
            return d;
        }
        // A path or URL box with its buttons on the right.
        DockPanel PathRow(TextBox box, params Button[] buttons)
        {
            var d = new DockPanel { Margin = new Thickness(0, 0, 0, 6) };
            // As in Head, the reversal keeps the buttons in the given order, and the box added
            // last fills the width left of them.
            foreach (var b in buttons.Reverse())
            {
                b.Margin = new Thickness(6, 0, 0, 0);
                DockPanel.SetDock(b, Dock.Right);
                d.Children.Add(b);
            }
            d.Children.Add(Styled(box));
            return d;
        }
        Border Card(Border b, params UIElement[] children)
        {
            b.Background = Hex("#E0212838");
            b.BorderBrush = line;
            b.BorderThickness = new Thickness(1);
            b.CornerRadius = new CornerRadius(10);
            b.Padding = new Thickness(16);
            b.Margin = new Thickness(0, 0, 0, 14);
            // A single child goes in directly and several are stacked; SaveCard relies on the
            // stacked case when it casts the child to a StackPanel.
            b.Child = children.Length == 1 ? children[0] : Stack(new(), children);
            return b;
        }
        // One labelled setting, sized like the rows BuildCnfRow and BuildNvOtherRow make.
        StackPanel Field(StackPanel p, string caption, Control box)
        {
            p.Width = 270;
            p.Margin = new Thickness(0, 0, 24, 8);
            Styled(box).Width = 260;
            box.HorizontalAlignment = HorizontalAlignment.Left;
            return Stack(p, Caption(caption), box);
        }
        WrapPanel Wrap(params UIElement[] children)
        {
            var p = new WrapPanel();
            foreach (var c in children) p.Children.Add(c);
            return p;
        }
        // The handlers open and close these menus; a click elsewhere closes them too.
        Popup Menu(Popup menu, Button target, params Button[] items)
        {
            menu.PlacementTarget = target;
            menu.Placement = PlacementMode.Bottom;
            // StaysOpen false closes the menu on a click outside it, and AllowsTransparency lets
            // the rounded Border corners show over the window.
            menu.StaysOpen = false;
            menu.AllowsTransparency = true;
            menu.Child = new Border
            {
                Background = Hex("#0B1120"), BorderBrush = line, BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(8), Padding = new Thickness(6, 6, 6, 0), MinWidth = 200,
                Child = Stack(new(), items),
            };
            return menu;
        }
        Expander Expand(Expander e, string header, UIElement content)
        {
            e.Header = header;
            e.Content = content;
            e.Margin = new Thickness(0, 6, 0, 6);
            // The content gets a top margin so it starts below the header, replacing any margin it
            // had before.
            if (content is FrameworkElement f) f.Margin = new Thickness(0, 10, 0, 0);
            return e;
        }
        AnsiLogBox LogLook(AnsiLogBox box, double height = double.NaN)
        {
            box.IsReadOnly = true;
            box.Background = Hex("#070B14");
            box.Foreground = soft;
            box.BorderBrush = line;
            box.FontFamily = new FontFamily("Consolas");
            box.FontSize = 12.5;
            box.Padding = new Thickness(8);
            // NaN leaves the height automatic, so a log without a given height sizes by its row,
            // while MinHeight keeps at least 120 visible.
            box.Height = height;
            box.MinHeight = 120;
            box.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            return box;
        }
        // The line under a log that types into the running process.
        Grid InputRow(Grid g, TextBox box, Button send)
        {
            Btn(send, "Send").Margin = new Thickness(8, 0, 0, 0);
            g.Margin = new Thickness(0, 8, 0, 0);
            // '*,Auto' gives the box all the width left beside the Send button.
            return Lay(g, true, "*,Auto", Styled(box), send);
        }
        ScrollViewer Scroll(ScrollViewer s, UIElement content)
        {
            s.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            s.Content = content;
            return s;
        }
        TextBlock LinkText(Hyperlink link, string caption, string url)
        {
            link.NavigateUri = new Uri(url);
            link.Inlines.Add(caption);
            link.Foreground = Hex("#93C5FD");
            // A Hyperlink needs a text host, so the link sits in its own TextBlock, centred
            // vertically for rows.
            var t = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            t.Inlines.Add(link);
            return t;
        }
        // A cache folder: name, path, size, and its Delete button.
        Grid CacheRow(string caption, TextBlock path, TextBlock loading, TextBlock size, Button delete)
        {
            // Columns: the caption 170 wide, the path taking the rest, the loading text, the size
            // in 90, then the Delete button.
            var g = Lay(new Grid { Margin = new Thickness(0, 0, 0, 6) }, true, "170,*,Auto,90,Auto",
                Txb(new(), caption, 13, white), Txb(path, null, 11.5, muted), Txb(loading, "Loading...", 12, muted),
                Txb(size, null, 13), Btn(delete, "Delete"));
            // Every cell is centred vertically so the one-line texts line up with the button.
            foreach (FrameworkElement c in g.Children) c.VerticalAlignment = VerticalAlignment.Center;
            // The path stays on one line with an ellipsis, so a long path does not push the size
            // and the button out of view.
            path.TextTrimming = TextTrimming.CharacterEllipsis;
            path.TextWrapping = TextWrapping.NoWrap;
            return g;
        }

        // ---------------------------------------------------------------- Title bar
        Txb(TitleBarText, "Americas Launcher", 14, white).FontWeight = FontWeights.SemiBold;
        TitleBarText.Margin = new Thickness(16, 0, 14, 0);
        var titleLinkText = LinkText(TitleLink, "GitHub", "https://github.com/example-dev/AmericasLauncher");
        // The custom window chrome treats the caption area as a drag area; this lets the link
        // itself take clicks.
        WindowChrome.SetIsHitTestVisibleInChrome(titleLinkText, true);
        Txb(TitleUpdateText, "Update available", 12.5, warn).Margin = new Thickness(14, 0, 0, 0);
        // The update notice starts hidden.
        TitleUpdateText.Visibility = Visibility.Collapsed;
        var titleLeft = new StackPanel { Orientation = Orientation.Horizontal };
        foreach (var t in new FrameworkElement[] { TitleBarText, titleLinkText, TitleUpdateText })
        {
            t.VerticalAlignment = VerticalAlignment.Center;
            titleLeft.Children.Add(t);
        }
        Btn(MinimizeButton, "—", "CaptionButton").ToolTip = "Minimize";
        // A 9 by 9 square outline in a 10 by 10 box serves as the maximize icon.
        MaxRestoreIcon.Data = Geometry.Parse("M0,0 H9 V9 H0 Z");
        MaxRestoreIcon.Stroke = soft;
        MaxRestoreIcon.StrokeThickness = 1;
        MaxRestoreIcon.Width = 10;
        MaxRestoreIcon.Height = 10;
        MaximizeButton.Style = St("CaptionButton");
        MaximizeButton.Content = MaxRestoreIcon;
        MaximizeButton.ToolTip = "Maximize";
        Btn(CloseButton, "✕", "CloseCaptionButton").ToolTip = "Close";
        // '*,Auto,Auto,Auto' lets the left group fill the bar and keeps the three caption buttons
        // at their own width on the right.
        var titleBar = Lay(new Grid { Background = Hex("#0B1120") }, true, "*,Auto,Auto,Auto",
            titleLeft, MinimizeButton, MaximizeButton, CloseButton);

        // ---------------------------------------------------------------- Sidebar
        var nav = new StackPanel();
        // Each nav button gets its style and caption here, in the order they appear in the
        // sidebar.
        foreach (var (button, caption) in new[]
        {
            (HomeNavButton, "Home"), (LaunchNavButton, "Launch"), (CnfNavButton, "CNF"),
            (NvidiaNavButton, "DarnerDLSS"), (FoxHoundNavButton, "FoxHound"), (ReVIctoryNavButton, "ReVIctory"),
            (SaveNavButton, "Saves"), (ModsNavButton, "Mods"), (ReleaseNotesNavButton, "Release Notes"),
            (PortStatusNavButton, "Port Status"), (SettingsNavButton, "Settings"),
        })
        {
            button.Style = St("NavButton");
            button.Content = caption;
            nav.Children.Add(button);
        }
        // Settings carries the update dot next to its label.
        SettingsNavLabel.Text = "Settings";
        SettingsUpdateDot.Width = SettingsUpdateDot.Height = 8;
        SettingsUpdateDot.Fill = warn;
        SettingsUpdateDot.Margin = new Thickness(8, 0, 0, 0);
        SettingsUpdateDot.VerticalAlignment = VerticalAlignment.Center;
        SettingsUpdateDot.Visibility = Visibility.Collapsed;
        // The plain caption from the loop is replaced by the label and the update dot side by
        // side, so the dot can be shown without changing the text.
        SettingsNavButton.Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { SettingsNavLabel, SettingsUpdateDot } };
        var sidebarBottom = Stack(new() { Margin = new Thickness(4, 12, 4, 0) },
            LinkText(SidebarLink, "Releases", "https://github.com/example-dev/AmericasLauncher/releases"),
            Txb(SidebarVersionText, "v" + LauncherUpdateService.CurrentVersionString, 12, muted),
            Caption("Language"), Styled(LanguageBox));
        // Docked to the bottom and added before nav, so nav fills the space above it.
        DockPanel.SetDock(sidebarBottom, Dock.Bottom);
        var sidebar = new Border
        {
            Background = Hex("#0F172A"), BorderBrush = line, BorderThickness = new Thickness(0, 0, 1, 0),
            Padding = new Thickness(12, 14, 12, 14), Child = new DockPanel { Children = { sidebarBottom, nav } },
        };

        // ---------------------------------------------------------------- Launch view
        RunnerBox.ItemTemplate = (DataTemplate)FindResource("RunnerItemTemplate");
        Txb(RunnerColorLegendTitle, "Status colors", 12, muted).FontWeight = FontWeights.SemiBold;
        RunnerColorLegendTitle.Margin = new Thickness(0, 10, 0, 4);
        // Rows Auto,*,Auto,Auto give the runner list the stretch between its heading and the
        // legend under it.
        var runnersCard = Card(new(), Lay(new Grid(), false, "Auto,*,Auto,Auto",
            Heading("Runners", 16), RunnerBox, RunnerColorLegendTitle, Txb(RunnerColorLegendText, "Please select a runner", 12.5)));
        runnersCard.Margin = new Thickness(0, 0, 16, 0);
        Btn(GpuButton, "GPU: AMD");
        Btn(ConsoleButton, "Console: Series X");
        // Update Source and the two Leila install buttons start collapsed.
        Btn(UpdateSourceButton, "Update Source").Visibility = Visibility.Collapsed;
        Btn(InstallButton, "Install / Update");
        Btn(LeilaInstallLastButton, "Install last").Visibility = Visibility.Collapsed;
        Btn(LeilaInstallOldButton, "Install old").Visibility = Visibility.Collapsed;
        Btn(LaunchButton, "▶  Launch Game", "PatriotBlueButton");
        Card(MissingPathsBanner, Txb(new(), "Game Folder and Game Exe are not selected. Please select them in Settings.", 13, warn));
        MissingPathsBanner.BorderBrush = Hex("#B45309");
        MissingPathsBanner.Visibility = Visibility.Collapsed;
        Progress.Height = 4;
        Progress.Margin = new Thickness(0, 0, 0, 10);
        // The runners card gets a fixed 280 column; in the right column the log has the only star
        // row, so it takes all the height above the input line.
        Lay(LaunchView, true, "280,*", runnersCard, Lay(new Grid(), false, "Auto,Auto,Auto,Auto,*,Auto",
            Row(GpuButton, ConsoleButton),
            Row(UpdateSourceButton, InstallButton, LeilaInstallLastButton, LeilaInstallOldButton, LaunchButton),
            Stack(new() { Margin = new Thickness(0, 0, 0, 10) }, Txb(VersionText, "Emulator version: -", 13.5, white), Txb(StatusText)),
            Stack(new(), MissingPathsBanner, Progress),
            LogLook(LogBox),
            InputRow(LogInputPanel, LogInputBox, LogInputSendButton)));

        // ---------------------------------------------------------------- Home view
        QuickPlayImage.Stretch = Stretch.UniformToFill;
        Txb(QuickPlayImageHint, "Set up a runner to play it from here.", 14, muted).TextAlignment = TextAlignment.Center;
        QuickPlayImageHint.VerticalAlignment = VerticalAlignment.Center;
        Card(QuickPlayImageCard, new Grid { Children = { QuickPlayImage, QuickPlayImageHint } });
        // Fixed height, no padding and clipping, so the image fills the card edge to edge and is
        // cut at the card's bounds.
        QuickPlayImageCard.Height = 200;
        QuickPlayImageCard.Padding = new Thickness(0);
        QuickPlayImageCard.ClipToBounds = true;
        Btn(OneClickGearButton, "⚙");
        // The gear menu and, below, the play menu are pop-ups anchored under their buttons; each
        // is placed in the same row as its button and takes no room there.
        Menu(OneClickMenu, OneClickGearButton, Btn(OneClickChangeButton, "Change Settings", "DarkButton"),
            Btn(OneClickNewButton, "New Setup", "DarkButton"), Btn(OneClickDeleteButton, "Delete Setup", "DarkButton"));
        Btn(OneClickPlayButton, "▶  Play", "PatriotBlueButton");
        Menu(OneClickPlayMenu, OneClickPlayButton, Btn(OneClickPlaySButton, "Play Series S", "DarkButton"),
            Btn(OneClickPlayXButton, "Play Series X", "DarkButton"));
        Scroll(HomeView, Stack(new() { Margin = new Thickness(24, 18, 24, 18) },
            Heading("Home", 24),
            Card(new(),
                Head("One-Click Play", 16, OneClickGearButton, OneClickMenu),
                QuickPlayImageCard,
                Txb(OneClickInfoText, "Nothing is set up yet. Click Setup to choose what this button plays.", 13.5),
                Row(Btn(OneClickSetupButton, "Setup", "PatriotBlueButton"), Btn(OneClickCheckButton, "Check for updates"),
                    Btn(OneClickBuildButton, "Build"), OneClickPlayButton, OneClickPlayMenu),
                Txb(OneClickStatusText, null, 13, muted)),
            Row(Btn(CoffeeButton, "☕  Support the Launcher"))));

        // ---------------------------------------------------------------- NVIDIA (Darner) view
        Btn(NvidiaGearButton, "⚙");
        Menu(NvidiaGearMenu, NvidiaGearButton, Btn(NvidiaChangeFolderButton, "Change folder", "DarkButton"),
            Btn(NvidiaCheckManualButton, "Check a manually added darner.exe", "DarkButton"),
            Btn(NvidiaDeleteExeButton, "Delete darner.exe", "DarkButton"), Btn(NvidiaDeleteAllButton, "Delete everything", "DarkButton"));
        Btn(NvidiaInstallButton, "Install", "PatriotBlueButton");
        Menu(NvidiaInstallMenu, NvidiaInstallButton, Btn(NvidiaInstallLastButton, "Install last", "DarkButton"),
            Btn(NvidiaInstallOldButton, "Install old", "DarkButton"));
        // UpscaleBox is sized like a field so it lines up with the setting fields in the same wrap
        // panel.
        Card(UpscaleBox, Txb(UpscaleInputText, null, 13, white), Txb(UpscaleOutputText, null, 13, white));
        UpscaleBox.Width = 270;
        UpscaleBox.Padding = new Thickness(12, 8, 12, 8);
        UpscaleBox.Margin = new Thickness(0, 8, 24, 8);
        // NvXInputRow, NvSResRow, NvXResRow, NvAspectRow and NvSOutRow are named panels, so each
        // labelled field can be shown or hidden as a whole.
        Stack(NvSettingsBody,
            Wrap(Field(new(), "Frame generation type", NvFgTypeBox), Field(new(), "Frame generation", NvFramegenBox),
                Field(new(), "Console", NvConsoleBox), Field(NvXInputRow, "Input (Series X)", NvXInputBox),
                Field(NvSResRow, "Render size (Series S)", NvSResBox), Field(NvXResRow, "Output (Series X)", NvXResBox),
                Field(NvAspectRow, "Aspect ratio", NvAspectBox), Field(NvSOutRow, "Output (Series S)", NvSOutBox), UpscaleBox,
                Field(new(), "DLSS mode", NvDlssBox), Field(new(), "DLSS model", NvModelBox),
                Field(new(), "Texture quality", NvTexQualityBox), Field(new(), "FPS limit", NvFpsBox), Field(new(), "Reflex", NvReflexBox)),
            Wrap(Check(NvMfgCheck, "MFG unlocker (a mod)"), Check(NvPanelCheck, "Stats panel"),
                Check(NvFullscreenCheck, "Fullscreen"), Check(NvMnkCheck, "Mouse and keyboard"), Btn(NvKeybindsButton, "Key bindings")),
            Expand(NvOtherExpander, "Other Settings", NvOtherPanel),
            Wrap(Check(NvFpsLineCheck, "Frame-rate line"), Check(NvMouseCheck, "Capture the mouse")),
            Row(Btn(NvSaveSettingsButton, "Save Settings", "PatriotBlueButton")),
            Txb(NvSettingsStatus, null, 12.5, muted));
        // Outside the body: its handler reports a missing settings file itself.
        var nvSettings = Stack(new(),
            Txb(NvSettingsLockText, "darner-settings.txt does not exist yet. Start Darner once: the game creates it.", 13, warn),
            NvSettingsBody,
            Row(Btn(NvGetDlssButton, "Get DLSS"), Btn(NvGetFsrButton, "Get FSR"), Btn(NvOpenSettingsTxtButton, "Open darner-settings.txt")));
        // '3*,2*' splits the height three to two between the scrolling settings and the log area.
        Lay(NvidiaView, false, "3*,2*",
            Scroll(new(), Stack(new() { Margin = new Thickness(24, 18, 24, 8) },
                Head("DarnerDLSS", 24, NvidiaGearButton, NvidiaGearMenu),
                Txb(NvidiaStatusText),
                Row(NvidiaInstallButton, NvidiaInstallMenu, Btn(NvidiaCheckButton, "Check for updates")),
                Expand(NvSettingsExpander, "Darner Settings", nvSettings))),
            Lay(new Grid { Margin = new Thickness(24, 0, 24, 14) }, false, "*,Auto,Auto",
                LogLook(NvidiaLogBox),
                InputRow(new(), NvidiaInputBox, NvidiaInputSendButton),
                Row(Btn(NvidiaPreloadButton, "Preload Shaders"), Btn(NvidiaStopButton, "Stop"),
                    Btn(NvidiaFramegenButton, "▶  Play", "PatriotBlueButton"))));

        // ---------------------------------------------------------------- Release notes view
        // The Localizer leaves the notes as they are by this name.
        ReleaseNotesPanel.Name = "ReleaseNotesPanel";
        Scroll(ReleaseNotesView, Stack(new() { Margin = new Thickness(24, 18, 24, 18) }, Heading("Release Notes", 24), ReleaseNotesPanel));

        // ---------------------------------------------------------------- Port status view
        PortRaceList.ItemTemplate = (DataTemplate)FindResource("RaceEntryTemplate");
        // The source line holds the link, a separator and PortUpdatedText, kept as an inline so
        // its text can change in place.
        var portSource = LinkText(PortStatusLink, "PortWatch", "https://portwatch.example/");
        portSource.Foreground = muted;
        portSource.Inlines.Add(new Run(" · "));
        portSource.Inlines.Add(PortUpdatedText);
        // The overall bar runs from 0 to 100, the same scale as the percentage text under it.
        PortOverallProgressBar.Maximum = 100;
        PortOverallProgressBar.Height = 8;
        PortOverallProgressBar.Margin = new Thickness(0, 8, 0, 6);
        var leaderCard = Card(new(), Caption("Leader"), Txb(PortLeaderNameText, "-", 18, white),
            PortOverallProgressBar, Txb(PortOverallScoreText, "--%", 15, white), Txb(PortTop3Text, null, 12.5, muted));
        leaderCard.Margin = new Thickness(24, 12, 24, 12);
        PortRaceList.Margin = new Thickness(24, 0, 24, 18);
        // Auto,Auto,* lets only the race list scroll while the header and the leader card stay in
        // place.
        Lay(PortStatusView, false, "Auto,Auto,*",
            Stack(new() { Margin = new Thickness(24, 18, 24, 0) },
                Head("Port Status", 24, Row(Btn(PortReportButton, "Report"), Btn(PortRefreshButton, "Refresh"))), portSource),
            leaderCard,
            Scroll(new(), PortRaceList));

        // ---------------------------------------------------------------- ReVIctory view
        Btn(ReVIctoryGearButton, "⚙");
        Menu(ReVIctoryGearMenu, ReVIctoryGearButton, Btn(ReVIctoryCheckManualButton, "Check a manually added victory.exe", "DarkButton"),
            Btn(ReVIctoryDeleteExeButton, "Delete victory.exe", "DarkButton"), Btn(ReVIctoryDeleteAllButton, "Delete everything", "DarkButton"));
        Btn(ReVIctoryInstallButton, "Install", "PatriotBlueButton");
        Menu(ReVIctoryInstallMenu, ReVIctoryInstallButton, Btn(ReVIctoryInstallLastButton, "Install last", "DarkButton"),
            Btn(ReVIctoryInstallOldButton, "Install old", "DarkButton"));
        Scroll(ReVIctoryView, Stack(new() { Margin = new Thickness(24, 18, 24, 18) },
            Head("ReVIctory", 24, ReVIctoryGearButton, ReVIctoryGearMenu),
            Txb(ReVIctoryStatusText),
            Row(ReVIctoryInstallButton, ReVIctoryInstallMenu, Btn(ReVIctoryCheckButton, "Check for updates"),
                Btn(ReVIctoryReleasesButton, "Releases"), Btn(ReVIctoryPlayButton, "▶  Play", "PatriotBlueButton"), Btn(ReVIctoryStopButton, "Stop")),
            LogLook(ReVIctoryLogBox, 340),
            InputRow(new(), ReVIctoryInputBox, ReVIctorySendButton)));

        // ---------------------------------------------------------------- CNF view
        var cards = new (Border Card, string Title, string Text)[]
        {
            (CnfCardOriginal, "Original CNF", "larp.zip from the CNF release page."),
            (CnfCardCommunity, "Larpcity (Community)", "The nvidia-FULL or amd-FULL community build."),
            (CnfCardAmd, "Larp-AMD", "The zip release of the AMD build."),
        };
        // Example: with three cards the first gets margins 0 and 6, the middle 6 and 6, the last 6
        // and 0, so gaps between cards are 12 and the outer edges stay flush.
        for (var i = 0; i < cards.Length; i++)
        {
            Card(cards[i].Card, Heading(cards[i].Title, 15), Txb(new(), cards[i].Text, 12.5));
            cards[i].Card.Margin = new Thickness(i == 0 ? 0 : 6, 0, i == cards.Length - 1 ? 0 : 6, 0);
            cards[i].Card.Cursor = Cursors.Hand;
        }
        // Three equal star columns, one card in each.
        Lay(CnfCardRow, true, "*,*,*", CnfCardOriginal, CnfCardCommunity, CnfCardAmd);
        CnfCardRow.Margin = new Thickness(0, 0, 0, 14);
        Btn(CnfGearButton, "⚙");
        Menu(CnfGearMenu, CnfGearButton, Btn(CnfCheckFolderButton, "Choose the CNF folder", "DarkButton"),
            Btn(CnfMoveFolderButton, "Move the CNF folder", "DarkButton"),
            Btn(CnfSetDefaultFolderButton, "Use the default folder", "DarkButton"));
        Btn(CnfInstallButton, "Install", "PatriotBlueButton");
        Menu(CnfInstallMenu, CnfInstallButton, Btn(CnfInstallOldButton, "Install old", "DarkButton"),
            Btn(CnfInstallLastButton, "Install last", "DarkButton"));
        Txb(CnfPromptText, null, 13, warn).Visibility = Visibility.Collapsed;
        CnfPromptText.Margin = new Thickness(0, 8, 0, 0);
        // Head with an empty title puts the gear and its menu at the right of the detail panel.
        Stack(CnfDetailPanel,
            Head("", 16, CnfGearButton, CnfGearMenu),
            Txb(CnfOriginalWarningText, "The original CNF keeps its folder name: CNF-Larp.", 13, warn),
            Txb(CnfStatusText, null, 13.5, white),
            Txb(CnfManualHintText), Txb(CnfConfigureHintText, null, 13, warn),
            Row(CnfInstallButton, CnfInstallMenu, Btn(CnfCheckButton, "Check for updates"), Btn(CnfGitHubButton, "GitHub"),
                Btn(CnfPlaySButton, "Play Series S", "PatriotBlueButton"), Btn(CnfPlayXButton, "Play Series X", "PatriotBlueButton"),
                Btn(CnfStopButton, "Stop")),
            Heading("Picture Settings", 16),
            Txb(CnfSettingsStatusText, null, 12.5, muted),
            CnfPicturePanel,
            Expand(CnfOtherExpander, "Other Settings (untested)", CnfOtherPanel),
            LogLook(CnfLogBox, 300),
            CnfPromptText,
            InputRow(new(), CnfInputBox, CnfSendButton));
        // Starts collapsed, so only the header and the build cards show at first.
        CnfDetailPanel.Visibility = Visibility.Collapsed;
        Txb(CnfHeaderDescription, "Choose a CNF build.", 13).Margin = new Thickness(0, 0, 0, 12);
        // Only the detail panel scrolls; the header with the cards stays on top.
        Lay(CnfView, false, "Auto,*",
            Stack(new() { Margin = new Thickness(24, 18, 24, 0) }, Heading("CNF", 24), CnfHeaderDescription, CnfCardRow),
            Scroll(new(), CnfDetailPanel));
        CnfDetailPanel.Margin = new Thickness(24, 0, 24, 18);

        // ---------------------------------------------------------------- FoxHound view
        Btn(FoxHoundInstallButton, "Install", "PatriotBlueButton");
        Menu(FoxHoundInstallMenu, FoxHoundInstallButton, Btn(FoxHoundInstallLastButton, "Install last", "DarkButton"),
            Btn(FoxHoundInstallOldButton, "Install old", "DarkButton"));
        Scroll(FoxHoundView, Stack(new() { Margin = new Thickness(24, 18, 24, 18) },
            Heading("FoxHound", 24),
            Txb(FoxHoundStatusText),
            Row(FoxHoundInstallButton, FoxHoundInstallMenu, Btn(FoxHoundCheckButton, "Check for updates"),
                Btn(FoxHoundReleasesButton, "Releases"), Btn(FoxHoundOpenButton, "Open FoxHound", "PatriotBlueButton")),
            Expand(FoxSettingsExpander, "FoxHound Settings", Stack(new(),
                Txb(FoxSettingsInfo, null, 12.5, muted),
                Caption("Game exe (game_scarlett_master.exe)"), PathRow(FoxGameExeBox, Btn(FoxBrowseExeButton, "Browse...")),
                Caption("Streamline folder (bin\\x64)"), PathRow(FoxStreamlineBox, Btn(FoxBrowseStreamlineButton, "Browse...")),
                Wrap(Field(new(), "Resolution", FoxResBox), Field(new(), "DLSS", FoxDlssBox), Field(new(), "Frame generation", FoxFramegenBox),
                    Field(new(), "Display", FoxDisplayBox), Field(new(), "FPS", FoxFpsBox), Field(new(), "Textures", FoxTexBox),
                    Field(new(), "Priority", FoxPriorityBox), Field(new(), "Profile", FoxProfileBox), Field(new(), "VRAM", FoxVramBox),
                    Field(new(), "Ambient light", FoxAmbientBox), Field(new(), "Water", FoxWaterBox), Field(new(), "Log level", FoxLogBox)),
                Row(Btn(FoxSaveButton, "Save", "PatriotBlueButton")),
                Txb(FoxSettingsStatus, null, 12.5, muted)))));

        // ---------------------------------------------------------------- Save view
        AutoSaveListBox.MaxHeight = 180;
        // The cast holds because Card gets two children here and so builds a StackPanel; the
        // optional info text is appended after the path row.
        Border SaveCard(string title, TextBox box, Button open, Button refresh, TextBlock? info = null)
        {
            var card = Card(new(), Heading(title, 15), PathRow(ReadOnly(box), Btn(open, "Open"), Btn(refresh, "Refresh")));
            if (info != null) ((StackPanel)card.Child).Children.Add(Txb(info, null, 12.5, muted));
            return card;
        }
        // Both info texts start hidden.
        Txb(SaveInfoText).Visibility = Visibility.Collapsed;
        Txb(SaveVicInfoText).Visibility = Visibility.Collapsed;
        Scroll(SaveView, Stack(new() { Margin = new Thickness(24, 18, 24, 18) },
            Heading("Saves", 24),
            Card(new(), Heading("Auto-Save", 15),
                Row(Btn(AutoSaveInstallButton, "Install", "PatriotBlueButton"), Btn(AutoSaveReSaveButton, "Re-Save")),
                Txb(AutoSaveInfoText, "Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install.", 12.5, muted),
                AutoSaveListBox),
            SaveCard("Darner", SavePathBox, SaveOpenButton, SaveRefreshButton, SaveInfoText),
            SaveCard("VIctory Based Runners", SaveVicPathBox, SaveVicOpenButton, SaveVicRefreshButton, SaveVicInfoText),
            SaveCard("Original CNF", CnfSavePathBox, CnfSaveOpenButton, CnfSaveRefreshButton),
            SaveCard("Larpcity (Community)", CnfCommunitySavePathBox, CnfCommunitySaveOpenButton, CnfCommunitySaveRefreshButton),
            SaveCard("Larp-AMD", CnfAmdSavePathBox, CnfAmdSaveOpenButton, CnfAmdSaveRefreshButton)));

        // ---------------------------------------------------------------- Mods view
        Border ModsCard(string title, TextBox box, Button open, Button refresh, Button clear)
            => Card(new(), Heading(title, 15), PathRow(ReadOnly(box), Btn(open, "Open"), Btn(refresh, "Refresh"), Btn(clear, "Clear")));
        Btn(WorldSmithInstallButton, "Install", "PatriotBlueButton");
        Menu(WorldSmithInstallMenu, WorldSmithInstallButton, Btn(WorldSmithInstallLatestButton, "Install last", "DarkButton"),
            Btn(WorldSmithInstallOldButton, "Install old", "DarkButton"));
        // Each build's mods card has Open, Refresh and Clear after its read-only path box.
        Scroll(ModsView, Stack(new() { Margin = new Thickness(24, 18, 24, 18) },
            Heading("Mods", 24),
            ModsCard("Darner", ModsPathBox, ModsOpenButton, ModsRefreshButton, ModsClearButton),
            ModsCard("VIctory Based Runners", ModsVicPathBox, ModsVicOpenButton, ModsVicRefreshButton, ModsVicClearButton),
            ModsCard("Original CNF", CnfModsPathBox, CnfModsOpenButton, CnfModsRefreshButton, CnfModsClearButton),
            ModsCard("Larpcity (Community)", ModsCommunityPathBox, ModsCommunityOpenButton, ModsCommunityRefreshButton, ModsCommunityClearButton),
            ModsCard("Larp-AMD", ModsAmdPathBox, ModsAmdOpenButton, ModsAmdRefreshButton, ModsAmdClearButton),
            Card(new(), Heading("World Smith Trainer VI", 15),
                Row(WorldSmithInstallButton, WorldSmithInstallMenu, Btn(WorldSmithCheckButton, "Check for updates"),
                    Btn(WorldSmithGitHubButton, "GitHub"), Btn(WorldSmithDeleteButton, "Delete")),
                Txb(WorldSmithStatusText, null, 13, white), Txb(WorldSmithRunnersText, null, 12.5, muted))));

        // ---------------------------------------------------------------- Settings view
        var customRunners = Stack(new());
        // The three save buttons share one handler, which tells the slot by the button.
        foreach (var (n, box, save, status) in new[]
        {
            (1, CustomRunnerUrlBox, CustomRunnerUrlSaveButton, CustomRunnerUrlStatusText),
            (2, CustomRunner2UrlBox, CustomRunner2UrlSaveButton, CustomRunner2UrlStatusText),
            (3, CustomRunner3UrlBox, CustomRunner3UrlSaveButton, CustomRunner3UrlStatusText),
        })
        {
            // Each slot adds a caption numbered 1 to 3, its URL row with Save, and its status line
            // to customRunners.
            Stack(customRunners, Caption($"Custom Runner {n}: GitHub URL"), PathRow(box, Btn(save, "Save")), Txb(status, null, 12, muted));
        }
        RunnersDirectoryList.ItemTemplate = (DataTemplate)FindResource("RunnerLinkTemplate");
        RunnerStorageList.ItemTemplate = (DataTemplate)FindResource("RunnerStorageTemplate");
        LaunchEnvRows.ItemTemplate = (DataTemplate)FindResource("EnvVarRowTemplate");
        // The header uses a 200 column for the name, the rest for the value and a 40 column at the
        // end.
        Lay(LaunchEnvHeader, true, "200,*,40", Caption("Name"), Caption("Value"));
        RecommendedBodyText.TextWrapping = TextWrapping.Wrap;
        RecommendedBodyText.MaxHeight = 220;
        RecommendedBodyText.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        // The list shows each item's Name property.
        LaunchOptionsRunnerBox.DisplayMemberPath = "Name";
        LaunchOptionsRunnerBox.Width = 320;
        LaunchOptionsRunnerBox.HorizontalAlignment = HorizontalAlignment.Left;
        OpenReleaseButton.Visibility = Visibility.Collapsed;
        // The toggles are placed here before they get a style and caption; the loop below sets
        // both on the same objects, which are already in the tree.
        Scroll(SettingsView, Stack(new() { Margin = new Thickness(24, 18, 24, 18) },
            Heading("Settings", 24),
            Card(new(), Heading("Launcher", 15),
                Row(Btn(CheckLauncherUpdateButton, "Check for updates"), AutoUpdateToggle),
                Txb(LauncherUpdateStatusText, null, 12.5, muted),
                Row(Btn(OpenReleaseButton, "Open Release", "PatriotBlueButton"))),
            Card(GameSetupCard, Heading("Game Setup", 15),
                Caption("Game Folder"), PathRow(ReadOnly(GameFolderBox), Btn(BrowseFolderButton, "Browse...")),
                Caption("Game Exe"), PathRow(ReadOnly(GameExeBox), Btn(BrowseExeButton, "Browse..."))),
            Card(CustomRunnerCard, Expand(CustomRunnersExpander, "Custom Runners", customRunners)),
            Card(new(), Expand(RunnersExpander, "Runners", RunnersDirectoryList)),
            Card(LaunchOptionsCard, Expand(RunnerSettingsExpander, "Launch Options", Stack(new(),
                Row(UseRecommendedToggle),
                Txb(RecommendedTitleText, null, 14, white),
                Styled(ReadOnly(RecommendedBodyText)),
                Caption("Runner"), Styled(LaunchOptionsRunnerBox),
                Caption("Extra arguments"), Styled(LaunchOptionsArgsBox),
                Caption("Environment variables"), LaunchEnvHeader, LaunchEnvRows,
                Txb(LaunchEnvEmptyText, "No environment variables yet.", 12.5, muted),
                Row(Btn(AddEnvRowButton, "+ Add Variable"), Btn(PasteEnvListButton, "Paste"), Btn(CopyEnvListButton, "Copy"),
                    Btn(RemoveAllEnvRowsButton, "Remove All")),
                Txb(LaunchOptionsStatusText, null, 12.5, muted)))),
            Card(new(), Expand(StorageExpander, "Storage", Stack(new(),
                Row(Btn(CoolStartButton, "Cool Start"), Btn(RefreshStorageButton, "Refresh")),
                Caption("Runners folder"), PathRow(ReadOnly(CustomRunnersDirBox), Btn(BrowseCustomRunnersDirButton, "Browse..."), Btn(ResetCustomRunnersDirButton, "Reset")),
                Caption("Cache folder"), PathRow(ReadOnly(CustomCacheDirBox), Btn(BrowseCustomCacheDirButton, "Browse..."), Btn(ResetCustomCacheDirButton, "Reset")),
                Caption("Caches"),
                CacheRow("Pipeline cache", PipelineCachePathText, PipelineCacheLoadingText, PipelineCacheSizeText, DeletePipelineCacheButton),
                CacheRow("Darner cache", DarnerCachePathText, DarnerCacheLoadingText, DarnerCacheSizeText, DeleteDarnerCacheButton),
                CacheRow("Original CNF cache", CnfOriginalCachePathText, CnfOriginalCacheLoadingText, CnfOriginalCacheSizeText, DeleteCnfOriginalCacheButton),
                CacheRow("Larpcity (Community) cache", CnfCachePathText, CnfCacheLoadingText, CnfCacheSizeText, DeleteCnfCacheButton),
                CacheRow("Larp-AMD cache", CnfAmdCachePathText, CnfAmdCacheLoadingText, CnfAmdCacheSizeText, DeleteCnfAmdCacheButton),
                Caption("Runners"),
                Txb(RunnerStorageLoadingText, "Loading...", 12, muted),
                RunnerStorageList))),
            Card(new(), Heading("Options", 15), Row(ReviewBeforeBuildToggle, ShowPreLaunchTipsToggle, DiscordRpcToggle))));
        // Every toggle starts with its off caption; LoadStartState later rewrites the Auto Update
        // caption from the config.
        foreach (var (toggle, caption) in new[]
        {
            (AutoUpdateToggle, "Auto Update: OFF"), (UseRecommendedToggle, "Use Recommended Settings"),
            (ReviewBeforeBuildToggle, "Review Before Build: OFF"), (ShowPreLaunchTipsToggle, "Show Pre-launch Tips: OFF"),
            (DiscordRpcToggle, "Discord RPC: OFF"),
        })
        {
            toggle.Style = St("ToggleChip");
            toggle.Content = caption;
        }

        // ---------------------------------------------------------------- The window
        // Shown over every view while an update downloads at start.
        Card(AutoUpdateBanner, Txb(AutoUpdateBannerText, null, 13.5, white));
        AutoUpdateBanner.Background = Hex("#1D4ED8");
        AutoUpdateBanner.Margin = new Thickness(24, 14, 24, 0);
        // The banner starts hidden.
        AutoUpdateBanner.Visibility = Visibility.Collapsed;
        // All views share one grid cell and start collapsed, so switching views is only a
        // visibility change.
        var views = new Grid();
        foreach (var view in new FrameworkElement[]
        {
            HomeView, LaunchView, CnfView, NvidiaView, FoxHoundView, ReVIctoryView, SaveView, ModsView, ReleaseNotesView,
            PortStatusView, SettingsView,
        })
        {
            view.Visibility = Visibility.Collapsed;
            views.Children.Add(view);
        }
        // LaunchView has no scroll viewer of its own, so its margin is set directly.
        LaunchView.Margin = new Thickness(24, 18, 24, 18);
        // Root rows are a 40-high title bar and the rest; under it sit a 230-wide sidebar and a
        // column with the banner on top and the views filling what remains.
        Content = Lay(RootGrid, false, "40,*", titleBar,
            Lay(new Grid(), true, "230,*", sidebar, Lay(new Grid(), false, "Auto,*", AutoUpdateBanner, views)));
    }
}
