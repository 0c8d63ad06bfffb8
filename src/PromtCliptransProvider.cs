using System;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Melvefen.Cliptrans
{
	/// <summary>
	/// Class to handle translation of text using Promt Web Service
	/// </summary>
	public class PromtCliptransProvider : CliptransProvider
	{
		/// <summary>
		/// Initializes the provider.
		/// </summary>
		/// <param name="name">The friendly name of the provider.</param>
		/// <param name="config">A collection of the name/value pairs representing the provider-specific attributes specified in the configuration for this provider.</param>
		/// <exception cref="System.ArgumentNullException">The <paramref name="config"/> is null or empty.</exception>
		/// <exception cref="System.ArgumentException">The name of the provider has a length of zero.</exception>
		/// <exception cref="System.Configuration.Provider.ProviderException">
		/// An attempt is made to call <see cref="Initialize"/> on a provider after the provider has already been initialized.
		/// -or- 
		/// An unrecognized attribute was found in the <paramref name="config"/>.
		///  </exception>
		/// <exception cref="System.InvalidOperationException">An attempt was made to initialize the provider after a call to <see cref="Translate"/> or <see cref="TranslateAsync"/> was made.</exception>
		public override void Initialize(string name, NameValueCollection config)
		{
			// Verify that config isn't null or empty
			if (config == null || config.Count == 0)
				throw new ArgumentNullException("You must supply a valid configuration dictionary.");

			// Assign a default name if none is specified
			if (String.IsNullOrEmpty(name))
				name = "PromtCliptransProvider";

			// Add a default family description if none is specified
			if (string.IsNullOrEmpty(config["description"]))
			{
				// Remove before Add because NameValueCollection.Add appends to an existing key, so
				// an empty description would otherwise read back as ",Promt Cliptrans Provider".
				config.Remove("description");
				config.Add("description", "Promt Cliptrans Provider");
			}

			// Initialize the abstract base class.
			base.Initialize(name, config);

			// General validation. If there are any unrecognized config values,
			// throw a ProviderException.
			if (config.Count > 0)
			{
                // ProviderBase.Initialize takes "description" out of config, so any key still
                // present is unrecognized. Only the first one is reported, and its key can be
                // null, hence the generic message.
                string attribUnrecognized = config.GetKey(0);
				if (!String.IsNullOrEmpty(attribUnrecognized))
					throw new System.Configuration.Provider.ProviderException("The following unrecognized attribute was found in " + Name + "'s configuration: '" + attribUnrecognized + "'");
				else
					throw new System.Configuration.Provider.ProviderException("An unrecognized attribute was found in the provider's configuration.");
			}

			// build options list
			_languageOptions.Add("ef", Resource.GetString("LANG_EN") + " "+Resource.GetString("TO")+" " + Resource.GetString("LANG_FR"));
			// Options are added only after base.Initialize and validation succeed, so a failed
			// call adds none, and a second call throws in base.Initialize before adding them
			// again. Each key is a two-letter code sent unchanged as the "direction" form field,
			// so the keys must match the directions the service accepts. The display text is built
			// from localized resources when the provider is initialized; a missing resource string
			// concatenates as empty.
			_languageOptions.Add("eg", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
			_languageOptions.Add("ep", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
			_languageOptions.Add("er", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
			_languageOptions.Add("es", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
			_languageOptions.Add("fe", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("fg", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
			_languageOptions.Add("fr", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
			_languageOptions.Add("fs", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
			_languageOptions.Add("ge", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("gf", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
			_languageOptions.Add("gr", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
			_languageOptions.Add("gs", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
			_languageOptions.Add("ie", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("ir", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
			_languageOptions.Add("pe", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("re", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("rf", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
			_languageOptions.Add("rg", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
			_languageOptions.Add("rs", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
			_languageOptions.Add("se", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("sf", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
			_languageOptions.Add("sg", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
			_languageOptions.Add("sr", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
		}

		/// <summary>
		/// Creates the HTTP post params based on the language option and form requirements of the URL.
		/// </summary>
		/// <param name="languageOption">The language option.</param>
		/// <param name="textToTranslate">The text to be translated.</param>
		/// <returns>The HTTP post params required to perform the translation.</returns>
		protected override NameValueCollection CreatePostParamCollection(string languageOption, string textToTranslate)
		{
			// A fresh collection is built on every call, so requests share no state.
			NameValueCollection postParams = new NameValueCollection();

			// Add any manditory URL params or values GET or POST for WS usage
			postParams.Add("lang", "en");
			postParams.Add("status", "translate");
			postParams.Add("SResalt", "");
			// The option key is passed through as is, e.g. "ef" for the English to French entry;
			// the other fields are fixed values the service form expects.
			postParams.Add("direction", languageOption);
			postParams.Add("template", "General");
			postParams.Add("source", textToTranslate);
			return postParams;
		}

		/// <summary>
		/// Extracts the translated text from the returned html.
		/// </summary>
		/// <param name="html">The html result from the URL.</param>
		/// <returns>The translated text.</returns>
		protected override string ExtractTranslatedText(string html)
		{
			string translatedText = string.Empty;
			// Parse return HTML to get translated text
			Regex re = new Regex("<span id=\"r_text\" name=\"r_text\">(?<val>[^<]*)</span>",RegexOptions.Compiled  | RegexOptions.IgnoreCase);
			// The pattern needs the id and name attributes in exactly this order and spacing, and
			// the capture stops at the first '<', so markup inside the span means no match and an
			// empty result.
			Match m = re.Match(html);
			if (m.Success)
			{
				// Expands the named group "val", the same text as Groups["val"].Value.
				translatedText = m.Result("${val}");
			}
			return translatedText;
		}
	}
}
