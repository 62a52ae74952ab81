using System;
using System.Text.RegularExpressions;

namespace Got.Mosaic
{
	/// <summary>
	/// Picks the version of a cell text in the mosaic's language.
	/// </summary>
	public static class Localization
	{
		/// <summary>
		/// A line that begins with a two-letter language code and "=" starts the version in that
		/// language, for example "de=Zweimal angreifen.".
		/// </summary>
		private static readonly Regex LanguageLineRegex = new Regex(@"^([A-Za-z]{2})=", RegexOptions.Multiline);

		/// <summary>
		/// Returns the version of the text for the language, or the default text (what comes before
		/// the first language line) when there is none or the language is null or empty. A text
		/// without language lines is given unchanged.
		/// </summary>
		public static string GetLocalizedText(string textArg, string languageArg)
		{
			if (string.IsNullOrEmpty(textArg)) { return textArg; }
			MatchCollection matches = LanguageLineRegex.Matches(textArg);
			if (matches.Count == 0) { return textArg; }
			for (int index = 0; index < matches.Count; ++index)
			{
				if (string.Compare(matches[index].Groups[1].Value, languageArg, StringComparison.OrdinalIgnoreCase) != 0) { continue; }
				// The version runs to the next language line or to the end of the text.
				int start = matches[index].Index + matches[index].Length;
				int end = (index + 1 < matches.Count) ? matches[index + 1].Index : textArg.Length;
				return textArg.Substring(start, end - start).Trim();
			}
			return textArg.Substring(0, matches[0].Index).Trim();
		}
	}
}
