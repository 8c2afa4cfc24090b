namespace System.Windows.Media;

/// <summary>Stand-in for WPF's Color, which TerminalText uses: WPF does not run on Linux.</summary>
public struct Color
{
    public byte A, R, G, B;

    public static Color FromRgb(byte r, byte g, byte b) => new() { A = 255, R = r, G = g, B = b };
}
