/*
 * Renders batches of terminal-styled lines as one paragraph per line, turning each styled segment
 * into a run with cached frozen brushes. A character and line count is kept alongside the document
 * blocks, and once either upper limit is passed the oldest paragraphs are removed until both fall
 * to the lower targets. After an append, the view scrolls to the end only when nothing is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using AmericasLauncher.Services;

namespace AmericasLauncher.Controls;

/// <summary>
/// Selectable log surface that renders terminal colors.
/// </summary>
public sealed class AnsiLogBox : RichTextBox
{
    private const int MaxChars = 200_000;
    private const int MaxLines = 2_500;
    private const int TrimToChars = 100_000;
    private const int TrimToLines = 2_000;

    private int _charCount;
    /// <summary>
    /// Lengths of the paragraphs still in the document, oldest first, so each dequeue pairs with
    /// removing the first block.
    /// </summary>
    private readonly Queue<int> _lineLengths = new();
    private readonly Dictionary<Color, Brush> _brushes = new();

    public AnsiLogBox()
    {
        Document.PagePadding = new Thickness(0);
        Document.Blocks.Clear();
    }

    internal void AppendLines(IReadOnlyList<string> lines)
    {
        if (lines.Count == 0)
        {
            return;
        }

        BeginChange();
        try
        {
            foreach (var line in lines)
            {
                var segments = TerminalText.Segments(line).ToArray();
                int length = segments.Sum(static segment => segment.Text.Length);
                // A line longer than the trim target keeps only its tail: with length 100,050,
                // skip is 51, so 99,999 characters remain, plus one counted for the line break,
                // giving exactly TrimToChars.
                int skip = Math.Max(0, length - TrimToChars + 1);
                int remainingSkip = skip;

                var paragraph = new Paragraph { Margin = new Thickness(0) };
                foreach (var segment in segments)
                {
                    // Segments wholly inside the skipped prefix are dropped, the first partly
                    // skipped one is sliced, and later ones are kept whole.
                    if (remainingSkip >= segment.Text.Length)
                    {
                        remainingSkip -= segment.Text.Length;
                        continue;
                    }

                    paragraph.Inlines.Add(CreateRun(segment.Text[remainingSkip..], segment.Style));
                    remainingSkip = 0;
                }

                Document.Blocks.Add(paragraph);
                int charCount = length - skip + 1;
                _lineLengths.Enqueue(charCount);
                _charCount += charCount;

                // Trimming starts only above the higher limits but runs down to the lower ones, so
                // paragraphs are removed in batches rather than on every new line.
                if (_charCount > MaxChars || _lineLengths.Count > MaxLines)
                {
                    while (_charCount > TrimToChars || _lineLengths.Count > TrimToLines)
                    {
                        Document.Blocks.Remove(Document.Blocks.FirstBlock);
                        _charCount -= _lineLengths.Dequeue();
                    }
                }
            }
        }
        finally
        {
            EndChange();
        }

        // Skipping the scroll while text is selected leaves the view where the selection is.
        if (Selection.IsEmpty)
        {
            ScrollToEnd();
        }
    }

    private Run CreateRun(string text, TerminalText.Style style)
    {
        var run = new Run(text);

        Color? foreground = style.Foreground;
        if (style.Dim)
        {
            // Dim text without its own color uses the control's solid foreground color, or light
            // gray when the foreground is not a solid brush.
            if (foreground is not { } color)
            {
                color = Foreground is SolidColorBrush brush ? brush.Color : Colors.LightGray;
            }

            foreground = Color.FromArgb(0xA0, color.R, color.G, color.B);
        }

        if (foreground is { } resolvedForeground)
        {
            run.Foreground = GetBrush(resolvedForeground);
        }
        if (style.Background is { } background)
        {
            run.Background = GetBrush(background);
        }
        if (style.Bold)
        {
            run.FontWeight = System.Windows.FontWeights.Bold;
        }
        if (style.Italic)
        {
            run.FontStyle = System.Windows.FontStyles.Italic;
        }
        if (style.Underline)
        {
            run.TextDecorations = System.Windows.TextDecorations.Underline;
        }

        return run;
    }

    private Brush GetBrush(Color color)
    {
        if (_brushes.TryGetValue(color, out var brush))
        {
            return brush;
        }

        var frozen = new SolidColorBrush(color);
        frozen.Freeze();
        // Past 512 colors, brushes are still created but no longer cached, which bounds the
        // dictionary's size.
        if (_brushes.Count < 512)
        {
            _brushes[color] = frozen;
        }

        return frozen;
    }
}
