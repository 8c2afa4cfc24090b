using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using AmericasLauncher.Controls;

namespace AmericasLauncher.Services;

/// <summary>
/// Translates the launcher's WPF text at run time, without changing the markup.
/// Each language is a table of 'English ||| translation' lines; lines holding {0} or {n0}
/// placeholders become patterns whose captures are translated in turn. The English an element
/// showed is remembered, so switching back to English restores it.
/// UI translation driven by plain "English ||| translation" tables, one line per string.
/// Source strings stay English; at runtime every control's visible text is replaced with
/// its translation.
///
/// Table syntax:
///   something ||| translation      exact match (case-insensitive); text with surrounding
///                                  whitespace is matched trimmed and keeps its padding
///   Hello {0}, you have {n1} items {0}..{9} match any text, {n0}..{n9} only digits; what they
///                                  matched is translated and dropped into the same slot of
///                                  the translation
///   # comment                      blank lines and lines starting with # are ignored
/// Multi-line text is translated line by line.
/// </summary>
public static partial class Localizer
{
	public static string Language { get; private set; } = "en";

	public static bool Translating => Language != English;

	/// Persian script is right to left; every Window is mirrored for it.
	public static bool RightToLeft => Language == Persian;

	/// <summary>
	/// Keys match case-insensitively; a later row with the same English replaces an earlier one.
	/// </summary>
	private static readonly Dictionary<string, string> Exact = new(StringComparer.OrdinalIgnoreCase);
	private static readonly List<(Regex Regex, string Template, int Weight)> Patterns = [];
	/// <summary>
	/// Keyed by the text as shown, so each change of language must clear it, as Load and
	/// SetLanguage do.
	/// </summary>
	private static readonly ConcurrentDictionary<string, string> Cache = new();

	private static readonly Regex Placeholder = new(@"\{(n?)(\d)\}", RegexOptions.CultureInvariant);

	private static string _loadedFor = "";
	private static DispatcherTimer? _timer;

	// Control text is checked again on a timer, so text that is set or changed later follows
	// the selected language too. What was last applied to a control is remembered, so a change
	// made from outside can be told apart from our own and becomes the new original.
	/// <summary>
	/// What one text property of an element held in English and what was last written to it.
	/// </summary>
	private sealed class Slot
	{
		/// <summary>The untranslated wording of the control.</summary>
		public string Original; // the English this slot holds
		/// <summary>The last wording applied to the control.</summary>
		public string Shown;    // exactly what was last written
	}

	private sealed class Entry
	{
		/// 0 Text, 1 Content, 2 ToolTip, 3 Header, 4 Window.Title
		/// Handle passes these indexes to Next. Keep both in step.
		public readonly Slot[] Slots = [new(), new(), new(), new(), new()];
	}

	/// <summary>
	/// Weak keys: tracking an element never keeps a closed window alive.
	/// Entries are keyed weakly, so they go away with their control and nothing has to be unhooked.
	/// </summary>
	private static readonly ConditionalWeakTable<object, Entry> Entries = new();

	/// <summary>Read the selected language's table into exact entries and patterns, once per language.</summary>
	private static void Load()
	{
		// Tables are rebuilt only when the language differs from the last load, so every lookup
		// after the first is cheap. Clearing the cache here keeps the previous language's results
		// from being served.
		if (_loadedFor == Language) return;

		_loadedFor = Language;
		Exact.Clear();
		Patterns.Clear();
		Cache.Clear();

		// Of the languages SetLanguage selects, only Russian falls to the default arm; T returns
		// before calling Load in English.
		// Russian takes the default arm. T only loads while translating, so English never reaches
		// this switch.
		var data = Language switch
		{
			Spanish => EsData,
			Thai => ThData,
			Italian => ItData,
			French => FrData,
			Turkish => TrData,
			Polish => PlData,
			Portuguese => PtData,
			Persian => FaData,
			SimplifiedChinese => ZhData,
			_ => RuData,
		};

		foreach (var line in data.Split('\n'))
		{
			var row = line.TrimEnd('\r');
			if (row.Length == 0 || row[0] == '#') continue;

			var cut = row.IndexOf(" ||| ", StringComparison.Ordinal);
			// " ||| " is five characters: "Play ||| Jugar" gives cut 4, English "Play" and the
			// translation from index 9. Rows without it are skipped.
			// Skip the five characters of " ||| ". A later line with the same English text
			// replaces an earlier one.
			if (cut >= 0) Add(row[..cut], row[(cut + 5)..]);
		}

		// For these languages the pattern with the most literal characters is tried first.
		if (Language == Persian || Language == Thai)
			Patterns.Sort((left, right) => right.Weight.CompareTo(left.Weight));
	}

