/*
 * Builds a fixed list of language-pair choices for a translation provider and turns one chosen
 * pair plus input text into form fields for a request. It then pulls the translated text out of
 * the HTML that comes back. Initialize must run first: it checks and defaults the configuration,
 * passes it to the base class, rejects leftover attributes and fills the inherited
 * _languageOptions with 210 "source#target" keys. CreatePostParamCollection later splits one of
 * those keys back into its two codes for the posted fields. ExtractTranslatedText reads the answer
 * from one textarea in the response.
 */
#region Using Statements
using System;
using System.Text;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Web;
using System.Web.Caching;
using System.Text.RegularExpressions;
#endregion

namespace Melvefen.Cliptrans
{
    /// <summary>
    /// Adds no fields of its own. The only state it writes is the inherited _languageOptions,
    /// filled in Initialize. The two overrides below read only their arguments and build fresh
    /// results, so no state carries over from one call to the next.
    /// </summary>
    public class TranslatedNetCliptransProvider : CliptransProvider
    {
        #region Provider Methods

        /// <summary>
        /// The steps run in a fixed order: validate, default the name and description, call
        /// base.Initialize, check for leftovers, then load the language pairs. Defaulting must come
        /// before base.Initialize so the base receives the defaults. The leftover check must come
        /// after it, because only then can anything still in config be called unrecognized.
        /// Language pairs are loaded last, so a configuration error throws before any pair is
        /// added.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            // A count of 0 is refused just like null, so a config with no attributes at all fails
            // here instead of falling through to the defaults below. A collection with at least
            // one entry, for example only "description", passes.
            if (config == null || config.Count == 0)
            {
                throw new ArgumentNullException("You must supply a valid configuration dictionary.");
            }

            #region Default Name Handling

            //If the name is null or empty (not provided in the Provider Config), then give it a default value.
            if (String.IsNullOrEmpty(name))
            {
                // Only the local parameter changes here. The defaulted value is what reaches
                // base.Initialize below, and this.Name in the leftover-attribute message reads
                // whatever the base stored from it.
                name = "TranslatedNetCliptransProvider";
            }

            #endregion

            #region Default Description Handling

            //If the description value is null or empty (not provided in the Provider Config), then give it a default value.
            if (String.IsNullOrEmpty(config["description"]))
            {
                // Remove must come before Add. NameValueCollection.Add appends to an existing key
                // instead of replacing it. If config held description="", Add alone would leave
                // two values, and config["description"] would return a comma-joined string
                // starting with the empty value. Remove on a missing key does nothing, so the same
                // two lines also cover the case where the attribute is absent.
                config.Remove("description");
                // This default is used only when the attribute is missing or empty. A non-empty
                // configured description is left untouched and goes to the base as written.
                config.Add("description", "Translated.NET Cliptrans Provider");
            }

            #endregion


            //Initialize the abstract CliptransProvider
            base.Initialize(name, config);

            #region Ensure No Unrecognized Attributes

            //This provider only recognizes the default provider attributes(name and description): ensure no additional attributes have been supplied
            if (config.Count > 0)
            {
                // Index 0 is just the first remaining entry. When several attributes are left
                // over, only the first is named. For example, with "timeout" and "retries" both
                // remaining, only 'timeout' appears in the message, and fixing it brings up the
                // next one on the following start.
                string attribUnrecognized = config.GetKey(0);
                // GetKey returns null for an entry added under a null key, and a key can also be
                // empty. In either case there is no name to report, so the generic message is
                // thrown instead. Both branches throw, so reaching this point always ends
                // initialization.
                if (!String.IsNullOrEmpty(attribUnrecognized))
                    throw new ProviderException("The following unrecognized attribute was found in " +
                                                this.Name + "'s configuration: '" + attribUnrecognized + "'");
                else
                    throw new ProviderException("An unrecognized attribute was found in the provider's configuration.");
            }

            #endregion
			
			#region Set _languageOptions Collection

