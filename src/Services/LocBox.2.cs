using System.Windows;

namespace AmericasLauncher.Services;

/// <summary>
/// MessageBox with its text and caption going through the UI translation tables; anything
/// without an entry passes through untouched.
/// </summary>
public static class LocBox
{
	/// <summary>
	/// Text and caption are translated when the box opens. In English both pass through unchanged.
	/// </summary>
	public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon)
		=> MessageBox.Show(Localizer.T(text), Localizer.T(caption), button, icon);

	public static MessageBoxResult Show(Window? owner, string text, string caption, MessageBoxButton button, MessageBoxImage icon)
		=> MessageBox.Show(owner, Localizer.T(text), Localizer.T(caption), button, icon);
}