	/// <summary>A line without placeholders is an exact entry; one with them becomes an anchored pattern.</summary>
	private static void Add(string english, string translation)
	{
		if (!Placeholder.IsMatch(english))
		{
			Exact[english] = translation;
			return;
		}

		var pattern = new StringBuilder("^");
		var last = 0;
		foreach (Match p in Placeholder.Matches(english))
		{
			pattern.Append(Regex.Escape(english[last..p.Index]));
			// {n0} captures digits only; {0} captures lazily and, with Singleline, across
			// newlines. One digit is read, so placeholders run 0 to 9.
			// {n3} becomes (?<g3>\d+) and {3} becomes the lazy (?<g3>.+?). The pattern is anchored
			// at both ends, so the whole string must match.
			pattern.Append(p.Groups[1].Length > 0
				? "(?<g" + p.Groups[2].Value + ">\\d+)"
				: "(?<g" + p.Groups[2].Value + ">.+?)");
			last = p.Index + p.Length;
		}
		pattern.Append(Regex.Escape(english[last..])).Append('$');

		// Weight is the literal length: "Downloaded {0} of {1}" is 21 characters, minus 6 for the
		// placeholders, giving 15.
		Patterns.Add((new Regex(pattern.ToString(), RegexOptions.Singleline | RegexOptions.CultureInvariant),
			translation, Placeholder.Replace(english, "").Length));
	}

	/// <summary>Translate dynamically built text, chiefly strings composed in code-behind.</summary>
	public static string T(string text)
	{
		if (!Translating || string.IsNullOrEmpty(text)) return text;

		Load();
		// Cleared wholesale past 4000 entries so text that keeps changing can't grow it without
		// bound.
		// Clearing everything past 4000 entries bounds memory when text keeps changing, such as
		// counters or progress lines.
		if (Cache.Count > 4000) Cache.Clear();
		return Cache.GetOrAdd(text, Translate);
	}

	private static string Translate(string s)
	{
		// The whole string first.
		if (Exact.TryGetValue(s, out var hit)) return MatchCase(s, hit);

		// Otherwise the trimmed text, with the surrounding whitespace put back as it was.
		// Table lines are trimmed, so "  Demo   " must still find "Demo"; the original padding is
		// put back around the translation and a spacing-only "  " just passes through untouched.
		var core = s.Trim();
		// Runs only when there was surrounding whitespace: "  Play\n" translates "Play" and keeps
		// the two spaces and the newline.
		if (core.Length > 0 && core.Length != s.Length)
		{
			// The trimmed string is strictly shorter, so this recursion ends.
			var translated = Translate(core);
			if (translated != core)
			{
				var lead = s.Length - s.TrimStart().Length;
				return s[..lead] + translated + s[(lead + core.Length)..];
			}
		}

		// The first pattern that fits the whole string wins.
		foreach (var (regex, template, _) in Patterns)
		{
			var m = regex.Match(s);
			if (!m.Success) continue;

			// Captured text is translated too. A {k} in the translation with no matching group
			// stays as literal text.
			return Placeholder.Replace(template, p =>
			{
				// The placeholder inside the template carries the capture's number.
				var capture = m.Groups["g" + p.Groups[2].Value];
				// A placeholder number the English lacks stays in the output as written.
				if (!capture.Success) return p.Value;

				var inner = Translate(capture.Value);
				// U+2068 and U+2069 isolate the inserted text, so Latin words or digits don't
				// reorder the right-to-left sentence around it.
				return RightToLeft ? "\u2068" + inner + "\u2069" : inner;
			});
		}

		// Otherwise translate each line on its own.
		// Multi-line strings translate line by line.
		if (s.Contains('\n'))
		{
			var lines = s.Split('\n');
			var found = false;
			for (var i = 0; i < lines.Length; i++)
			{
				// A CRLF line keeps its '\r' out of the lookup and gets it back afterwards.
				// A trailing \r is kept per line so CRLF text keeps its line endings.
				var endsWithCr = lines[i].EndsWith('\r');
				var plain = endsWithCr ? lines[i][..^1] : lines[i];
				if (plain.Length == 0) continue;

				var translated = Translate(plain);
				if (translated == plain) continue;

				lines[i] = endsWithCr ? translated + '\r' : translated;
				found = true;
			}
			// When no line translated, s comes back unchanged, which Next reads as nothing to do.
			if (found) return string.Join('\n', lines);
		}

		return s;
	}

