namespace AmericasLauncher.Services;

/// <summary>
/// The language codes that LanguageBox's items carry as Tag, and one table per language:
/// 'English ||| translation' rows, '#' comments, {0} (any text) and {n0} (digits) placeholders.
/// </summary>
public static partial class Localizer
{
	public const string English = "en";
	public const string Russian = "ru";
	public const string Spanish = "es";
	public const string Thai = "th";
	public const string Italian = "it";
	public const string French = "fr";
	public const string Turkish = "tr";
	public const string Polish = "pl";
	public const string Portuguese = "pt";
	public const string Persian = "fa";
	public const string SimplifiedChinese = "zh";
	public const string SimplifiedChineseRegion = "zh-CN";

	internal const string RuData = "";
	internal const string EsData = "";
	internal const string ThData = "";
	internal const string ItData = "";
	internal const string FrData = "";
	internal const string TrData = "";
	internal const string PlData = "";
	internal const string PtData = "";
	internal const string FaData = "";
	internal const string ZhData = "";
}
