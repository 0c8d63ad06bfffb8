using System;
using System.Collections.Specialized;
using System.Configuration.Provider;

namespace Melvefen.Cliptrans
{
	public partial class InterTranCliptransProvider
	{
		/// <summary>
		/// Initializes the provider.
		/// </summary>
		/// <param name="name">The friendly name of the provider.</param>
		/// <param name="config">A collection of the name/value pairs representing the provider-specific attributes specified in the configuration for this provider.</param>
		/// <exception cref="System.ArgumentNullException">The <paramref name="config"/> is null or empty.</exception>
		/// <exception cref="System.Configuration.Provider.ProviderException">An unrecognized attribute was found in the <paramref name="config"/>.</exception>
		public override void Initialize(string name, NameValueCollection config)
		{
			// Verify that config isn't null or empty
			if (config == null || config.Count == 0)
				throw new ArgumentNullException("You must supply a valid configuration dictionary.");

			// Assign a default name if none is specified
			if (String.IsNullOrEmpty(name))
				name = "InterTranCliptransProvider";

			// Add a default description if none is specified
			if (string.IsNullOrEmpty(config["description"]))
			{
				// Remove first: Add would append to an existing empty "description" instead of
				// replacing it.
				config.Remove("description");
				config.Add("description", "InterTran Cliptrans Provider");
			}

			// Initialize the abstract base class.
			base.Initialize(name, config);

			// If there are any unrecognized config values, throw a ProviderException.
			if (config.Count > 0)
			{
				// Only the first unrecognized key is named in the message.
				string attribUnrecognized = config.GetKey(0);
				if (!String.IsNullOrEmpty(attribUnrecognized))
					throw new ProviderException("The following unrecognized attribute was found in " + Name + "'s configuration: '" + attribUnrecognized + "'");
				else
					throw new ProviderException("An unrecognized attribute was found in the provider's configuration.");
			}

			// build options list, in the from#to form
			_languageOptions.Add("en#de", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_DE"));
			// Codes use '#' between source and target. The supported set is English to and from
			// German, Spanish, French and Portuguese, eight options in all.
			_languageOptions.Add("en#es", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_ES"));
			_languageOptions.Add("en#fr", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_FR"));
			_languageOptions.Add("en#pt", Resource.GetString("LANG_EN") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_PT"));
			_languageOptions.Add("de#en", Resource.GetString("LANG_DE") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("es#en", Resource.GetString("LANG_ES") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("fr#en", Resource.GetString("LANG_FR") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
			_languageOptions.Add("pt#en", Resource.GetString("LANG_PT") + " " + Resource.GetString("TO") + " " + Resource.GetString("LANG_EN"));
		}
	}
}