	/// An all-capitals source gets an all-capitals translation.
	/// <summary>An all-caps source gets an all-caps translation.</summary>
	private static string MatchCase(string source, string translation)
	{
		// "PLAY" hits the "Play" entry case-insensitively and comes back upper-cased; any
		// lowercase letter, or no letters at all, keeps the translation as written.
		var upper = false;
		foreach (var c in source)
		{
			if (char.IsLower(c)) return translation;
			if (char.IsUpper(c)) upper = true;
		}

		// Text with no cased letters, such as digits or CJK, keeps the translation as written.
		// Example: "SAVE" gets its translation in upper case.
		return upper ? translation.ToUpperInvariant() : translation;
	}

	// --- applying it to the live UI ----------------------------------------------------

	/// <summary>Select a language and translate every window that is already open.</summary>
	public static void SetLanguage(string language)
	{
		// Unknown codes fall back to English. Both Chinese codes share one table.
		Language = language switch
		{
			Russian => Russian,
			Spanish => Spanish,
			Thai => Thai,
			Italian => Italian,
			French => French,
			Turkish => Turkish,
			Polish => Polish,
			Portuguese => Portuguese,
			Persian => Persian,
			SimplifiedChinese or SimplifiedChineseRegion => SimplifiedChinese,
			_ => English,
		};
		// Cached results belong to the previous language.
		Cache.Clear();
		ApplyAll();

		// While translating, the pass runs again periodically so text built later is caught too.
		if (Translating)
		{
			// Background priority lets input and rendering go first. Application.Current must
			// exist on the first non-English call.
			// Removing first keeps exactly one handler across repeated calls.
			(_timer ??= new DispatcherTimer(DispatcherPriority.Background, Application.Current.Dispatcher) { Interval = TimeSpan.FromMilliseconds(300) }).Tick -= OnTick;
			(_timer ??= new DispatcherTimer(DispatcherPriority.Background, Application.Current.Dispatcher) { Interval = TimeSpan.FromMilliseconds(300) }).Tick += OnTick;
			_timer.Start();
		}
		else _timer?.Stop();
	}

	private static void OnTick(object? sender, EventArgs e) => ApplyAll();

	/// <summary>Translate every window that is already open.</summary>
	public static void ApplyAll()
	{
		if (Application.Current == null) return;
		foreach (Window window in Application.Current.Windows)
			Apply(window);
	}

	/// <summary>Set each window's direction and swap every text in its tree to the selected language.</summary>
	public static void Apply(DependencyObject root)
	{
		// SetCurrentValue changes a value without replacing its source, so bindings and styles
		// stay. Leaving Persian clears only an fa-IR tag; any other language on the window stays.
		if (root is Window window)
		{
			var direction = RightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
			if (window.FlowDirection != direction) window.SetCurrentValue(FrameworkElement.FlowDirectionProperty, direction);

			// A right-to-left window is set to the Persian language; leaving it clears that again.
			if (RightToLeft) window.SetCurrentValue(FrameworkElement.LanguageProperty, XmlLanguage.GetLanguage("fa-IR"));
			else if (string.Equals(window.Language.IetfLanguageTag, "fa-IR", StringComparison.OrdinalIgnoreCase)) window.ClearValue(FrameworkElement.LanguageProperty);
		}

		// A failure ends this pass quietly; while translating, the next tick walks the window
		// again.
		// The seen set stops nodes reached through both the logical and the visual tree from
		// being handled twice.
		try { Walk(root, new HashSet<DependencyObject>()); }
		// keep whatever is currently shown
		catch { }
	}

