/*
 * Declares every control of the launcher window as a field, grouped by the view it belongs to, and
 * ConnectLayout attaches the window's event handlers to them. Each field is built with new() in
 * its initializer, and field initializers run before any constructor body, so every control exists
 * and is non-null by the time ConnectLayout subscribes to it. A subscription binds to the exact
 * instance held in the field, so the controls shown on screen must be these same objects. A field
 * reassigned after ConnectLayout would carry no handlers. Several controls share one handler,
 * which then has to tell them apart by its sender argument.
 */
using AmericasLauncher.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace AmericasLauncher;

public partial class MainWindow : Window
{
    // Window chrome and navigation
    Grid RootGrid = new();
    TextBlock TitleBarText = new();
    TextBlock TitleUpdateText = new();
    Button MinimizeButton = new();
    Button MaximizeButton = new();
    /// <summary>
    /// MaxRestoreIcon is typed with the full System.Windows.Shapes namespace even though that
    /// namespace is imported, so the name resolves to the WPF shape class without depending on
    /// which other Path types are in scope.
    /// </summary>
    System.Windows.Shapes.Path MaxRestoreIcon = new();
    Button CloseButton = new();
    /// <summary>
    /// A WPF Hyperlink does not open its target by itself outside a navigation host. ConnectLayout
    /// therefore routes RequestNavigate to a handler for this link, and does the same for
    /// SidebarLink and PortStatusLink.
    /// </summary>
    Hyperlink TitleLink = new();
    /// <summary>
    /// There are eleven navigation radio buttons and a view container field for each of them
    /// further down. All eleven report to the single Nav_Checked handler, so a new page needs a
    /// button here, a view field, and a subscription in ConnectLayout.
    /// </summary>
    RadioButton HomeNavButton = new();
    RadioButton LaunchNavButton = new();
    RadioButton CnfNavButton = new();
    RadioButton NvidiaNavButton = new();
    RadioButton FoxHoundNavButton = new();
    RadioButton ReVIctoryNavButton = new();
    RadioButton SaveNavButton = new();
    RadioButton ModsNavButton = new();
    RadioButton ReleaseNotesNavButton = new();
    RadioButton PortStatusNavButton = new();
    RadioButton SettingsNavButton = new();
    TextBlock SettingsNavLabel = new();
    Ellipse SettingsUpdateDot = new();
    Hyperlink SidebarLink = new();
    TextBlock SidebarVersionText = new();
    /// <summary>
    /// SelectionChanged is raised for any change of selection, including one made from code.
    /// Setting LanguageBox's selected item after ConnectLayout has run therefore invokes
    /// Language_Changed as well.
    /// </summary>
    ComboBox LanguageBox = new();

    // Launch view
    Grid LaunchView = new();
    ListBox RunnerBox = new();
    TextBlock RunnerColorLegendTitle = new();
    TextBlock RunnerColorLegendText = new();
    Button GpuButton = new();
    Button ConsoleButton = new();
    Button UpdateSourceButton = new();
    Button InstallButton = new();
    Button LeilaInstallLastButton = new();
    Button LeilaInstallOldButton = new();
    Button LaunchButton = new();
    TextBlock VersionText = new();
    TextBlock StatusText = new();
    Border MissingPathsBanner = new();
    ProgressBar Progress = new();
    AnsiLogBox LogBox = new();
    Grid LogInputPanel = new();
    TextBox LogInputBox = new();
    Button LogInputSendButton = new();

    // Home view
    ScrollViewer HomeView = new();
    Border QuickPlayImageCard = new();
    Image QuickPlayImage = new();
    TextBlock QuickPlayImageHint = new();
    TextBlock OneClickInfoText = new();
    Button OneClickSetupButton = new();
    Button OneClickCheckButton = new();
    Button OneClickBuildButton = new();
    Button OneClickPlayButton = new();
    TextBlock OneClickStatusText = new();
    Button OneClickGearButton = new();
    /// <summary>
    /// Neither this Popup nor any other Popup field in the class receives a subscription in
    /// ConnectLayout; only the buttons declared around them are wired.
    /// </summary>
    Popup OneClickPlayMenu = new();
    Button OneClickPlaySButton = new();
    Button OneClickPlayXButton = new();
    Popup OneClickMenu = new();
    Button OneClickChangeButton = new();
    Button OneClickNewButton = new();
    Button OneClickDeleteButton = new();
    Button CoffeeButton = new();