            // Each key is a source code and a target code joined by '#'. Its value is a display
            // label: the source name, the TO resource and the target name, separated by single
            // spaces. The codes are de, el, en, es, fr, id, it, ja, ko, nl, pt, ru, uk, zh and
            // zh_TW. Each code is paired with each of the other fourteen and never with itself,
            // giving 15 × 14 = 210 entries in blocks of fourteen grouped by source. The key format
            // must stay what CreatePostParamCollection splits.
            _languageOptions.Add("de#el", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("de#en", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("de#es", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("de#fr", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("de#id", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("de#it", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("de#ja", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("de#ko", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("de#nl", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("de#pt", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("de#ru", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("de#uk", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("de#zh", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            // The code zh_TW takes its label from resource LANG_ZT, so a label key need not mirror
            // its code. The underscore is not a separator, so splitting on '#' keeps "zh_TW"
            // whole.
            _languageOptions.Add("de#zh_TW", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            // A new block starts each time the source changes. Within a block, targets follow the
            // same order as the code list with the source left out. Adding a language therefore
            // means one new entry in every existing block plus a block of fourteen-plus-one of its
            // own.
            _languageOptions.Add("el#de", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("el#en", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("el#es", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("el#fr", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("el#id", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("el#it", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("el#ja", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("el#ko", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("el#nl", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("el#pt", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("el#ru", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("el#uk", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("el#zh", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("el#zh_TW", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            // The en block follows the same pattern; en is not treated specially and appears as a
            // target in every other block too.
            _languageOptions.Add("en#de", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("en#el", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("en#es", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("en#fr", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("en#id", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("en#it", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("en#ja", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("en#ko", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("en#nl", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("en#pt", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("en#ru", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("en#uk", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("en#zh", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("en#zh_TW", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("es#de", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("es#el", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("es#en", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("es#fr", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("es#id", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("es#it", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("es#ja", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("es#ko", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("es#nl", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("es#pt", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("es#ru", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("es#uk", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("es#zh", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("es#zh_TW", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("fr#de", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("fr#el", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("fr#en", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("fr#es", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("fr#id", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("fr#it", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("fr#ja", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("fr#ko", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("fr#nl", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("fr#pt", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("fr#ru", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("fr#uk", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("fr#zh", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("fr#zh_TW", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("id#de", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("id#el", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("id#en", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("id#es", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("id#fr", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("id#it", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("id#ja", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("id#ko", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("id#nl", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("id#pt", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("id#ru", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("id#uk", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("id#zh", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("id#zh_TW", Resource.GetString("LANG_ID") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("it#de", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("it#el", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("it#en", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("it#es", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("it#fr", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("it#id", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("it#ja", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("it#ko", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("it#nl", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("it#pt", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("it#ru", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("it#uk", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("it#zh", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("it#zh_TW", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("ja#de", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("ja#el", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("ja#en", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("ja#es", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("ja#fr", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("ja#id", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("ja#it", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("ja#ko", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("ja#nl", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("ja#pt", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("ja#ru", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("ja#uk", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("ja#zh", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("ja#zh_TW", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("ko#de", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("ko#el", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("ko#en", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("ko#es", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("ko#fr", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("ko#id", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("ko#it", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("ko#ja", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("ko#nl", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("ko#pt", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("ko#ru", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("ko#uk", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("ko#zh", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("ko#zh_TW", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("nl#de", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("nl#el", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("nl#en", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("nl#es", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("nl#fr", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("nl#id", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("nl#it", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("nl#ja", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("nl#ko", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("nl#pt", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("nl#ru", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("nl#uk", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("nl#zh", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("nl#zh_TW", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("pt#de", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("pt#el", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("pt#en", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("pt#es", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("pt#fr", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("pt#id", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("pt#it", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("pt#ja", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("pt#ko", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("pt#nl", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("pt#ru", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("pt#uk", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("pt#zh", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("pt#zh_TW", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("ru#de", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("ru#el", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("ru#en", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("ru#es", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("ru#fr", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("ru#id", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("ru#it", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("ru#ja", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("ru#ko", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("ru#nl", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("ru#pt", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("ru#uk", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            _languageOptions.Add("ru#zh", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("ru#zh_TW", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("uk#de", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("uk#el", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("uk#en", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("uk#es", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("uk#fr", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("uk#id", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("uk#it", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("uk#ja", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("uk#ko", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("uk#nl", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("uk#pt", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("uk#ru", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("uk#zh", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("uk#zh_TW", Resource.GetString("LANG_UK") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("zh#de", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("zh#el", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("zh#en", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("zh#es", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("zh#fr", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("zh#id", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("zh#it", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("zh#ja", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("zh#ko", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("zh#nl", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("zh#pt", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("zh#ru", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("zh#uk", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            // zh and zh_TW are distinct codes, so they are paired with each other like any two
            // languages. The reverse pair closes the zh_TW block.
            _languageOptions.Add("zh#zh_TW", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            // With zh_TW as the source, the key starts with "zh_TW#", so the split later yields
            // "zh_TW" as the source code, and the label starts with the LANG_ZT text.
            _languageOptions.Add("zh_TW#de", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("zh_TW#el", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("zh_TW#en", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("zh_TW#es", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
            _languageOptions.Add("zh_TW#fr", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("zh_TW#id", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ID"));
            _languageOptions.Add("zh_TW#it", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("zh_TW#ja", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("zh_TW#ko", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("zh_TW#nl", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("zh_TW#pt", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("zh_TW#ru", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("zh_TW#uk", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_UK"));
            // After this entry the pairs added here total 210. Nothing in this method clears
            // _languageOptions first, so anything it already held stays alongside these entries.
            _languageOptions.Add("zh_TW#zh", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));

            #endregion
        }

        #endregion

        #region CliptransProvider Implementation

        /// <summary>
        /// Turns one language-option key and the raw text into the form fields for the translation
        /// request. The key is expected in the "source#target" form that Initialize stores.
        /// Example: "en#zh_TW" with text "Hello" yields s=en, t=zh_TW and text=Hello, plus the four
        /// constant fields. A new collection is built on every call, so a caller can change the
        /// result without affecting later calls.
        /// </summary>
        protected override NameValueCollection CreatePostParamCollection(string languageOption, string textToTranslate)
        {
            #region Obtain From Language & To Language

            // Both starting values are always overwritten below before use, or the method throws
            // first; they only give the variables a definite value.
            string fromLang = "";
            string toLang = "";

            // Splits on '#' only, so underscores stay inside their part: "zh_TW#de" gives
            // ["zh_TW", "de"]. A null languageOption throws NullReferenceException here, before
            // any collection is built.
            string[] langPair = languageOption.Split('#');

            // Only the first two parts are read. "en#de#x" uses "en" and "de" and drops the rest.
            // A key without '#', including the empty string, gives a one-element array, so the
            // next line throws IndexOutOfRangeException.
            fromLang = langPair[0];
            // For "de#" the split gives ["de", ""], so toLang is empty and the t field is added
            // with an empty value instead of failing.
            toLang = langPair[1];

            #endregion

            // NameValueCollection allows repeated keys. Each key below is added exactly once, so
            // each field carries a single value.
            NameValueCollection nvc = new NameValueCollection();

            #region Create NameValueCollection

            // "u" is added with an empty value. It is a constant, identical for every pair and
            // every text.
            nvc.Add("u", "");
            // NumFrame is always "1", whatever the language pair or text length.
            nvc.Add("NumFrame", "1");

            // The text goes in exactly as received: no encoding, trimming or length check happens
            // here. A null text is stored as null rather than rejected.
            nvc.Add("text", textToTranslate);
            // s carries the source part of the split key and t the target part. Both are copied
            // straight from the key without further checks.
            nvc.Add("s", fromLang);
            nvc.Add("t", toLang);
            // dictionary and SpecialAction are fixed constants, sent unchanged for every language
            // pair.
            nvc.Add("dictionary", "general");
            nvc.Add("SpecialAction", "TXT");

            #endregion

            // No check is made here that fromLang or toLang is one of the codes Initialize
            // registered; whatever the split produced is passed through.
            return nvc;
        }

        /// <summary>
        /// Returns the contents of the first &lt;textarea id="txtArea_A"&gt; in the response, or an
        /// empty string if none matches. The captured text is returned without HTML-decoding or
        /// trimming, so entities such as &amp;amp; come back as written and surrounding whitespace
        /// is kept. An empty result can mean either no matching textarea or an empty one, and the
        /// return value does not tell these apart.
        /// </summary>
        protected override string ExtractTranslatedText(string html)
        {
            #region Initialize Return String

            // This empty default is what comes back when the pattern does not match, so the method
            // returns an empty string rather than null.
            string translatedText = string.Empty;

            #endregion

            #region Extract HTML Data To Be Returned

            // The opening tag must be exactly <textarea id="txtArea_A">. Letter case is ignored,
            // but an extra attribute, single quotes or extra spaces inside the tag prevent a
            // match. The capture [^<]* stops at the first '<'. If the content holds a '<' that
            // does not begin </textarea>, the closing tag does not follow, and that textarea does
            // not match.
            Regex re = new Regex(@"<textarea id=""txtArea_A"">(?<val>[^<]*)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Match searches from the start and returns only the first hit; a later textarea with
            // the same id is ignored. A null html throws ArgumentNullException here.
            Match m = re.Match(html);
            // An empty textarea still counts as a success, with val captured as "", so the result
            // is empty in that case too.
            if (m.Success)
            {
                // Result expands the replacement pattern ${val}, which gives the same text as the
                // value of the named group val.
                translatedText = m.Result("${val}");
            }

            #endregion

            // Either the captured textarea content or the empty default from the start of the
            // method is returned; this method never throws for a non-null html.
            return translatedText;
        }

        #endregion
    }
}