	private static void Walk(DependencyObject d, HashSet<DependencyObject> seen)
	{
		// An element reachable through both the logical and the visual tree is handled once per
		// pass.
		if (!seen.Add(d)) return;

		// Log output and release notes are shown as they are.
		if (d is AnsiLogBox or FrameworkElement { Name: "ReleaseNotesPanel" }) return;

		// The skip above also leaves every descendant of those elements as it is.
		try { Handle(d); } catch { }

		// Logical children first, snapshotted in case the container changes while it is walked.
		foreach (var child in LogicalTreeHelper.GetChildren(d).Cast<object>().ToArray())
			if (child is DependencyObject logical) Walk(logical, seen);

		// VisualTreeHelper accepts only Visual and Visual3D; a Run or other content element is
		// neither.
		// VisualTreeHelper accepts only Visual or Visual3D. Runs and other content elements are
		// reached through the logical tree alone.
		if (d is Visual or System.Windows.Media.Media3D.Visual3D)
		{
			int n = VisualTreeHelper.GetChildrenCount(d);
			for (int i = 0; i < n; i++) Walk(VisualTreeHelper.GetChild(d, i), seen);
		}
	}

	/// <summary>Translate (or restore) each text property this element carries.</summary>
	private static void Handle(DependencyObject d)
	{
		// A TextBlock without a local Text is left to its binding, unless it is already tracked
		// or Thai is showing. One composed of several inlines, or of a Hyperlink or other span,
		// keeps them; each Run in it is translated on its own.
		if (d is TextBlock tb && tb.Inlines.Count <= 1 && tb.Inlines.FirstInline is null or Run && (tb.ReadLocalValue(TextBlock.TextProperty) != DependencyProperty.UnsetValue || Language == Thai || Entries.TryGetValue(tb, out _)))
		{
			// A tracked TextBlock stays handled even when its Text is bound, so leaving the
			// language can restore it.
			if (Next(tb, 0, tb.Text) is { } s) tb.SetCurrentValue(TextBlock.TextProperty, s);
		}
		else if (d is Run run && Next(run, 0, run.Text) is { } rs) run.SetCurrentValue(Run.TextProperty, rs);

		// Only ComboBoxItem entries with string content are translated; plain string items are
		// left as they are.
		// Items are reached through Items even before their containers exist.
		// Items are reached through Items even before their containers exist. Slot 1 on the
		// item matches what the ContentControl case would use.
		if (d is ComboBox combo)
		{
			var changed = false;
			foreach (var entry in combo.Items)
				if (entry is ComboBoxItem item && item.Content is string text &&
				    Next(item, 1, text) is { } s)
				{
					item.SetCurrentValue(ContentControl.ContentProperty, s);
					changed = true;
				}

			// The selection box holds a copy of the selected item's content, refreshed only on
			// selection change, so it is refreshed here.
			if (changed) RefreshSelectionBox(combo);
		}
		else if (d is ContentControl cc && cc.Content is string text)
		{
			// ComboBoxItems also reach here when walked, sharing slot 1 with the loop above, so
			// both read the same record.
			if (Next(cc, 1, text) is { } s) cc.SetCurrentValue(ContentControl.ContentProperty, s);
		}

		// These are separate checks because one element can carry text, a header, a title and a
		// tooltip at once.
		if (d is HeaderedContentControl hc && hc.Header is string hs)
			if (Next(hc, 3, hs) is { } th) hc.SetCurrentValue(HeaderedContentControl.HeaderProperty, th);

		if (d is Window w && !string.IsNullOrEmpty(w.Title))
			if (Next(w, 4, w.Title) is { } tt) w.SetCurrentValue(Window.TitleProperty, tt);

		if (d is FrameworkElement fe && fe.ToolTip is string tips)
			if (Next(fe, 2, tips) is { } tp) fe.SetCurrentValue(FrameworkElement.ToolTipProperty, tp);
	}

	/// ComboBox's non-public UpdateSelectionBoxItem, looked up once.
	/// Looked up by name on a non-public member. When it is absent, null selects Items.Refresh
	/// instead.
	private static readonly MethodInfo UpdateSelectionBoxItem =
		typeof(ComboBox).GetMethod("UpdateSelectionBoxItem", BindingFlags.Instance | BindingFlags.NonPublic)!;

