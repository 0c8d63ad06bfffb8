using System;
using System.Collections.Specialized;
using System.Web;
using System.Text.RegularExpressions;

namespace Melvefen.Cliptrans
{
	/// <summary>
	/// Class to handle translation of text using InterTran Web Service
	/// </summary>
	public partial class InterTranCliptransProvider : CliptransProvider
	{

		/// <summary>
		/// Creates a <see cref="NameValueCollection" /> of HTTP POST paramaters and values based on which language option is specified (in <paramref name="languageOption" />) and the text to be translated specified by <paramref name="textToTranslate" />.
		/// </summary>
		/// <param name="languageOption">The <see cref="CliptransProvider.LanguageOption" /> specifying what languages to translate to and from.</param>
		/// <param name="textToTranslate">The text to be translated.</param>
		/// <returns>A <see cref="NameValueCollection" /> of HTTP POST paramaters and associated values required to perform the translation.</returns>
		protected override NameValueCollection CreatePostParamCollection(string languageOption, string textToTranslate)
		{
			string from = "";
			string to = "";
			// Expects "from#to", e.g. "en#fr" gives from "en" and to "fr". Without a '#' the read
			// of langs[1] throws IndexOutOfRangeException, and anything after a second '#' is
			// ignored.
			string[] langs = languageOption.Split(new char[] { '#' });
			from = langs[0];
			to = langs[1];
			NameValueCollection postParams = new NameValueCollection();
			// Add any manditory URL params or values GET or POST for WS usage
			postParams.Add("keyb", "non");
			postParams.Add("from", from);
			postParams.Add("to", to);
			postParams.Add("text", textToTranslate);
			return postParams;
		}

		/// <summary>
		/// Extracts translated text from the html returned by the web service.
		/// </summary>
		/// <param name="html">The html returned by the web service.</param>
		/// <returns>The translated text.</returns>
		protected override string ExtractTranslatedText(string html)
		{
			string translatedText = string.Empty;
			// The capture stops at the first '<' or '>', so a translation containing either
			// character fails to match and an empty string is returned, as when no "translation"
			// textarea exists.
			Regex re = new Regex("<textarea[^>]*name=\"translation\"\\s*[^>]*>(?<1>[^<>]*)</textarea>",RegexOptions.Compiled  | RegexOptions.IgnoreCase);
			Match m = re.Match(html);
			if (m.Success)
			{
				// Group 1 is the group explicitly named 1 in the pattern.
				translatedText = m.Groups[1].Value;
			}
			return translatedText;
		}
	}
}
