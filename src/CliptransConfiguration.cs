using System.Configuration;

namespace Melvefen.Cliptrans
{
	/// <summary>
	/// Configuration element for Cliptrans web service providers.
	/// </summary>
	public class CliptransConfiguration : ConfigurationSection
	{
		/// <summary>
		/// Gets the WSProvider providers.
		/// </summary>
		/// <value>The providers.</value>
		[ConfigurationProperty("providers")]
		public ProviderSettingsCollection Providers
		{
			// The indexer key must stay equal to the attribute name "providers" in the
			// configuration file.
			get { return (ProviderSettingsCollection)this["providers"]; }
		}

		/// <summary>
		/// Gets or sets the default provider.
		/// </summary>
		/// <value>The default provider.</value>
		[StringValidator(MinLength = 1), ConfigurationProperty("defaultProvider", DefaultValue = "GoogleCliptransProvider")]
		public string DefaultProvider
		{
			// Falls back to "GoogleCliptransProvider" when the attribute is absent; the validator
			// requires at least one character.
			get { return (string)this["defaultProvider"]; }
			set { this["defaultProvider"] = value; }
		}
	}
}
