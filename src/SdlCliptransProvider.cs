/*
 * Sets up a translation provider whose language pairs are named in words, such as English/Italian,
 * and sends them with the text as form fields. Initialize checks the configuration, hands the name
 * and description to the base class and rejects any leftover attribute. It then registers the
 * pairs in the inherited _languageOptions. CreatePostParamCollection builds the request fields.
 * ExtractTranslatedText treats the whole response as the translation.
 */
using System;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Melvefen.Cliptrans {
	/// <summary>
	/// SdlCliptransProvider implements a translation provider.
	/// </summary>
	public class SdlCliptransProvider : CliptransProvider {

		/// <summary>
		/// Provider implementation.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="config"></param>
		public override void Initialize(string name, NameValueCollection config) {
			// An empty collection fails before the description default is added, so at least one
			// attribute must be configured.
			if (config == null || config.Count == 0) {
				throw new ArgumentNullException(
					"You must supply a valid configuration dictionary.");
			}

			// ProviderBase.Initialize rejects an empty name, so the class name is used as a
			// fallback.
			if (string.IsNullOrEmpty(name)) {
				name = "SdlCliptransProvider";
			}

			// Remove then Add swaps an empty description for the default instead of storing a
			// second value under the key.
			if (String.IsNullOrEmpty(config["description"])) {
				config.Remove("description");
				config.Add("description", "SDL Cliptrans Provider");
			}

			// The base call removes the description entry, which leaves only entries this provider
			// does not use.
			base.Initialize(name, config);

			// The first leftover key is named in the error; an empty or null key gets the generic
			// message.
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
			_languageOptions.Add("Dutch/English", Resource.GetString("LANG_NL") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			// Keys are Source/Target pairs in English words, sent unchanged as the language field;
			// each label joins the source resource string, TO and the target resource string with
			// spaces.
			_languageOptions.Add("French/English", Resource.GetString("LANG_FR") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("German/English", Resource.GetString("LANG_DE") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("English/Dutch", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));

			_languageOptions.Add("English/French", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));

			_languageOptions.Add("English/German", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));

			_languageOptions.Add("English/Italian", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));

			_languageOptions.Add("English/Portuguese", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));

			_languageOptions.Add("English/Spanish", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

			_languageOptions.Add("English/Norwegian", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_NO"));

			_languageOptions.Add("English/Russian", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));

			// Chinese appears only as a target, in a simplified and a traditional form with the
			// distinct labels LANG_ZH and LANG_ZT. Norwegian also has no pair back to English.
			_languageOptions.Add("English/SimplifiedChinese", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));

			_languageOptions.Add("English/TraditionalChinese", Resource.GetString("LANG_EN") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));

			_languageOptions.Add("Italian/English", Resource.GetString("LANG_IT") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("Portuguese/English", Resource.GetString("LANG_PT") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("Spanish/English", Resource.GetString("LANG_ES") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

			_languageOptions.Add("Russian/English", Resource.GetString("LANG_RU") + " " +
				Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
		}

		/// <summary>
		/// Builds the POST parameters:
		/// 
		/// sequence=core
		/// mode=text
		/// charset=UTF-8
		/// language=... (the language pair, e.g. English/Italian)
		/// srctext=...  (the text to be translated)
		/// </summary>
		/// <param name="languageOption"></param>
		/// <param name="textToTranslate"></param>
		/// <returns></returns>
		protected override NameValueCollection CreatePostParamCollection(
			string languageOption, string textToTranslate) {
			// generate query for SDL
			NameValueCollection postParamCollection = new NameValueCollection();

			// sequence, mode and charset are constant; only language and srctext vary with the
			// call.
			postParamCollection.Add("sequence", "core");
			postParamCollection.Add("mode", "text");
			postParamCollection.Add("charset", "UTF-8");
			postParamCollection.Add("language", languageOption);

			// Text to translate.
			postParamCollection.Add("srctext", textToTranslate);
			return postParamCollection;
		}

		/// <summary>
		/// Returns the response text unchanged.
		/// </summary>
		/// <param name="html"></param>
		/// <returns></returns>
		protected override string ExtractTranslatedText(string html) {
			// No parsing is done, so any markup or whitespace in the response body reaches the
			// caller as the translated text.
			return html;
		}
	}
}
