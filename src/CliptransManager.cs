using System;
using System.Configuration;
using System.Configuration.Provider;
using System.Web.Configuration;

namespace Melvefen.Cliptrans {
	/// <summary>
	/// Cliptrans Manager is used to pick the configured translation provider.  The
	/// translation provider is in turn used to translate text in
	/// the overall application.
	/// </summary>
	public class CliptransManager {

		private static bool isInitialized = false;
		private static Exception initializationException = null;
		private static object initializationLock = new object();
		private static CliptransProvider defaultProvider;
		private static CliptransProviderCollection providerCollection;

		/// <summary>
		/// static constructor for CliptransManager
		/// </summary>
		static CliptransManager() {
			// Runs once, on first use of the type. An exception escaping here reaches callers as a
			// TypeInitializationException, and the type stays unusable for the life of the
			// process.
			Initialize();
		}

		/// <summary>
		/// Initializes the configured Cliptrans providers.
		/// </summary>
		/// 
		private static void Initialize() {
			try {
				// Get Configuration
				Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

				// Reads the executable's own configuration file, under the applicationSettings
				// section group.
				ConfigurationSectionGroup sectionGroup = configuration.GetSectionGroup("applicationSettings");

				CliptransConfiguration cliptransConfiguration =
					(CliptransConfiguration)sectionGroup.Sections["Melvefen.Cliptrans.Provider.Settings"];

				// Only checks that a default name and at least one provider entry exist. Whether
				// the name matches a provider can only be checked after instantiation.
				if (cliptransConfiguration.DefaultProvider == null || cliptransConfiguration.Providers == null
					|| cliptransConfiguration.Providers.Count < 1) {
					throw new ProviderException("You must specify a valid default provider.");
				}

				providerCollection = new CliptransProviderCollection();

				ProvidersHelper.InstantiateProviders(
					cliptransConfiguration.Providers,
					providerCollection,
					typeof(CliptransProvider));

				// Make the provider collection read-only.
				providerCollection.SetReadOnly();

				// Get default Cliptrans Provider
				defaultProvider = providerCollection[cliptransConfiguration.DefaultProvider];

				// The indexer yields null when no provider has the configured name. The error
				// points at the file and line of the defaultProvider attribute.
				if (defaultProvider == null) {
					throw new ConfigurationErrorsException("You must specify a default provider for the feature.",
						cliptransConfiguration.ElementInformation.Properties["defaultProvider"].Source,
						cliptransConfiguration.ElementInformation.Properties["defaultProvider"].LineNumber);
				}
			}
			catch (Exception ex) {
				// The failure is recorded, and initialization still counts as complete.
				initializationException = ex;

				// Mark as complete and re-throw the exception.
				isInitialized = true;

				throw ex;
			}

			// Initialization complete.
			isInitialized = true;
		}

		/// <summary>
		/// The default provider object.
		/// </summary>
		public static CliptransProvider Provider {
			get {
				return defaultProvider;
			}
		}

		/// <summary>
		/// Gets the current providers.
		/// </summary>
		public static CliptransProviderCollection Providers {
			get {
				return providerCollection;
			}
		}

		/// <summary>
		/// Translate
		/// </summary>
		/// <param name="languageOption"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string Translate(string languageOption, string text) {
			// Always goes to the default provider. Other configured providers are reachable only
			// through Providers.
			return Provider.Translate(languageOption, text);
		}

	} // class CliptransManager
} // namespace Melvefen.Cliptrans