    // NVIDIA view
    Grid NvidiaView = new();
    Button NvidiaGearButton = new();
    Popup NvidiaGearMenu = new();
    Button NvidiaChangeFolderButton = new();
    Button NvidiaCheckManualButton = new();
    Button NvidiaDeleteExeButton = new();
    Button NvidiaDeleteAllButton = new();
    TextBlock NvidiaStatusText = new();
    Button NvidiaInstallButton = new();
    Popup NvidiaInstallMenu = new();
    Button NvidiaInstallLastButton = new();
    Button NvidiaInstallOldButton = new();
    Button NvidiaCheckButton = new();
    /// <summary>
    /// NvSettingsExpander is wired through Expanded only. Its handler runs each time the section is
    /// opened, and nothing runs when the section is collapsed.
    /// </summary>
    Expander NvSettingsExpander = new();
    TextBlock NvSettingsLockText = new();
    StackPanel NvSettingsBody = new();
    ComboBox NvFgTypeBox = new();
    ComboBox NvFramegenBox = new();
    ComboBox NvConsoleBox = new();
    StackPanel NvXInputRow = new();
    ComboBox NvXInputBox = new();
    StackPanel NvSResRow = new();
    ComboBox NvSResBox = new();
    StackPanel NvXResRow = new();
    ComboBox NvXResBox = new();
    StackPanel NvAspectRow = new();
    ComboBox NvAspectBox = new();
    StackPanel NvSOutRow = new();
    ComboBox NvSOutBox = new();
    Border UpscaleBox = new();
    TextBlock UpscaleInputText = new();
    TextBlock UpscaleOutputText = new();
    ComboBox NvDlssBox = new();
    ComboBox NvModelBox = new();
    ComboBox NvTexQualityBox = new();
    ComboBox NvFpsBox = new();
    ComboBox NvReflexBox = new();
    CheckBox NvMfgCheck = new();
    CheckBox NvPanelCheck = new();
    CheckBox NvFullscreenCheck = new();
    CheckBox NvMnkCheck = new();
    Button NvKeybindsButton = new();
    Expander NvOtherExpander = new();
    StackPanel NvOtherPanel = new();
    CheckBox NvFpsLineCheck = new();
    CheckBox NvMouseCheck = new();
    Button NvGetDlssButton = new();
    Button NvGetFsrButton = new();
    Button NvSaveSettingsButton = new();
    TextBlock NvSettingsStatus = new();
    Button NvOpenSettingsTxtButton = new();
    AnsiLogBox NvidiaLogBox = new();
    TextBox NvidiaInputBox = new();
    Button NvidiaInputSendButton = new();
    Button NvidiaPreloadButton = new();
    Button NvidiaStopButton = new();
    Button NvidiaFramegenButton = new();

    // Release notes and port status views
    ScrollViewer ReleaseNotesView = new();
    StackPanel ReleaseNotesPanel = new();
    Grid PortStatusView = new();
    Hyperlink PortStatusLink = new();
    /// <summary>
    /// PortUpdatedText is a Run, an inline piece of text rather than a standalone element, so it
    /// has to live inside a TextBlock or another text container to be displayed.
    /// </summary>
    Run PortUpdatedText = new();
    Button PortReportButton = new();
    Button PortRefreshButton = new();
    TextBlock PortLeaderNameText = new();
    ProgressBar PortOverallProgressBar = new();
    TextBlock PortOverallScoreText = new();
    TextBlock PortTop3Text = new();
    /// <summary>
    /// PortRaceList, like the other ItemsControl fields (RunnersDirectoryList, LaunchEnvRows,
    /// RunnerStorageList), has no handler attached here. What it shows comes entirely from its
    /// Items or ItemsSource.
    /// </summary>
    ItemsControl PortRaceList = new();

    // ReVIctory view
    ScrollViewer ReVIctoryView = new();
    Button ReVIctoryGearButton = new();
    Popup ReVIctoryGearMenu = new();
    Button ReVIctoryCheckManualButton = new();
    Button ReVIctoryDeleteExeButton = new();
    Button ReVIctoryDeleteAllButton = new();
    TextBlock ReVIctoryStatusText = new();
    Button ReVIctoryInstallButton = new();
    Popup ReVIctoryInstallMenu = new();
    Button ReVIctoryInstallLastButton = new();
    Button ReVIctoryInstallOldButton = new();
    Button ReVIctoryCheckButton = new();
    Button ReVIctoryReleasesButton = new();
    Button ReVIctoryPlayButton = new();
    Button ReVIctoryStopButton = new();
    AnsiLogBox ReVIctoryLogBox = new();
    TextBox ReVIctoryInputBox = new();
    Button ReVIctorySendButton = new();