	/// <summary>
	/// Falls back to refreshing the items when the non-public method isn't found.
	/// </summary>
	/// <summary>ComboBox reads its item templates only when items are added or on Refresh;
	/// replacing a string item in place does neither, so the closed box would keep showing
	/// the old wording until something else rebuilds it.</summary>
	private static void RefreshSelectionBox(ComboBox combo)
	{
		try
		{
			if (UpdateSelectionBoxItem != null) UpdateSelectionBoxItem.Invoke(combo, null);
			else combo.Items.Refresh();
		}
		// best effort - the next real interaction repaints it anyway
		catch { }
	}

	/// <summary>
	/// The text this element's slot should show now, or null if it already shows it. While
	/// translating, the English it held is recorded; in English, the recorded text is restored,
	/// or the text is looked up in reverse for an element that was never recorded.
	/// </summary>
	/// <summary>The text a control should show now, or null when it stays as it is. In English
	/// the stored original is put back, or a known translation is turned back into English;
	/// otherwise the original is translated.</summary>
	private static string Next(object owner, int slot, string current)
	{
		// Empty text is never recorded or replaced.
		if (string.IsNullOrEmpty(current)) return null;

		if (!Translating)
		{
			// A stored original always wins over reverse lookup.
			if (Entries.TryGetValue(owner, out var known))
				if (known.Slots[slot].Original is { } back) return back == current ? null : back;

			// An element never tracked, or a slot never recorded, is looked up in reverse.
			return ToEnglish(current) is var down && down != current ? down : null;
		}

		if (!Entries.TryGetValue(owner, out var entry))
		{
			// No entry is created then, so the element stays untracked and is checked afresh each
			// pass.
			// An entry is created only for text that actually translates, so untranslatable
			// controls are never tracked.
			if (T(current) == current) return null; // nothing here in the selected language: leave it alone
			entry = Entries.GetOrCreateValue(owner);
		}

		var cell = entry.Slots[slot];
		// Text that differs from what was last written was set elsewhere and becomes the new
		// English. When it equals Shown, Original stays, so going from one language to another
		// translates from English, not from the previous translation.
		// A value changed from outside becomes the new original.
		if (cell.Shown == null || current != cell.Shown) cell.Original = current;

		var now = T(cell.Original);
		cell.Shown = now;

		// Null when unchanged, so the periodic pass writes nothing to elements already showing the
		// right text.
		return now == current ? null : now;
	}

	/// <summary>
	/// Reverse lookup over every language's exact entries: a translation back to its English.
	/// Surrounding whitespace is kept as it was.
	/// Turns text that is an exact table translation in any language back into its English
	/// wording, keeping the surrounding whitespace. Text the tables do not know passes through
	/// untouched.
	/// </summary>
	private static string ToEnglish(string text)
	{
		// Built once from all tables. On a duplicate translation the first language in the array
		// wins; pattern rows are left out, so patterned text on an untracked element stays
		// translated.
		// Built once from all tables. TryAdd keeps the first English for a repeated translation,
		// and placeholder lines are left out.
		if (_toEnglish == null)
		{
			var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (var file in new[] { RuData, EsData, FrData, TrData, PlData, PtData, ZhData, ItData, FaData, ThData })
				foreach (var line in file.Split('\n'))
				{
					var row = line.TrimEnd('\r');
					if (row.Length == 0 || row[0] == '#') continue;

					var cut = row.IndexOf(" ||| ", StringComparison.Ordinal);
					if (cut < 0) continue;

					var english = row[..cut].Trim();
					var translation = row[(cut + 5)..].Trim();
					if (english.Length > 0 && translation.Length > 0 && !Placeholder.IsMatch(english))
						map.TryAdd(translation, english);
				}

			_toEnglish = map;
		}

		var core = text.Trim();
		if (core.Length == 0 || !_toEnglish.TryGetValue(core, out var back)) return text;

		var lead = text.Length - text.TrimStart().Length;
		var tail = text.Length - text.TrimEnd().Length;
		// Both sides are kept: " Jugar\n" gives lead 1, tail 1 and " Play\n".
		return text[..lead] + back + text[(text.Length - tail)..];
	}

	private static Dictionary<string, string>? _toEnglish;
}
