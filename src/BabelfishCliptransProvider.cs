/*
 * Sets up one provider variant and adapts a shared translation flow to one form-based service.
 * Initialize validates the configuration, fills in a default name and description, hands off to
 * the base Initialize, and rejects leftover attributes. Only after all that does it fill the
 * inherited _languageOptions with source_target keys and localized labels. The two overrides turn
 * a language key and text into form fields and pull the translated text back out of the returned
 * HTML.
 */
using System;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Text.RegularExpressions;

namespace Melvefen.Cliptrans
{
    public class BabelfishCliptransProvider : CliptransProvider
    {
        public override void Initialize(string name,
            NameValueCollection config)
        {
            // A null or empty config is rejected before anything else, so a provider declared with
            // no attributes at all never initializes.
            if ((config == null) || (config.Count == 0))
                throw new ArgumentNullException
                    ("You must supply a valid configuration dictionary.");

            // Assign the provider a default name if it doesn't have one
            if (String.IsNullOrEmpty(name)) name = "BabelfishCliptransProvider";

            // Add a default "description" attribute to config if the
            // attribute doesn’t exist or is empty
            if (String.IsNullOrEmpty(config["description"]))
            {
                // Remove comes first because NameValueCollection.Add appends to an existing key,
                // so an empty description followed by Add alone would read back as a comma-joined
                // value starting with an empty entry.
                config.Remove("description");
                config.Add("description", "Babelfish Cliptrans Provider");
            }

            // Call the base class's Initialize method
            base.Initialize(name, config);

            // Throw an exception if unrecognized attributes remain
            if (config.Count > 0)
            {
                // The check runs after base.Initialize on purpose: description is always present
                // before that call, so checking earlier would always throw. Only the first
                // leftover key is reported, so a stray "timeout" attribute yields a message naming
                // 'timeout'.
                string attr = config.GetKey(0);
                if (!String.IsNullOrEmpty(attr))
                    throw new ProviderException("The following unrecognized attribute was found in " +
                                                      this.Name + "'s configuration: '" + attr + "'");
                else
                    throw new ProviderException
                        ("An unrecognized attribute was found in the provider's configuration.");
            }

            /* Set up language options */
            this._languageOptions.Add("zh_en", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            // Like the zh_en entry above, each entry maps a source_target key to a label built
            // from three resource strings joined by single spaces, so en_zh becomes LANG_EN, TO,
            // LANG_ZH. Pairs run to or from en, apart from de_fr and fr_de.
            this._languageOptions.Add("en_zh", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            this._languageOptions.Add("en_de", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            this._languageOptions.Add("en_fr", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            this._languageOptions.Add("en_it", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            this._languageOptions.Add("en_ja", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            this._languageOptions.Add("en_ko", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            this._languageOptions.Add("en_pt", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            this._languageOptions.Add("en_es", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            this._languageOptions.Add("de_en", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            this._languageOptions.Add("de_fr", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));

            this._languageOptions.Add("fr_en", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            this._languageOptions.Add("fr_de", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));

            this._languageOptions.Add("it_en", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

            this._languageOptions.Add("ja_en", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

            this._languageOptions.Add("ko_en", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
                        
            this._languageOptions.Add("pt_en", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

            this._languageOptions.Add("ru_en", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

            this._languageOptions.Add("es_en", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));

        }

        /// <summary>
        /// Three fields carry fixed values, lp carries the language key exactly as given, and
        /// trtext carries the raw text. Nothing is checked against _languageOptions or URL-encoded
        /// here.
        /// </summary>
        protected override NameValueCollection CreatePostParamCollection(string languageOption, string textToTranslate)
        {
            NameValueCollection paramCollection = new NameValueCollection();
            paramCollection.Add("doit", "done");
            paramCollection.Add("tt", "urltext");
            paramCollection.Add("intl", "1");
            paramCollection.Add("lp", languageOption);
            paramCollection.Add("trtext", textToTranslate);
            return paramCollection;
        }

        protected override string ExtractTranslatedText(string html)
        {
            string translatedText = string.Empty;

            // The capture stops at the first '<' and must be followed directly by </div></td>, so
            // "<div style=padding:10px;>Guten Tag</div></td>" yields "Guten Tag". A translation
            // containing markup does not match, and the method then returns an empty string.
            // IgnoreCase relaxes letter case only; the unquoted style text must match exactly, and
            // entities such as &amp; come back undecoded.
            Regex regDiv = new Regex(@"<div style=padding:10px;>(?<1>[^<]*)</div></td>",
                    RegexOptions.Compiled | RegexOptions.IgnoreCase);
            Match match = regDiv.Match(html);
            if (match.Success)
            {
                translatedText = match.Groups[1].Value;
            }

            return translatedText;
        }
    }
}
