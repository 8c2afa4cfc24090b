using System.Text;
using System.Windows.Media;

namespace AmericasLauncher.Services;

/// <summary>
/// Reads the escape sequences that runners and tools write to their terminals: SGR colours
/// (16, 256 and 24-bit) and attributes become a <see cref="Style"/>, every other escape sequence
/// is dropped.
/// </summary>
public static class TerminalText
{
    /// <summary>Null colours are the log box's own.</summary>
    public readonly record struct Style(Color? Foreground, Color? Background, bool Bold, bool Dim, bool Italic, bool Underline);

    public readonly record struct Segment(string Text, Style Style);

    // The 16 console colours as Windows' own console shows them; 8-15 are the bright ones.
    private static readonly Color[] Basic =
    {
        Color.FromRgb(12, 12, 12), Color.FromRgb(197, 15, 31), Color.FromRgb(19, 161, 14), Color.FromRgb(193, 156, 0),
        Color.FromRgb(0, 55, 218), Color.FromRgb(136, 23, 152), Color.FromRgb(58, 150, 221), Color.FromRgb(204, 204, 204),
        Color.FromRgb(118, 118, 118), Color.FromRgb(231, 72, 86), Color.FromRgb(22, 198, 12), Color.FromRgb(249, 241, 165),
        Color.FromRgb(59, 120, 255), Color.FromRgb(180, 0, 158), Color.FromRgb(97, 214, 214), Color.FromRgb(242, 242, 242),
    };

    /// <summary>The text with every escape sequence removed.</summary>
    public static string StripControlSequences(string text)
    {
        var sb = new StringBuilder(text.Length);
        foreach (var segment in Segments(text)) sb.Append(segment.Text);
        return sb.ToString();
    }

    /// <summary>
    /// Splits one line into runs of text with the style the SGR sequences before them set. Each
    /// line starts from the default style.
    /// </summary>
    public static IEnumerable<Segment> Segments(string line)
    {
        var style = new Style();
        var text = new StringBuilder();
        int i = 0;
        while (i < line.Length)
        {
            if (line[i] != '\x1b')
            {
                text.Append(line[i++]);
                continue;
            }
            if (i + 1 >= line.Length) break;
            char kind = line[i + 1];
            if (kind == '[')
            {
                // CSI: parameter and intermediate bytes up to a final byte in @..~.
                int end = i + 2;
                while (end < line.Length && (line[end] < '@' || line[end] > '~')) end++;
                if (end >= line.Length) break;
                if (line[end] == 'm')
                {
                    var next = Apply(style, line.Substring(i + 2, end - i - 2));
                    if (next != style && text.Length > 0)
                    {
                        yield return new Segment(text.ToString(), style);
                        text.Clear();
                    }
                    style = next;
                }
                i = end + 1;
            }
            else if (kind == ']' || kind == 'P' || kind == '_' || kind == '^')
            {
                // OSC, DCS, APC and PM strings end with BEL or ESC \.
                int end = i + 2;
                while (end < line.Length && line[end] != '\a' && !(line[end] == '\x1b' && end + 1 < line.Length && line[end + 1] == '\\')) end++;
                i = end >= line.Length ? end : end + (line[end] == '\a' ? 1 : 2);
            }
            else
            {
                // Two-character escapes, and character set selections that take one more.
                i += kind is '(' or ')' or '*' or '+' ? 3 : 2;
            }
        }
        if (text.Length > 0) yield return new Segment(text.ToString(), style);
    }

    private static Style Apply(Style style, string parameters)
    {
        var codes = parameters.Split(';', ':').Select(p => int.TryParse(p, out var n) ? n : 0).ToArray();
        for (int k = 0; k < codes.Length; k++)
        {
            int code = codes[k];
            switch (code)
            {
                case 0: style = new Style(); break;
                case 1: style = style with { Bold = true }; break;
                case 2: style = style with { Dim = true }; break;
                case 3: style = style with { Italic = true }; break;
                case 4: style = style with { Underline = true }; break;
                case 22: style = style with { Bold = false, Dim = false }; break;
                case 23: style = style with { Italic = false }; break;
                case 24: style = style with { Underline = false }; break;
                case >= 30 and <= 37: style = style with { Foreground = Basic[code - 30] }; break;
                case 39: style = style with { Foreground = null }; break;
                case >= 40 and <= 47: style = style with { Background = Basic[code - 40] }; break;
                case 49: style = style with { Background = null }; break;
                case >= 90 and <= 97: style = style with { Foreground = Basic[code - 90 + 8] }; break;
                case >= 100 and <= 107: style = style with { Background = Basic[code - 100 + 8] }; break;
                case 38 or 48:
                    Color? color = null;
                    if (k + 2 < codes.Length && codes[k + 1] == 5) { color = Indexed(codes[k + 2]); k += 2; }
                    else if (k + 4 < codes.Length && codes[k + 1] == 2) { color = Color.FromRgb((byte)codes[k + 2], (byte)codes[k + 3], (byte)codes[k + 4]); k += 4; }
                    else k = codes.Length;
                    style = code == 38 ? style with { Foreground = color ?? style.Foreground } : style with { Background = color ?? style.Background };
                    break;
            }
        }
        return style;
    }

    // 256 colours: the 16 basic ones, a 6x6x6 cube, then 24 greys.
    private static Color Indexed(int n)
    {
        if (n < 16) return Basic[Math.Max(n, 0)];
        if (n >= 232) { byte g = (byte)Math.Min(8 + (n - 232) * 10, 255); return Color.FromRgb(g, g, g); }
        n -= 16;
        static byte Level(int v) => (byte)(v == 0 ? 0 : 55 + v * 40);
        return Color.FromRgb(Level(n / 36), Level(n / 6 % 6), Level(n % 6));
    }
}
