/*
 * Sets up one text-translation back end for the Cliptrans provider model and turns a chosen
 * language pair plus text into a request and back into text. Initialize checks the provider
 * configuration, defaults the name and description, passes the rest to the base class and rejects
 * leftover attributes. Only after those checks does it fill _languageOptions with a fixed table of
 * source#target keys and readable labels. CreatePostParamCollection splits one of those keys on
 * '#' into the POST fields for the service, and ExtractTranslatedText pulls the translated text
 * out of the HTML page that comes back. The table's key format and the request format must change
 * together.
 */
using System;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Melvefen.Cliptrans
{
    /// <summary>
    /// WorldLingoCliptransProvider is a CliptransProvider-derrived class that
    ///		provides the logic needed to connect to the WorldLingo
    ///		(http://www.worldlingo.com/en/products_services/worldlingo_translator.html) 
    ///		and translate supplied text.
    /// </summary>
    public class WorldLingoCliptransProvider : CliptransProvider
    {
        #region Initialization

        /// <summary>
        /// Checks the configuration, applies the defaults and calls base.Initialize. It then adds
        /// 194 language-pair entries to _languageOptions. Every check that can throw runs before
        /// the first entry is added, so a rejected configuration leaves this call's table work
        /// undone.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            // Verify that config isn't null
            if (config == null || config.Count == 0)
            {
                // A null collection and an empty one are both rejected. This happens before the
                // default description is added below, so a configuration needs at least one entry
                // of its own to get past this point.
                throw new ArgumentNullException("You must supply a valid configuration dictionary.");
            }

            // Assign the provider a default name if it doesn't have one
            if (string.IsNullOrEmpty(name))
            {
                // A null or empty name falls back to the class name, so base.Initialize is always
                // handed a non-empty name from this method.
                name = "WorldLingoCliptransProvider";
            }

            // The description default is written into the collection itself, so the base class
            // receives it the same way as a configured value.
            const string strDesc = "description";
            if (string.IsNullOrEmpty(config[strDesc]))
            {
                // Remove comes before Add because NameValueCollection.Add appends to an existing
                // key. Adding onto a present-but-empty description would give a joined value
                // instead of the default alone. Remove does nothing when the key is absent.
                config.Remove(strDesc);
                config.Add(strDesc, "WorldLingo Cliptrans Provider");
            }

            // Call the base class's Initialize method
            base.Initialize(name, config);

            // Throw an exception if unrecognized attributes remain
            if (config.Count > 0)
            {
                // Only the first remaining key is named in the message, even if several are left.
                string strRemainingAttributes = config.GetKey(0);
                // GetKey returns null for an entry stored under a null key. A null or empty key
                // leaves nothing to name, so control falls through to the generic message below.
                if (!string.IsNullOrEmpty(strRemainingAttributes))
                    throw new ProviderException("The following unrecognized attribute was found in " + this.Name +
                                                "'s configuration: '" + strRemainingAttributes + "'");
                // Reached only when the first leftover key is null or empty.
                throw new ProviderException("An unrecognized attribute was found in the provider's configuration.");
            }

            // Fill the languages collection with all supported WorldLingo values
            _languageOptions.Add("AR#zh_cn", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            // Each row maps a key to a label. The key has the form SOURCE#target: source code in
            // upper case, '#', then target code in lower case. The label is the LANG_ source
            // string, a space, the TO string, a space and the LANG_ target string. For AR#zh_tw
            // the label joins LANG_AR, TO and LANG_ZT. The halves of the key are sent to the
            // service unchanged by CreatePostParamCollection, so their spelling and case are part
            // of the request; the label is only text.
            _languageOptions.Add("AR#zh_tw", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("AR#en", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("AR#fr", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("AR#de", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("AR#el", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("AR#it", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("AR#ja", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("AR#ko", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("AR#nl", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("AR#pt", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("AR#ru", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            // AR ends here with 13 rows: every target code used in the table except its own.
            _languageOptions.Add("AR#es", Resource.GetString("LANG_AR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // ZH_CN has 12 rows. Besides its own code it also leaves out zh_tw, so no entry links
            // ZH_CN to zh_tw.
            _languageOptions.Add("ZH_CN#ar", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            // Labels in this block start from the LANG_ZH resource string.
            _languageOptions.Add("ZH_CN#en", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("ZH_CN#fr", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("ZH_CN#de", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("ZH_CN#el", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("ZH_CN#it", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("ZH_CN#ja", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("ZH_CN#ko", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("ZH_CN#nl", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("ZH_CN#pt", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("ZH_CN#ru", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("ZH_CN#es", Resource.GetString("LANG_ZH") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // ZH_TW labels start from the LANG_ZT resource, not LANG_ZH. Like the block above,
            // this block has 12 rows and leaves out zh_cn, so neither of these two codes can be
            // translated into the other.
            _languageOptions.Add("ZH_TW#ar", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("ZH_TW#en", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("ZH_TW#fr", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("ZH_TW#de", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("ZH_TW#el", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("ZH_TW#it", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("ZH_TW#ja", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("ZH_TW#ko", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("ZH_TW#nl", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("ZH_TW#pt", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("ZH_TW#ru", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("ZH_TW#es", Resource.GetString("LANG_ZT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // From EN through ES, each block lists 13 targets: all fourteen target codes except
            // its own. Targets appear in the same order in every block: ar, zh_cn, zh_tw, en, fr,
            // de, el, it, ja, ko, nl, pt, ru, es.
            _languageOptions.Add("EN#ar", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            // EN#zh_cn traced through CreatePostParamCollection sends wl_srclang=EN and
            // wl_trglang=zh_cn. The underscore and lower case are kept as written here.
            _languageOptions.Add("EN#zh_cn", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("EN#zh_tw", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("EN#fr", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("EN#de", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("EN#el", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("EN#it", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("EN#ja", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("EN#ko", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("EN#nl", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("EN#pt", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("EN#ru", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("EN#es", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // For FR#de the label is the LANG_FR string, a space, the TO string, a space and the
            // LANG_DE string. The request would carry wl_srclang=FR and wl_trglang=de.
            _languageOptions.Add("FR#ar", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("FR#zh_cn", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("FR#zh_tw", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("FR#en", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("FR#de", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("FR#el", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("FR#it", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("FR#ja", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("FR#ko", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("FR#nl", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("FR#pt", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("FR#ru", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("FR#es", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // Every key in the table is distinct: no source and target combination appears twice,
            // and no row pairs a code with itself.
            _languageOptions.Add("DE#ar", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("DE#zh_cn", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("DE#zh_tw", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("DE#en", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("DE#fr", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("DE#el", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("DE#it", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("DE#ja", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("DE#ko", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("DE#nl", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("DE#pt", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("DE#ru", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("DE#es", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // EL rows follow the same pattern. The label for EL#ja joins LANG_EL, TO and LANG_JA,
            // and the request uses EL and ja.
            _languageOptions.Add("EL#ar", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("EL#zh_cn", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("EL#zh_tw", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("EL#en", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("EL#fr", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("EL#de", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("EL#it", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("EL#ja", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("EL#ko", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("EL#nl", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("EL#pt", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("EL#ru", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("EL#es", Resource.GetString("LANG_EL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // Adding a language pair means adding one row here with a new key and label; the key
            // must keep the single '#' that CreatePostParamCollection splits on.
            _languageOptions.Add("IT#ar", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("IT#zh_cn", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("IT#zh_tw", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("IT#en", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("IT#fr", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("IT#de", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("IT#el", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("IT#ja", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("IT#ko", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("IT#nl", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("IT#pt", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("IT#ru", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("IT#es", Resource.GetString("LANG_IT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // JA block: 13 rows, skipping ja as a target.
            _languageOptions.Add("JA#ar", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("JA#zh_cn", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("JA#zh_tw", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("JA#en", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("JA#fr", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("JA#de", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("JA#el", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("JA#it", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("JA#ko", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("JA#nl", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("JA#pt", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("JA#ru", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("JA#es", Resource.GetString("LANG_JA") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // KO block: 13 rows. KO#zh_tw takes its label from LANG_KO, TO and LANG_ZT.
            _languageOptions.Add("KO#ar", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("KO#zh_cn", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("KO#zh_tw", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("KO#en", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("KO#fr", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("KO#de", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("KO#el", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("KO#it", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("KO#ja", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("KO#nl", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("KO#pt", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("KO#ru", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("KO#es", Resource.GetString("LANG_KO") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // NL block: 13 rows. Its target codes are the same lower-case codes used in every
            // other block.
            _languageOptions.Add("NL#ar", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("NL#zh_cn", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("NL#zh_tw", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("NL#en", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("NL#fr", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("NL#de", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("NL#el", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("NL#it", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("NL#ja", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("NL#ko", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("NL#pt", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("NL#ru", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("NL#es", Resource.GetString("LANG_NL") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // PT block: 13 rows. PT#en yields wl_srclang=PT and wl_trglang=en when the request is
            // built.
            _languageOptions.Add("PT#ar", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("PT#zh_cn", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("PT#zh_tw", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("PT#en", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("PT#fr", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("PT#de", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("PT#el", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("PT#it", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("PT#ja", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("PT#ko", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("PT#nl", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("PT#ru", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            _languageOptions.Add("PT#es", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // RU block: 13 rows, ending with es like every full block.
            _languageOptions.Add("RU#ar", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("RU#zh_cn", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("RU#zh_tw", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("RU#en", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("RU#fr", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("RU#de", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("RU#el", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("RU#it", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("RU#ja", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("RU#ko", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("RU#nl", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("RU#pt", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("RU#es", Resource.GetString("LANG_RU") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));

            // ES block: 13 rows. es is the last target in each other block, and this block stops
            // at ru instead.
            _languageOptions.Add("ES#ar", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("ES#zh_cn", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("ES#zh_tw", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("ES#en", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("ES#fr", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("ES#de", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("ES#el", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("ES#it", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("ES#ja", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("ES#ko", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("ES#nl", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("ES#pt", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("ES#ru", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));

            // SV rows take their label from the LANG_SE resource, while the key half stays SV. SV
            // is the only block with 14 rows, because sv is never a target anywhere in the table,
            // so there is no own code to skip. SV is therefore a source-only code.
            _languageOptions.Add("SV#ar", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_AR"));
            _languageOptions.Add("SV#zh_cn", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZH"));
            _languageOptions.Add("SV#zh_tw", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ZT"));
            _languageOptions.Add("SV#en", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
            _languageOptions.Add("SV#fr", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
            _languageOptions.Add("SV#de", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
            _languageOptions.Add("SV#el", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EL"));
            _languageOptions.Add("SV#it", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_IT"));
            _languageOptions.Add("SV#ja", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_JA"));
            _languageOptions.Add("SV#ko", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_KO"));
            _languageOptions.Add("SV#nl", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_NL"));
            _languageOptions.Add("SV#pt", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
            _languageOptions.Add("SV#ru", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_RU"));
            // Last entry. After this the table holds 194 rows: 12 blocks of 13, two of 12 and one
            // of 14.
            _languageOptions.Add("SV#es", Resource.GetString("LANG_SE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
        }

        #endregion

        #region Protected Methods Override

        /// <summary>
        /// Creates a NameValueCollection of paramters used to provide the page POST information 
        ///		necessary to invoke the translation service
        /// </summary>
        /// <param name="languageOption">
        /// The source and target language pair.
        ///		Format is source language # target language (EN#fr)
        /// </param>
        /// <param name="textToTranslate">Plain text to translate</param>
        /// <returns>NameValueParamter collection</returns>
        protected override NameValueCollection CreatePostParamCollection(
            string languageOption, string textToTranslate)
        {
            string strLanguageToTranslateFrom = "";
            string strLanguageToTranslateTo = "";
            // Splitting EN#fr gives [EN, fr], so EN is the source and fr the target. A key with no
            // '#' gives a one-element array, and reading index 1 then throws
            // IndexOutOfRangeException. A null key throws at Split. Anything after a second '#' is
            // ignored.
            string[] aryLanguageOptions = languageOption.Split('#');
            strLanguageToTranslateFrom = aryLanguageOptions[0];
            strLanguageToTranslateTo = aryLanguageOptions[1];

            // prepare the name-value collection to POST parameters to translator
            NameValueCollection aryParams = new NameValueCollection();
            // Marks the submitted text as UTF-8 on every request.
            aryParams.Add("wl_srcenc", "utf-8");
            // wl_gloss is sent with the fixed value 1 on every request, whatever the language
            // pair.
            aryParams.Add("wl_gloss", "1");
            // The two halves go out exactly as split, with no case change or trimming, so the case
            // mix in the _languageOptions keys reaches the service unchanged.
            aryParams.Add("wl_srclang", strLanguageToTranslateFrom);
            aryParams.Add("wl_trglang", strLanguageToTranslateTo);
            // The text is added as given. This method does no URL or HTML encoding, and null or
            // empty text is passed on as is.
            aryParams.Add("wl_text", textToTranslate);

            // A new collection is built on each call, so changes a caller makes to it do not carry
            // over to later requests.
            return aryParams;
        }

        /// <summary>
        /// Extract translated text from html
        /// </summary>
        /// <param name="html">HTML text</param>
        /// <returns>Translated string</returns>
        protected override string ExtractTranslatedText(string html)
        {
            // Stays empty when the result area is not found. An empty return therefore means
            // either no match or an empty translation, and the caller cannot tell which.
            string translatedText = String.Empty;

            // The pattern has to match the result textarea's opening tag character for character,
            // including attribute order, quotes and spacing; IgnoreCase only relaxes letter case.
            // Singleline lets the lazy .*? cross line breaks and stop at the first closing
            // textarea tag. (?<1>...) names the capture group 1, so it is read below as Groups[1].
            // The parentheses after focus are escaped so they match literally instead of opening
            // groups.
            Regex reHTMLWithText = new Regex("<textarea name=\"wl_result\" rows=\"7\" wrap=\"VIRTUAL\" cols=\"25\" onKeyDown='wl_text=\"\"; wl_text.focus\\(\\); return true;'\">(?<1>.*?)</textarea>",
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

            // Only the first match in the page is used; any later matching textarea is ignored.
            Match m = reHTMLWithText.Match(html);
            if (m.Success)
            {
                // The captured text is returned as it appears in the markup. Entities such as
                // &amp; are not decoded here, and surrounding whitespace is kept.
                translatedText = m.Groups[1].Value;
            }

            // Never null: the result is either the captured text or String.Empty.
            return translatedText;
        }

        #endregion
    }
}
