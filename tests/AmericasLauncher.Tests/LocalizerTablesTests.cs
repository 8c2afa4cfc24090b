/*
 * Checks every translation table. Each line that is not empty and not a '#' comment must split at
 * " ||| " into a non-empty source and a translation, and both sides must hold the same
 * placeholders such as {0} or {n1}. The placeholders are sorted so the translation may reorder
 * them.
 */
using System.Text.RegularExpressions;
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class LocalizerTablesTests
{
    [Fact]
    public void EveryRowParsesAndKeepsItsPlaceholders()
    {
        string[] tables = [Localizer.RuData, Localizer.EsData, Localizer.ThData, Localizer.ItData, Localizer.FrData,
            Localizer.TrData, Localizer.PlData, Localizer.PtData, Localizer.FaData, Localizer.ZhData];
        static string Marks(string s) => string.Join(",", Regex.Matches(s, @"\{n?\d\}").Select(m => m.Value).Order());

        foreach (var table in tables)
            foreach (var row in table.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0 && l[0] != '#'))
            {
                var cut = row.IndexOf(" ||| ", StringComparison.Ordinal);
                Assert.True(cut > 0, row);
                // Adding 5 skips the length of the " ||| " separator.
                Assert.True(Marks(row[..cut]) == Marks(row[(cut + 5)..]), row);
            }
    }
}