    // CNF view
    Grid CnfView = new();
    TextBlock CnfHeaderDescription = new();
    Grid CnfCardRow = new();
    Border CnfCardOriginal = new();
    Border CnfCardCommunity = new();
    Border CnfCardAmd = new();
    StackPanel CnfDetailPanel = new();
    Button CnfGearButton = new();
    Popup CnfGearMenu = new();
    Button CnfCheckFolderButton = new();
    Button CnfMoveFolderButton = new();
    Button CnfSetDefaultFolderButton = new();
    TextBlock CnfOriginalWarningText = new();
    TextBlock CnfStatusText = new();
    TextBlock CnfManualHintText = new();
    TextBlock CnfConfigureHintText = new();
    Button CnfInstallButton = new();
    Popup CnfInstallMenu = new();
    Button CnfInstallOldButton = new();
    Button CnfInstallLastButton = new();
    Button CnfCheckButton = new();
    Button CnfGitHubButton = new();
    Button CnfPlaySButton = new();
    Button CnfPlayXButton = new();
    Button CnfStopButton = new();
    TextBlock CnfSettingsStatusText = new();
    WrapPanel CnfPicturePanel = new();
    Expander CnfOtherExpander = new();
    WrapPanel CnfOtherPanel = new();
    AnsiLogBox CnfLogBox = new();
    TextBlock CnfPromptText = new();
    TextBox CnfInputBox = new();
    Button CnfSendButton = new();

    // FoxHound view
    ScrollViewer FoxHoundView = new();
    TextBlock FoxHoundStatusText = new();
    Button FoxHoundInstallButton = new();
    Popup FoxHoundInstallMenu = new();
    Button FoxHoundInstallLastButton = new();
    Button FoxHoundInstallOldButton = new();
    Button FoxHoundCheckButton = new();
    Button FoxHoundReleasesButton = new();
    Button FoxHoundOpenButton = new();
    /// <summary>
    /// ConnectLayout attaches nothing to the FoxHound settings boxes and selectors. The only
    /// settings actions wired for this view are the two browse buttons and FoxSaveButton, so edits
    /// in these fields raise no handler of their own.
    /// </summary>
    Expander FoxSettingsExpander = new();
    TextBlock FoxSettingsInfo = new();
    Button FoxBrowseExeButton = new();
    TextBox FoxGameExeBox = new();
    Button FoxBrowseStreamlineButton = new();
    TextBox FoxStreamlineBox = new();
    ComboBox FoxResBox = new();
    ComboBox FoxDlssBox = new();
    ComboBox FoxFramegenBox = new();
    ComboBox FoxDisplayBox = new();
    ComboBox FoxFpsBox = new();
    ComboBox FoxTexBox = new();
    ComboBox FoxPriorityBox = new();
    ComboBox FoxProfileBox = new();
    TextBox FoxVramBox = new();
    TextBox FoxAmbientBox = new();
    TextBox FoxWaterBox = new();
    TextBox FoxLogBox = new();
    Button FoxSaveButton = new();
    TextBlock FoxSettingsStatus = new();

    // Save view
    ScrollViewer SaveView = new();
    Button AutoSaveInstallButton = new();
    Button AutoSaveReSaveButton = new();
    TextBlock AutoSaveInfoText = new();
    ListBox AutoSaveListBox = new();
    TextBox SavePathBox = new();
    Button SaveOpenButton = new();
    Button SaveRefreshButton = new();
    TextBlock SaveInfoText = new();
    TextBox SaveVicPathBox = new();
    Button SaveVicOpenButton = new();
    Button SaveVicRefreshButton = new();
    TextBlock SaveVicInfoText = new();
    TextBox CnfSavePathBox = new();
    Button CnfSaveOpenButton = new();
    Button CnfSaveRefreshButton = new();
    TextBox CnfCommunitySavePathBox = new();
    Button CnfCommunitySaveOpenButton = new();
    Button CnfCommunitySaveRefreshButton = new();
    TextBox CnfAmdSavePathBox = new();
    Button CnfAmdSaveOpenButton = new();
    Button CnfAmdSaveRefreshButton = new();

