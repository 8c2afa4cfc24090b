using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AmericasLauncher.Services;

/// <summary>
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

	private static readonly Dictionary<string, string> Exact = new(StringComparer.OrdinalIgnoreCase);
	private static readonly List<(Regex Pattern, string Translation)> Patterns = [];
	private static readonly ConcurrentDictionary<string, string> Cache = new();
	private static readonly Regex Placeholder = new(@"\{(n?)(\d)\}", RegexOptions.CultureInvariant);
	private static string _loadedFor = "";

	private static void Load()
	{
		// Tables are rebuilt only when the language differs from the last load, so every lookup
		// after the first is cheap. Clearing the cache here keeps the previous language's results
		// from being served.
		if (_loadedFor == Language)
			return;
		_loadedFor = Language;
		Exact.Clear();
		Patterns.Clear();
		Cache.Clear();
		// Russian takes the default arm. T only loads while translating, so English never reaches
		// this switch.
		var data = Language switch
		{
			Spanish => EsData,
			French => FrData,
			Turkish => TrData,
			Polish => PlData,
			Portuguese => PtData,
			SimplifiedChinese => ZhData,
			_ => RuData
		};
		foreach (var raw in data.Split('\n'))
		{
			var line = raw.TrimEnd('\r');
			if (line.Length == 0 || line[0] == '#')
				continue;
			var sep = line.IndexOf(" ||| ", StringComparison.Ordinal);
			if (sep < 0)
				continue;
			// Skip the five characters of " ||| ". A later line with the same English text
			// replaces an earlier one.
			Add(line[..sep], line[(sep + 5)..]);
		}
	}

	private static void Add(string english, string translation)
	{
		if (!Placeholder.IsMatch(english))
		{
			Exact[english] = translation;
			return;
		}
		var sb = new StringBuilder("^");
		var pos = 0;
		foreach (Match m in Placeholder.Matches(english))
		{
			sb.Append(Regex.Escape(english[pos..m.Index]));
			// {n3} becomes (?<g3>\d+) and {3} becomes the lazy (?<g3>.+?). The pattern is anchored
			// at both ends, so the whole string must match.
			sb.Append(m.Groups[1].Length > 0 ? $@"(?<g{m.Groups[2].Value}>\d+)" : $@"(?<g{m.Groups[2].Value}>.+?)");
			pos = m.Index + m.Length;
		}
		sb.Append(Regex.Escape(english[pos..])).Append('$');
		// Singleline lets a {k} capture span newlines. Patterns are tried in table order, and the
		// first match wins.
		Patterns.Add((new Regex(sb.ToString(), RegexOptions.Singleline | RegexOptions.CultureInvariant), translation));
	}

	public static string T(string text)
	{
		if (!Translating || string.IsNullOrEmpty(text))
			return text;
		Load();
		// Clearing everything past 4000 entries bounds memory when text keeps changing, such as
		// counters or progress lines.
		if (Cache.Count > 4000)
			Cache.Clear();
		return Cache.GetOrAdd(text, Translate);
	}

	private static string Translate(string s)
	{
		if (Exact.TryGetValue(s, out var exact))
			return MatchCase(s, exact);
		// Table lines are trimmed, so "  Demo   " must still find "Demo"; the original padding is
		// put back around the translation and a spacing-only "  " just passes through untouched.
		var trimmed = s.Trim();
		if (trimmed.Length > 0 && trimmed.Length != s.Length)
		{
			// The trimmed string is strictly shorter, so this recursion ends.
			var inner = Translate(trimmed);
			if (inner != trimmed)
			{
				var lead = s.Length - s.TrimStart().Length;
				return s[..lead] + inner + s[(lead + trimmed.Length)..];
			}
		}
		foreach (var (pattern, translation) in Patterns)
		{
			var m = pattern.Match(s);
			if (!m.Success)
				continue;
			// Captured text is translated too. A {k} in the translation with no matching group
			// stays as literal text.
			return Placeholder.Replace(translation, mt =>
			{
				var g = m.Groups["g" + mt.Groups[2].Value];
				return g.Success ? Translate(g.Value) : mt.Value;
			});
		}
		// Multi-line strings translate line by line.
		if (s.Contains('\n'))
		{
			var lines = s.Split('\n');
			var changed = false;
			for (var i = 0; i < lines.Length; i++)
			{
				var line = lines[i];
				// A trailing \r is kept per line so CRLF text keeps its line endings.
				var cr = line.EndsWith('\r');
				var content = cr ? line[..^1] : line;
				if (content.Length == 0)
					continue;
				var tr = Translate(content);
				if (tr == content)
					continue;
				lines[i] = cr ? tr + "\r" : tr;
				changed = true;
			}
			if (changed)
				return string.Join("\n", lines);
		}
		return s;
	}

	/// <summary>An all-caps source gets an all-caps translation.</summary>
	private static string MatchCase(string source, string translation)
	{
		var anyCased = false;
		foreach (var ch in source)
		{
			if (char.IsLower(ch))
				return translation; // mixed case: the translation's own capitalisation is right
			if (char.IsUpper(ch))
				anyCased = true;
		}
		// Text with no cased letters, such as digits or CJK, keeps the translation as written.
		// Example: "SAVE" gets its translation in upper case.
		return anyCased ? translation.ToUpperInvariant() : translation;
	}

	// --- applying it to the live UI ----------------------------------------------------

	// Control text is checked again on a timer, so text that is set or changed later follows
	// the selected language too. What was last applied to a control is remembered, so a change
	// made from outside can be told apart from our own and becomes the new original.
	private sealed class Slot
	{
		/// <summary>The untranslated wording of the control.</summary>
		public string? Original;
		/// <summary>The last wording applied to the control.</summary>
		public string? Shown;
	}
	private sealed class Entry
	{
		/// <summary>
		/// Handle passes these indexes to Next. Keep both in step.
		/// </summary>
		public readonly Slot[] Slots = [new(), new(), new(), new(), new()]; // text, content, ToolTip, header, Window.Title
	}
	/// <summary>
	/// Entries are keyed weakly, so they go away with their control and nothing has to be unhooked.
	/// </summary>
	private static readonly ConditionalWeakTable<object, Entry> Entries = new();

	public static void SetLanguage(string language)
	{
		// Unknown codes fall back to English. Both Chinese codes share one table.
		Language = language switch
		{
			Russian => Russian,
			Spanish => Spanish,
			French => French,
			Turkish => Turkish,
			Polish => Polish,
			Portuguese => Portuguese,
			SimplifiedChinese or SimplifiedChineseRegion => SimplifiedChinese,
			_ => English
		};
		Cache.Clear();
		ApplyAll();
		if (Translating)
		{
			// Background priority lets input and rendering go first. Application.Current must
			// exist on the first non-English call.
			_timer ??= new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Background, Application.Current.Dispatcher)
			{
				Interval = TimeSpan.FromMilliseconds(300)
			};
			// Removing first keeps exactly one handler across repeated calls.
			_timer.Tick -= OnTick;
			_timer.Tick += OnTick;
			_timer.Start();
		}
		else
			_timer?.Stop();
	}

	private static void OnTick(object? sender, EventArgs e) => ApplyAll();

	public static void ApplyAll()
	{
		if (Application.Current == null)
			return;
		foreach (Window w in Application.Current.Windows)
			Apply(w);
	}

	public static void Apply(DependencyObject root)
	{
		try
		{
			// The seen set stops nodes reached through both the logical and the visual tree from
			// being handled twice.
			Walk(root, []);
		}
		catch
		{
			// keep whatever is currently shown
		}
	}

	private static void Walk(DependencyObject d, HashSet<DependencyObject> seen)
	{
		if (!seen.Add(d))
			return;
		Handle(d);
		foreach (var child in LogicalTreeHelper.GetChildren(d))
			if (child is DependencyObject dep)
				Walk(dep, seen);
		// VisualTreeHelper accepts only Visual or Visual3D. Runs and other content elements are
		// reached through the logical tree alone.
		if (d is Visual or Visual3D)
			for (int i = 0, n = VisualTreeHelper.GetChildrenCount(d); i < n; i++)
				Walk(VisualTreeHelper.GetChild(d, i), seen);
	}

	private static void Handle(DependencyObject d)
	{
		switch (d)
		{
			// Only TextBlocks with a local Text value are touched. SetCurrentValue changes the
			// shown value without removing a binding.
			case TextBlock b when b.ReadLocalValue(TextBlock.TextProperty) != DependencyProperty.UnsetValue:
				if (Next(b, 0, b.Text) is { } bt)
					b.SetCurrentValue(TextBlock.TextProperty, bt);
				break;
			case Run r:
				if (Next(r, 0, r.Text) is { } rt)
					r.SetCurrentValue(Run.TextProperty, rt);
				break;
			// Items are reached through Items even before their containers exist. Slot 1 on the
			// item matches what the ContentControl case would use.
			case ComboBox combo:
				var changed = false;
				foreach (var o in combo.Items)
					if (o is ComboBoxItem item && item.Content is string its && Next(item, 1, its) is { } it)
					{
						item.SetCurrentValue(ContentControl.ContentProperty, it);
						changed = true;
					}
				if (changed)
					RefreshSelectionBox(combo);
				break;
			case ContentControl c:
				if (c.Content is string cc && Next(c, 1, cc) is { } ct)
					c.SetCurrentValue(ContentControl.ContentProperty, ct);
				break;
		}
		// These are separate checks because one element can carry text, a header, a title and a
		// tooltip at once.
		if (d is HeaderedContentControl h && h.Header is string hs && Next(h, 3, hs) is { } ht)
			h.SetCurrentValue(HeaderedContentControl.HeaderProperty, ht);
		if (d is Window w && !string.IsNullOrEmpty(w.Title) && Next(w, 4, w.Title) is { } wt)
			w.SetCurrentValue(Window.TitleProperty, wt);
		if (d is FrameworkElement fe && fe.ToolTip is string tt && Next(fe, 2, tt) is { } tr)
			fe.SetCurrentValue(FrameworkElement.ToolTipProperty, tr);
	}

	/// <summary>ComboBox reads its item templates only when items are added or on Refresh;
	/// replacing a string item in place does neither, so the closed box would keep showing
	/// the old wording until something else rebuilds it.</summary>
	private static void RefreshSelectionBox(ComboBox combo)
	{
		try
		{
			if (_updateSelectionBoxItem != null)
				_updateSelectionBoxItem.Invoke(combo, null);
			else
				combo.Items.Refresh();
		}
		catch
		{
			// best effort - the next real interaction repaints it anyway
		}
	}

	/// <summary>
	/// Looked up by name on a non-public member. When it is absent, null selects Items.Refresh
	/// instead.
	/// </summary>
	private static readonly System.Reflection.MethodInfo? _updateSelectionBoxItem =
		typeof(ComboBox).GetMethod("UpdateSelectionBoxItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

	/// <summary>
	/// Turns text that is an exact table translation in any language back into its English
	/// wording, keeping the surrounding whitespace. Text the tables do not know passes through
	/// untouched.
	/// </summary>
	private static string ToEnglish(string text)
	{
		// Built once from all tables. TryAdd keeps the first English for a repeated translation,
		// and placeholder lines are left out.
		if (_toEnglish == null)
		{
			var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (var data in new[] { RuData, EsData, FrData, TrData, PlData, PtData, ZhData })
				foreach (var raw in data.Split('\n'))
				{
					var line = raw.TrimEnd('\r');
					if (line.Length == 0 || line[0] == '#')
						continue;
					var sep = line.IndexOf(" ||| ", StringComparison.Ordinal);
					if (sep < 0)
						continue;
					var english = line[..sep].Trim();
					var translated = line[(sep + 5)..].Trim();
					if (english.Length > 0 && translated.Length > 0 && !Placeholder.IsMatch(english))
						map.TryAdd(translated, english);
				}
			_toEnglish = map;
		}
		var trimmed = text.Trim();
		if (trimmed.Length == 0 || !_toEnglish.TryGetValue(trimmed, out var english2))
			return text;
		var lead = text.Length - text.TrimStart().Length;
		var trail = text.Length - text.TrimEnd().Length;
		return text[..lead] + english2 + text[(text.Length - trail)..];
	}

	private static Dictionary<string, string>? _toEnglish;

	/// <summary>The text a control should show now, or null when it stays as it is. In English
	/// the stored original is put back, or a known translation is turned back into English;
	/// otherwise the original is translated.</summary>
	private static string? Next(object owner, int slot, string current)
	{
		if (string.IsNullOrEmpty(current))
			return null;
		if (!Translating)
		{
			Entry? t;
			// A stored original always wins over reverse lookup.
			if (Entries.TryGetValue(owner, out t) && t.Slots[slot].Original is { } o)
				return o == current ? null : o;
			var en = ToEnglish(current);
			return en == current ? null : en;
		}
		if (!Entries.TryGetValue(owner, out var entry))
		{
			// An entry is created only for text that actually translates, so untranslatable
			// controls are never tracked.
			if (T(current) == current)
				return null; // no entry - nothing translatable here, so no watch is needed either
			entry = Entries.GetOrCreateValue(owner);
		}
		var slot_ = entry.Slots[slot];
		// A value changed from outside becomes the new original.
		if (slot_.Shown == null || current != slot_.Shown)
			slot_.Original = current;
		var wanted = Translating ? T(slot_.Original!) : slot_.Original!;
		slot_.Shown = wanted;
		return wanted == current ? null : wanted;
	}
}
