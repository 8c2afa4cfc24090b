/*
 * Tests TerminalText. SGR escape sequences split text into Segment records, each with a Style of
 * foreground, background and four flags. Every other escape sequence is dropped from the text.
 * Segment and Style compare by value, so whole arrays can be asserted at once.
 */
using System.Windows.Media;
using AmericasLauncher.Services;
using Xunit;
using Segment = AmericasLauncher.Services.TerminalText.Segment;
using Style = AmericasLauncher.Services.TerminalText.Style;

namespace AmericasLauncher.Tests;

public class TerminalTextTests
{
    [Fact]
    public void SgrSequencesBecomeStyledSegments()
    {
        // Trace: 1;31 sets the first flag and palette red (197,15,31); 0 resets; 38;5;196 is
        // 256-colour red (255,0,0); 48;2;1;2;3 sets an RGB background; 2;3;4 set the other three
        // flags; 22;23;24;39;49 clear all flags and both colours.
        const string line = "\e[1;31mred\e[0m plain\e[38;5;196mX\e[48;2;1;2;3mY\e[2;3;4mZ\e[22;23;24;39;49mW";
        var red256 = Color.FromRgb(255, 0, 0);
        Segment[] expected =
        [
            new("red", new Style(Color.FromRgb(197, 15, 31), null, true, false, false, false)),
            new(" plain", new Style()),
            new("X", new Style(red256, null, false, false, false, false)),
            new("Y", new Style(red256, Color.FromRgb(1, 2, 3), false, false, false, false)),
            new("Z", new Style(red256, Color.FromRgb(1, 2, 3), false, true, true, true)),
            new("W", new Style()),
        ];

        Assert.Equal(expected, TerminalText.Segments(line));
        // The plain text keeps every character outside the escape sequences.
        Assert.Equal("red plainXYZW", TerminalText.StripControlSequences(line));
    }

    [Theory]
    [InlineData("a\e]0;title\ab\e]8;;url\e\\c", "abc")]
    [InlineData("a\e[2Kb\e[3;4Hc\e(Bd\e=e", "abcde")]
    [InlineData("ab\e[", "ab")]
    public void OtherEscapesAreDropped(string text, string plain)
        => Assert.Equal([new Segment(plain, new Style())], TerminalText.Segments(text));
}
