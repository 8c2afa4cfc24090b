using System.Windows;

namespace AmericasLauncher.Services;

/// <summary>
/// Every message box in the launcher, in the selected language; while the layout is right to
/// left, a mirrored dialog of its own is shown instead of the system one.
/// </summary>
public static class LocBox
{
    /// <summary>
    /// Text and caption pass through T, which returns them unchanged in English; with no owner, the
    /// right-to-left dialog falls back to the main window.
    /// </summary>
    public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon) =>
        Localizer.RightToLeft ? PersianMessageBox.Show(null, Localizer.T(text), Localizer.T(caption), button, icon)
        : MessageBox.Show(Localizer.T(text), Localizer.T(caption), button, icon);

    public static MessageBoxResult Show(Window? owner, string text, string caption, MessageBoxButton button, MessageBoxImage icon) =>
        Localizer.RightToLeft ? PersianMessageBox.Show(owner, Localizer.T(text), Localizer.T(caption), button, icon)
        : MessageBox.Show(owner, Localizer.T(text), Localizer.T(caption), button, icon);
}
