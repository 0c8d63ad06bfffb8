/*
 * Sets up a translation provider that sends text to a web translation service and reads the result
 * out of an HTML page. Initialize checks the provider configuration and lets the base class take
 * the name and description. It then rejects any attribute left over and fills the inherited
 * _languageOptions with the supported language pairs. CreatePostParamCollection builds the form
 * fields that carry the chosen pair and the text. ExtractTranslatedText pulls the translation out
 * of the returned page.
 */
using System;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.RegularExpressions;

namespace Melvefen.Cliptrans {
	/// <summary>
	/// GoogleCliptransProvider implements a translation provider using the Google translation service.
	/// </summary>
	public class GoogleCliptransProvider : CliptransProvider {
		/// <summary>
		/// Provider implementation.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="config"></param>
		public override void Initialize(string name, NameValueCollection config) {
			// An empty collection is rejected here, before the description default below is added,
			// so the provider element must carry at least one attribute of its own for
			// initialization to go on.
			if (config == null || config.Count == 0) {
				throw new ArgumentNullException(
					"You must supply a valid configuration dictionary.");
			}

			// A missing name falls back to the class name because ProviderBase.Initialize rejects
			// a null or empty name.
			if (string.IsNullOrEmpty(name)) {
				name = "GoogleCliptransProvider";
			}

			// Remove then Add replaces an empty description entry; Add alone would keep the empty
			// value under the same key, since NameValueCollection collects several values per key.
			if (String.IsNullOrEmpty(config["description"])) {
				config.Remove("description");
				config.Add("description", "GoogleCliptransProvider");
			}

			// ProviderBase.Initialize stores the name and description and removes the description
			// entry from config, so any entry still present afterwards is one this provider does
			// not recognize.
			base.Initialize(name, config);

			// Only the first leftover key is reported; a null or empty key gets the generic
			// message instead.
			if (config.Count > 0) {
				string key = config.GetKey(0);
				if (!String.IsNullOrEmpty(key)) {
					throw new ProviderException(
						"The following unrecognized attribute was found in " +
						this.Name + "'s configuration: '" + key + "'");
				}
				else {
					throw new ProviderException(
						"An unrecognized attribute was found in the provider's configuration.");
				}
			}

			// prepare list of languages
			_languageOptions.Add("en|de",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));

			// Keys take the source|target form that the langpair field uses, e.g. en|es; each
			// value is a display label, here the LANG_EN, TO and LANG_ES resource strings joined
			// by single spaces.
			_languageOptions.Add("en|es",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

			_languageOptions.Add("en|fr",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));

			_languageOptions.Add("en|it",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));

			_languageOptions.Add("en|pt",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));

			_languageOptions.Add("en|ar",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));

			_languageOptions.Add("en|ja",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));

			_languageOptions.Add("en|ko",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));

			_languageOptions.Add("en|zh-CN",
				Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));

			// The reverse directions start here; de|fr and fr|de are the only pairs that leave
			// English out.
			_languageOptions.Add("de|en",
				Resource.GetString("LANG_DE") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("de|fr",
				Resource.GetString("LANG_DE") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));

			_languageOptions.Add("es|en",
				Resource.GetString("LANG_ES") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("fr|en",
				Resource.GetString("LANG_FR") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("fr|de",
				Resource.GetString("LANG_FR") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));

			_languageOptions.Add("it|en",
				Resource.GetString("LANG_IT") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("pt|en",
				Resource.GetString("LANG_PT") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("ar|en",
				Resource.GetString("LANG_AR") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("ja|en",
				Resource.GetString("LANG_JA") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("ko|en",
				Resource.GetString("LANG_KO") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("zh-CN|en",
				Resource.GetString("LANG_ZH") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
		}

		/// <summary>
		/// Builds the POST parameters:
		/// 
		/// hl=en
		/// ie=UTF8
		/// langpair=... (the language pair, e.g. en|it)
		/// text=...     (the text to be translated)
		/// </summary>
		/// <param name="languageOption"></param>
		/// <param name="textToTranslate"></param>
		/// <returns></returns>
		protected override NameValueCollection CreatePostParamCollection(
			string languageOption, string textToTranslate) {
			// generate query for google
			NameValueCollection postParamCollection = new NameValueCollection();

			// hl and ie are fixed, so only langpair and text change between requests;
			// languageOption is passed through as given, without being checked against the
			// configured pairs.
			postParamCollection.Add("hl", "en");
			postParamCollection.Add("ie", "UTF8");
			postParamCollection.Add("langpair", languageOption);

			// Text to translate.
			postParamCollection.Add("text", textToTranslate);
			return postParamCollection;
		}
		/// <summary>
		/// Extracts the translated text from the textarea named q in the result page.
		/// </summary>
		/// <param name="html"></param>
		/// <returns></returns>
		protected override string ExtractTranslatedText(string html) {
			// <textarea name=q dir=ltr>Custom&#39;s duty due: RR 92,867.80</textarea>
			string translatedText = string.Empty;
			// The pattern needs name=q without quotes and allows any other attributes after it. It
			// captures the textarea body only when that body holds no < or >. HTML entities such
			// as &#39; stay encoded in the result.
			Regex regex = new Regex(
				@"<textarea\s*name=q\s*[^>]*>(?<1>[^<>]*)</textarea>",
				RegexOptions.Compiled | RegexOptions.IgnoreCase);
			Match m = regex.Match(html);
			// When the page has no matching textarea, the method returns an empty string rather
			// than null.
			if (m.Success) {
				translatedText = m.Groups[1].Value;
			}
			return translatedText;
		}
	}

}