    // Mods view
    ScrollViewer ModsView = new();
    TextBox ModsPathBox = new();
    Button ModsOpenButton = new();
    Button ModsRefreshButton = new();
    Button ModsClearButton = new();
    TextBox ModsVicPathBox = new();
    Button ModsVicOpenButton = new();
    Button ModsVicRefreshButton = new();
    Button ModsVicClearButton = new();
    TextBox CnfModsPathBox = new();
    Button CnfModsOpenButton = new();
    Button CnfModsRefreshButton = new();
    Button CnfModsClearButton = new();
    TextBox ModsCommunityPathBox = new();
    Button ModsCommunityOpenButton = new();
    Button ModsCommunityRefreshButton = new();
    Button ModsCommunityClearButton = new();
    TextBox ModsAmdPathBox = new();
    Button ModsAmdOpenButton = new();
    Button ModsAmdRefreshButton = new();
    Button ModsAmdClearButton = new();
    Button WorldSmithInstallButton = new();
    Popup WorldSmithInstallMenu = new();
    Button WorldSmithInstallLatestButton = new();
    Button WorldSmithInstallOldButton = new();
    Button WorldSmithCheckButton = new();
    Button WorldSmithGitHubButton = new();
    Button WorldSmithDeleteButton = new();
    TextBlock WorldSmithStatusText = new();
    TextBlock WorldSmithRunnersText = new();

    // Settings view
    ScrollViewer SettingsView = new();
    Button CheckLauncherUpdateButton = new();
    ToggleButton AutoUpdateToggle = new();
    TextBlock LauncherUpdateStatusText = new();
    Button OpenReleaseButton = new();
    Border GameSetupCard = new();
    Button BrowseFolderButton = new();
    TextBox GameFolderBox = new();
    Button BrowseExeButton = new();
    TextBox GameExeBox = new();
    Border CustomRunnerCard = new();
    Expander CustomRunnersExpander = new();
    TextBox CustomRunnerUrlBox = new();
    Button CustomRunnerUrlSaveButton = new();
    TextBlock CustomRunnerUrlStatusText = new();
    TextBox CustomRunner2UrlBox = new();
    Button CustomRunner2UrlSaveButton = new();
    TextBlock CustomRunner2UrlStatusText = new();
    TextBox CustomRunner3UrlBox = new();
    Button CustomRunner3UrlSaveButton = new();
    TextBlock CustomRunner3UrlStatusText = new();
    Expander RunnersExpander = new();
    ItemsControl RunnersDirectoryList = new();
    Border LaunchOptionsCard = new();
    Expander RunnerSettingsExpander = new();
    ToggleButton UseRecommendedToggle = new();
    TextBlock RecommendedTitleText = new();
    TextBox RecommendedBodyText = new();
    ComboBox LaunchOptionsRunnerBox = new();
    TextBox LaunchOptionsArgsBox = new();
    Grid LaunchEnvHeader = new();
    ItemsControl LaunchEnvRows = new();
    TextBlock LaunchEnvEmptyText = new();
    Button AddEnvRowButton = new();
    Button PasteEnvListButton = new();
    Button CopyEnvListButton = new();
    Button RemoveAllEnvRowsButton = new();
    TextBlock LaunchOptionsStatusText = new();
    Expander StorageExpander = new();
    Button CoolStartButton = new();
    Button RefreshStorageButton = new();
    TextBox CustomRunnersDirBox = new();
    Button BrowseCustomRunnersDirButton = new();
    Button ResetCustomRunnersDirButton = new();
    TextBox CustomCacheDirBox = new();
    Button BrowseCustomCacheDirButton = new();
    Button ResetCustomCacheDirButton = new();
    /// <summary>
    /// Each of the five cache areas (pipeline, Darner, CNF original, CNF, CNF AMD) repeats the same
    /// quartet: path text, loading text, size text and delete button. Only the delete button is
    /// wired, and each one goes to its own handler.
    /// </summary>
    TextBlock PipelineCachePathText = new();
    TextBlock PipelineCacheLoadingText = new();
    TextBlock PipelineCacheSizeText = new();
    Button DeletePipelineCacheButton = new();
    TextBlock DarnerCachePathText = new();
    TextBlock DarnerCacheLoadingText = new();
    TextBlock DarnerCacheSizeText = new();
    Button DeleteDarnerCacheButton = new();
    TextBlock CnfOriginalCachePathText = new();
    TextBlock CnfOriginalCacheLoadingText = new();
    TextBlock CnfOriginalCacheSizeText = new();
    Button DeleteCnfOriginalCacheButton = new();
    TextBlock CnfCachePathText = new();
    TextBlock CnfCacheLoadingText = new();
    TextBlock CnfCacheSizeText = new();
    Button DeleteCnfCacheButton = new();
    TextBlock CnfAmdCachePathText = new();
    TextBlock CnfAmdCacheLoadingText = new();
    TextBlock CnfAmdCacheSizeText = new();
    Button DeleteCnfAmdCacheButton = new();
    TextBlock RunnerStorageLoadingText = new();
    ItemsControl RunnerStorageList = new();
    ToggleButton ReviewBeforeBuildToggle = new();
    ToggleButton ShowPreLaunchTipsToggle = new();
    ToggleButton DiscordRpcToggle = new();
    Border AutoUpdateBanner = new();
    TextBlock AutoUpdateBannerText = new();

