/*
 * Shows a modal right-to-left dialog built entirely in code and returns which button closed it, in
 * the shape of MessageBox.Show. The window holds one vertical panel: an optional coloured label
 * chosen by the icon kind, the message in a scroll viewer, then a row of buttons. Each button's
 * click handler writes its value into a local result and closes the dialog. The value returned
 * after ShowDialog is therefore the clicked button's value, or the preset default when the window
 * is closed another way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AmericasLauncher.Services;

/// <summary>
/// A right-to-left message box built in code: a dark panel, a coloured label for the icon kind,
/// the message and Persian buttons styled from the owner's resources when it has them.
/// </summary>
internal static class PersianMessageBox
{
    public static MessageBoxResult Show(Window? owner, string text, string caption, MessageBoxButton buttons, MessageBoxImage icon)
    {
        owner ??= Application.Current?.MainWindow;
        // With no owner given, the main window is used; a hidden or missing owner becomes null, so
        // the dialog is centred on screen rather than on an invisible window.
        if (owner?.IsVisible != true) owner = null;

        // Preset result for a dialog closed without a button click, such as from its close box: OK
        // for OK, No for YesNo, Cancel for the other two choices.
        var result = buttons switch
        {
            MessageBoxButton.OK => MessageBoxResult.OK,
            MessageBoxButton.YesNo => MessageBoxResult.No,
            _ => MessageBoxResult.Cancel,
        };

        // Width follows the content, between 440 and the smaller of 720 and the work area width,
        // so a long message widens the window only up to that cap.
        var dialog = new Window
        {
            Title = caption,
            Owner = owner,
            WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner,
            SizeToContent = SizeToContent.WidthAndHeight,
            MinWidth = 440,
            MaxWidth = Math.Min(720, SystemParameters.WorkArea.Width),
            MaxHeight = SystemParameters.WorkArea.Height,
            ResizeMode = ResizeMode.NoResize,
            ShowInTaskbar = false,
            FlowDirection = FlowDirection.RightToLeft,
            Background = (Brush)new BrushConverter().ConvertFromString("#191E29")!,
            Foreground = Brushes.White,
            FontFamily = new FontFamily("Segoe UI"),
        };

        var panel = new StackPanel { Margin = new Thickness(22) };
        var (kindLabel, accent) = icon switch
        {
            MessageBoxImage.Error => ("خطا", "#F87171"),
            MessageBoxImage.Warning => ("هشدار", "#FBBF24"),
            MessageBoxImage.Question => ("پرسش", "#93C5FD"),
            MessageBoxImage.Information => ("توجه", "#93C5FD"),
            _ => (string.Empty, "#FFFFFF"),
        };
        if (kindLabel.Length > 0)
        {
            panel.Children.Add(new TextBlock
            {
                Text = kindLabel,
                Foreground = (Brush)new BrushConverter().ConvertFromString(accent)!,
                FontWeight = FontWeights.Bold,
                FontSize = 14,
                Margin = new Thickness(0, 0, 0, 8),
            });
        }

        // The message area is at most the work area height less 220, and never under 100: a
        // 1040-high work area allows 820. Horizontal scrolling is off, so the text wraps.
        panel.Children.Add(new ScrollViewer
        {
            MaxHeight = Math.Max(100, SystemParameters.WorkArea.Height - 220),
            MaxWidth = 620,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
            Content = new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, FontSize = 14, LineHeight = 24 },
        });

        var bar = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Left,
            Margin = new Thickness(0, 20, 0, 0),
        };

        // Enter clicks the default button and Escape the cancel one. When the owner defines them,
        // the default button takes its primary style and the others take its secondary style.
        void Add(string labelText, MessageBoxResult value, bool isDefault, bool isCancel)
        {
            var button = new Button
            {
                Content = labelText,
                MinWidth = 86,
                Padding = new Thickness(14, 7, 14, 7),
                Margin = new Thickness(0, 0, 8, 0),
                IsDefault = isDefault,
                IsCancel = isCancel,
            };
            if (owner?.TryFindResource(isDefault ? "PatriotBlueButton" : "SecondaryButton") is Style style)
                button.Style = style;
            button.Click += (_, _) => { result = value; dialog.Close(); };
            bar.Children.Add(button);
        }

        switch (buttons)
        {
            // A lone OK button is both default and cancel, so Enter and Escape both return OK.
            case MessageBoxButton.OK: Add("تأیید", MessageBoxResult.OK, true, true); break;
            case MessageBoxButton.OKCancel: Add("تأیید", MessageBoxResult.OK, true, false); Add("انصراف", MessageBoxResult.Cancel, false, true); break;
            case MessageBoxButton.YesNo: Add("بله", MessageBoxResult.Yes, true, false); Add("خیر", MessageBoxResult.No, false, true); break;
            case MessageBoxButton.YesNoCancel: Add("بله", MessageBoxResult.Yes, true, false); Add("خیر", MessageBoxResult.No, false, false); Add("انصراف", MessageBoxResult.Cancel, false, true); break;
        }
        panel.Children.Add(bar);

        dialog.Content = panel;
        // ShowDialog blocks until the window closes, after which result holds the clicked value or
        // the preset default.
        dialog.ShowDialog();
        return result;
    }
}
