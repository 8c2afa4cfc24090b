using System.Windows;

namespace AmericasLauncher.Services;

/// <summary>
/// Every message box in the launcher, in the selected language; while the layout is right to
/// left, a mirrored dialog of its own is shown instead of the system one.
/// MessageBox with its text and caption going through the UI translation tables; anything
/// without an entry passes through untouched.
/// </summary>
public static class LocBox
{
    /// <summary>
    /// Text and caption pass through T, which returns them unchanged in English; with no owner, the
    /// right-to-left dialog falls back to the main window.
    /// Text and caption are translated when the box opens. In English both pass through unchanged.
    /// </summary>
    public static MessageBoxResult Show(string text, string caption, MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage icon = MessageBoxImage.None) =>
        Localizer.RightToLeft ? PersianMessageBox.Show(null, Localizer.T(text), Localizer.T(caption), button, icon)
        : MessageBox.Show(Localizer.T(text), Localizer.T(caption), button, icon);

    public static MessageBoxResult Show(Window? owner, string text, string caption, MessageBoxButton button, MessageBoxImage icon) =>
        Localizer.RightToLeft ? PersianMessageBox.Show(owner, Localizer.T(text), Localizer.T(caption), button, icon)
        : MessageBox.Show(owner, Localizer.T(text), Localizer.T(caption), button, icon);
}