    /// <summary>
    /// Attaches every event subscription for the fields above. C# events keep duplicate
    /// subscriptions, so this has to run once per window; a second call would make each handler
    /// fire twice per event. WPF also raises Checked, Unchecked, SelectionChanged and TextChanged
    /// for changes made in code. Startup values assigned after this runs will therefore trigger
    /// their handlers, while values assigned before it will not.
    /// </summary>
    void ConnectLayout()
    {
        // Window chrome and navigation
        MinimizeButton.Click += Minimize_Click;
        MaximizeButton.Click += Maximize_Click;
        CloseButton.Click += Close_Click;
        TitleLink.RequestNavigate += Hyperlink_RequestNavigate;
        // Only Checked is subscribed. When selection moves between radio buttons of one group, the
        // newly selected button raises Checked and the cleared one raises Unchecked, which nothing
        // handles. Nav_Checked therefore runs once per switch and must identify the page from its
        // sender. Clicking a button that is already checked raises nothing.
        HomeNavButton.Checked += Nav_Checked;
        LaunchNavButton.Checked += Nav_Checked;
        CnfNavButton.Checked += Nav_Checked;
        NvidiaNavButton.Checked += Nav_Checked;
        FoxHoundNavButton.Checked += Nav_Checked;
        ReVIctoryNavButton.Checked += Nav_Checked;
        SaveNavButton.Checked += Nav_Checked;
        ModsNavButton.Checked += Nav_Checked;
        ReleaseNotesNavButton.Checked += Nav_Checked;
        PortStatusNavButton.Checked += Nav_Checked;
        SettingsNavButton.Checked += Nav_Checked;
        // SidebarLink shares Hyperlink_RequestNavigate with TitleLink and PortStatusLink. The
        // event arguments carry the target Uri of whichever link was clicked, which is how one
        // handler can serve all three.
        SidebarLink.RequestNavigate += Hyperlink_RequestNavigate;
        LanguageBox.SelectionChanged += Language_Changed;

        // Launch view
        GpuButton.Click += Gpu_Click;
        ConsoleButton.Click += Console_Click;
        UpdateSourceButton.Click += UpdateSource_Click;
        InstallButton.Click += Install_Click;
        LeilaInstallLastButton.Click += LeilaInstallLast_Click;
        LeilaInstallOldButton.Click += LeilaInstallOld_Click;
        LaunchButton.Click += Launch_Click;
        // The launch log's input line has two entry points: KeyDown on the box and Click on the
        // send button. The same box-plus-button pair recurs for the NVIDIA, ReVIctory and CNF
        // logs, each with its own pair of handlers.
        LogInputBox.KeyDown += LogInputBox_KeyDown;
        LogInputSendButton.Click += LogInputSend_Click;

        // Home view
        OneClickSetupButton.Click += OneClickNewSetup_Click;
        OneClickCheckButton.Click += OneClickCheck_Click;
        OneClickBuildButton.Click += OneClickBuild_Click;
        OneClickPlayButton.Click += OneClickPlay_Click;
        OneClickGearButton.Click += OneClickGear_Click;
        OneClickPlaySButton.Click += OneClickPlayS_Click;
        OneClickPlayXButton.Click += OneClickPlayX_Click;
        OneClickChangeButton.Click += OneClickChange_Click;
        OneClickNewButton.Click += OneClickNewSetup_Click;
        OneClickDeleteButton.Click += OneClickDelete_Click;
        CoffeeButton.Click += Coffee_Click;

        // NVIDIA view
        NvidiaGearButton.Click += NvidiaGear_Click;
        NvidiaChangeFolderButton.Click += NvidiaChangeFolder_Click;
        NvidiaCheckManualButton.Click += NvidiaCheckManual_Click;
        NvidiaDeleteExeButton.Click += NvidiaDeleteExe_Click;
        NvidiaDeleteAllButton.Click += NvidiaDeleteAll_Click;
        NvidiaInstallButton.Click += NvidiaInstall_Click;
        NvidiaInstallLastButton.Click += NvidiaInstallLast_Click;
        NvidiaInstallOldButton.Click += NvidiaInstallOld_Click;
        NvidiaCheckButton.Click += NvidiaCheck_Click;
        NvSettingsExpander.Expanded += NvSettingsExpander_Expanded;
        // Most NVIDIA selectors and check boxes funnel into the shared NvSetting_Changed.
        // NvConsoleBox, NvXInputBox, NvSResBox and NvDlssBox have handlers of their own, so a
        // change to one of those four goes through a different path from the rest.
        NvFgTypeBox.SelectionChanged += NvSetting_Changed;
        NvFramegenBox.SelectionChanged += NvSetting_Changed;
        NvConsoleBox.SelectionChanged += NvConsole_Changed;
        NvXInputBox.SelectionChanged += NvXInput_Changed;
        NvSResBox.SelectionChanged += NvSRes_Changed;
        NvXResBox.SelectionChanged += NvSetting_Changed;
        NvAspectBox.SelectionChanged += NvSetting_Changed;
        NvSOutBox.SelectionChanged += NvSetting_Changed;
        NvDlssBox.SelectionChanged += NvDlss_Changed;
        NvModelBox.SelectionChanged += NvSetting_Changed;
        NvTexQualityBox.SelectionChanged += NvSetting_Changed;
        NvFpsBox.SelectionChanged += NvSetting_Changed;
        NvReflexBox.SelectionChanged += NvSetting_Changed;
        // Each NVIDIA check box is subscribed on both Checked and Unchecked so that the shared
        // handler sees every toggle. A box set to the indeterminate state raises Indeterminate
        // instead, which is not subscribed.
        NvMfgCheck.Checked += NvSetting_Changed;
        NvMfgCheck.Unchecked += NvSetting_Changed;
        NvPanelCheck.Checked += NvSetting_Changed;
        NvPanelCheck.Unchecked += NvSetting_Changed;
        NvFullscreenCheck.Checked += NvSetting_Changed;
        NvFullscreenCheck.Unchecked += NvSetting_Changed;
        NvMnkCheck.Checked += NvSetting_Changed;
        NvMnkCheck.Unchecked += NvSetting_Changed;
        NvKeybindsButton.Click += NvKeybinds_Click;
        NvFpsLineCheck.Checked += NvSetting_Changed;
        NvFpsLineCheck.Unchecked += NvSetting_Changed;
        NvMouseCheck.Checked += NvSetting_Changed;
        NvMouseCheck.Unchecked += NvSetting_Changed;
        NvGetDlssButton.Click += NvGetDlss_Click;
        NvGetFsrButton.Click += NvGetFsr_Click;
        NvSaveSettingsButton.Click += NvSaveSettings_Click;
        NvOpenSettingsTxtButton.Click += NvOpenSettingsTxt_Click;
        // KeyDown fires for every key pressed in NvidiaInputBox, so picking out a specific key,
        // such as the one that sends the line, is left to NvidiaInputBox_KeyDown.
        NvidiaInputBox.KeyDown += NvidiaInputBox_KeyDown;
        NvidiaInputSendButton.Click += NvidiaInputSend_Click;
        NvidiaPreloadButton.Click += NvidiaPreload_Click;
        NvidiaStopButton.Click += NvidiaStop_Click;
        NvidiaFramegenButton.Click += NvidiaFramegen_Click;

        // Port status view
        PortStatusLink.RequestNavigate += Hyperlink_RequestNavigate;
        PortReportButton.Click += PortReport_Click;
        PortRefreshButton.Click += PortRefresh_Click;

        // ReVIctory view
        ReVIctoryGearButton.Click += ReVIctoryGear_Click;
        ReVIctoryCheckManualButton.Click += ReVIctoryCheckManual_Click;
        ReVIctoryDeleteExeButton.Click += ReVIctoryDeleteExe_Click;
        ReVIctoryDeleteAllButton.Click += ReVIctoryDeleteAll_Click;
        ReVIctoryInstallButton.Click += ReVIctoryInstall_Click;
        ReVIctoryInstallLastButton.Click += ReVIctoryInstallLast_Click;
        ReVIctoryInstallOldButton.Click += ReVIctoryInstallOld_Click;
        ReVIctoryCheckButton.Click += ReVIctoryCheck_Click;
        ReVIctoryReleasesButton.Click += ReVIctoryReleases_Click;
        ReVIctoryPlayButton.Click += ReVIctoryPlay_Click;
        ReVIctoryStopButton.Click += ReVIctoryStop_Click;
        ReVIctoryInputBox.KeyDown += ReVIctoryInputBox_KeyDown;
        ReVIctorySendButton.Click += ReVIctorySend_Click;

        // CNF view
        CnfCardOriginal.MouseLeftButtonUp += CnfCardOriginal_Click;
        CnfCardCommunity.MouseLeftButtonUp += CnfCardCommunity_Click;
        CnfCardAmd.MouseLeftButtonUp += CnfCardAmd_Click;
        CnfGearButton.Click += CnfGear_Click;
        CnfCheckFolderButton.Click += CnfCheckFolder_Click;
        CnfMoveFolderButton.Click += CnfMoveFolder_Click;
        CnfSetDefaultFolderButton.Click += CnfSetDefaultFolder_Click;
        CnfInstallButton.Click += CnfInstall_Click;
        CnfInstallOldButton.Click += CnfInstallOld_Click;
        CnfInstallLastButton.Click += CnfInstallLast_Click;
        CnfCheckButton.Click += CnfCheck_Click;
        CnfGitHubButton.Click += CnfGitHub_Click;
        CnfPlaySButton.Click += CnfPlayS_Click;
        CnfPlayXButton.Click += CnfPlayX_Click;
        CnfStopButton.Click += CnfStop_Click;
        // As with the other log inputs, CnfInputBox_KeyDown receives every key. CnfSendButton
        // gives a second way to submit through CnfSend_Click.
        CnfInputBox.KeyDown += CnfInputBox_KeyDown;
        CnfSendButton.Click += CnfSend_Click;

        // FoxHound view
        FoxHoundInstallButton.Click += FoxHoundInstall_Click;
        FoxHoundInstallLastButton.Click += FoxHoundInstallLast_Click;
        FoxHoundInstallOldButton.Click += FoxHoundInstallOld_Click;
        FoxHoundCheckButton.Click += FoxHoundCheck_Click;
        FoxHoundReleasesButton.Click += FoxHoundReleases_Click;
        FoxHoundOpenButton.Click += FoxHoundOpen_Click;
        FoxBrowseExeButton.Click += FoxBrowseExe_Click;
        FoxBrowseStreamlineButton.Click += FoxBrowseStreamline_Click;
        FoxSaveButton.Click += FoxSave_Click;

        // Save view
        AutoSaveInstallButton.Click += AutoSaveInstall_Click;
        AutoSaveReSaveButton.Click += AutoSaveReSave_Click;
        SaveOpenButton.Click += SaveOpen_Click;
        SaveRefreshButton.Click += SaveRefresh_Click;
        SaveVicOpenButton.Click += SaveVicOpen_Click;
        SaveVicRefreshButton.Click += SaveVicRefresh_Click;
        CnfSaveOpenButton.Click += CnfSaveOpen_Click;
        CnfSaveRefreshButton.Click += CnfSaveRefresh_Click;
        CnfCommunitySaveOpenButton.Click += CnfCommunitySaveOpen_Click;
        // CnfCommunitySaveRefreshButton and CnfAmdSaveRefreshButton reuse CnfSaveRefresh_Click, so
        // one refresh handler serves all three CNF save rows. Each CNF Open button, by contrast,
        // has its own handler.
        CnfCommunitySaveRefreshButton.Click += CnfSaveRefresh_Click;
        CnfAmdSaveOpenButton.Click += CnfAmdSaveOpen_Click;
        CnfAmdSaveRefreshButton.Click += CnfSaveRefresh_Click;

        // Mods view
        ModsOpenButton.Click += ModsOpen_Click;
        ModsRefreshButton.Click += ModsRefresh_Click;
        ModsClearButton.Click += ModsClear_Click;
        ModsVicOpenButton.Click += ModsVicOpen_Click;
        ModsVicRefreshButton.Click += ModsVicRefresh_Click;
        ModsVicClearButton.Click += ModsVicClear_Click;
        CnfModsOpenButton.Click += CnfModsOpen_Click;
        CnfModsRefreshButton.Click += CnfModsRefresh_Click;
        CnfModsClearButton.Click += CnfModsClear_Click;
        ModsCommunityOpenButton.Click += ModsCommunityOpen_Click;
        ModsCommunityRefreshButton.Click += ModsCommunityRefresh_Click;
        ModsCommunityClearButton.Click += ModsCommunityClear_Click;
        ModsAmdOpenButton.Click += ModsAmdOpen_Click;
        ModsAmdRefreshButton.Click += ModsAmdRefresh_Click;
        ModsAmdClearButton.Click += ModsAmdClear_Click;
        // WorldSmithInstallButton is wired to WorldSmithInstallMenu_Click, while the
        // WorldSmithInstallMenu Popup itself gets no subscription. The latest and old entries each
        // have their own handler.
        WorldSmithInstallButton.Click += WorldSmithInstallMenu_Click;
        WorldSmithInstallLatestButton.Click += WorldSmithInstallLatest_Click;
        WorldSmithInstallOldButton.Click += WorldSmithInstallOld_Click;
        WorldSmithCheckButton.Click += WorldSmithCheck_Click;
        WorldSmithGitHubButton.Click += WorldSmithGitHub_Click;
        WorldSmithDeleteButton.Click += WorldSmithDelete_Click;

        // Settings view
        CheckLauncherUpdateButton.Click += CheckLauncherUpdate_Click;
        // Both Checked and Unchecked go to AutoUpdate_Changed, so the handler runs on each flip
        // and has to read IsChecked for the new state. Assigning IsChecked from code, for example
        // when restoring a stored choice, runs it as well.
        AutoUpdateToggle.Checked += AutoUpdate_Changed;
        AutoUpdateToggle.Unchecked += AutoUpdate_Changed;
        OpenReleaseButton.Click += OpenRelease_Click;
        BrowseFolderButton.Click += BrowseFolder_Click;
        BrowseExeButton.Click += BrowseExe_Click;
        // The three custom runner save buttons share CustomRunnerUrlSave_Click. To know whether
        // CustomRunnerUrlBox, CustomRunner2UrlBox or CustomRunner3UrlBox was meant, and which
        // status text belongs to it, the handler has to look at its sender.
        CustomRunnerUrlSaveButton.Click += CustomRunnerUrlSave_Click;
        CustomRunner2UrlSaveButton.Click += CustomRunnerUrlSave_Click;
        CustomRunner3UrlSaveButton.Click += CustomRunnerUrlSave_Click;
        // RunnersExpander_Expanded runs every time the runners section is opened, not only the
        // first time. CustomRunnersExpander, RunnerSettingsExpander and StorageExpander get no
        // Expanded handler.
        RunnersExpander.Expanded += RunnersExpander_Expanded;
        UseRecommendedToggle.Checked += UseRecommended_Changed;
        UseRecommendedToggle.Unchecked += UseRecommended_Changed;
        // LaunchOptionsRunner_SelectionChanged also fires when the selection is set from code, for
        // example when the box is filled and a stored runner is reselected.
        LaunchOptionsRunnerBox.SelectionChanged += LaunchOptionsRunner_SelectionChanged;
        // TextChanged fires on every edit of the arguments box, keystroke by keystroke, and again
        // whenever Text is assigned from code.
        LaunchOptionsArgsBox.TextChanged += LaunchOptionsArgs_TextChanged;
        AddEnvRowButton.Click += AddEnvRow_Click;
        PasteEnvListButton.Click += PasteEnvList_Click;
        CopyEnvListButton.Click += CopyEnvList_Click;
        RemoveAllEnvRowsButton.Click += RemoveAllEnvRows_Click;
        CoolStartButton.Click += CoolStart_Click;
        RefreshStorageButton.Click += RefreshStorage_Click;
        BrowseCustomRunnersDirButton.Click += BrowseCustomRunnersDir_Click;
        ResetCustomRunnersDirButton.Click += ResetCustomRunnersDir_Click;
        BrowseCustomCacheDirButton.Click += BrowseCustomCacheDir_Click;
        ResetCustomCacheDirButton.Click += ResetCustomCacheDir_Click;
        DeletePipelineCacheButton.Click += DeletePipelineCache_Click;
        DeleteDarnerCacheButton.Click += DeleteDarnerCache_Click;
        DeleteCnfOriginalCacheButton.Click += DeleteCnfOriginalCache_Click;
        DeleteCnfCacheButton.Click += DeleteCnfCache_Click;
        DeleteCnfAmdCacheButton.Click += DeleteCnfAmdCache_Click;
        ReviewBeforeBuildToggle.Checked += ReviewBeforeBuild_Changed;
        ReviewBeforeBuildToggle.Unchecked += ReviewBeforeBuild_Changed;
        ShowPreLaunchTipsToggle.Checked += ShowPreLaunchTips_Changed;
        ShowPreLaunchTipsToggle.Unchecked += ShowPreLaunchTips_Changed;
        // DiscordRpcToggle is the last subscription. Creating a field alone attaches nothing, so
        // any control added above that must respond to the user needs its wiring added in this
        // method.
        DiscordRpcToggle.Checked += DiscordRpc_Changed;
        DiscordRpcToggle.Unchecked += DiscordRpc_Changed;
    }
}
