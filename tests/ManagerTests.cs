/*
 * Checks CliptransManager's configured providers and default, that CliptransProviderCollection
 * refuses null and non-Cliptrans providers, and that a bad configuration makes the manager's type
 * initialization fail. Each failing configuration is an edited copy of the test config file,
 * loaded in a new application domain, because the manager reads its configuration only when its
 * type first initializes in a domain.
 */
using System;
using System.Configuration;
using System.Configuration.Provider;
using System.IO;
using Xunit;

namespace Melvefen.Cliptrans.Tests
{
	[Collection("stand-in")]
	public class ManagerTests
	{
		[Fact]
		public void TranslatesThroughTheDefaultProvider()
		{
			Assert.Same(CliptransManager.Providers["GoogleCliptransProvider"], CliptransManager.Provider);
			Assert.Equal(8, CliptransManager.Providers.Count);
			// The Google service echoes the posted language pair and text, so the result shows
			// what the default provider sent.
			Assert.Equal("[en|ja] Zürich ünd Genève", CliptransManager.Translate("en|ja", "Zürich ünd Genève"));
		}

		[Fact]
		public void TheCollectionTakesOnlyCliptransProviders()
		{
			CliptransProviderCollection providers = new CliptransProviderCollection();
			Assert.Throws<ArgumentNullException>(() => providers.Add(null));
			Assert.Throws<ArgumentException>(() => providers.Add(new SqlLikeProvider()));
		}

		private class SqlLikeProvider : ProviderBase
		{
		}

		/// <summary>
		/// Reads CliptransManager's default provider in an application domain of its own, with its own config file.
		/// </summary>
		public class Host : MarshalByRefObject
		{
			public string DefaultProviderName()
			{
				return CliptransManager.Provider.Name;
			}
		}

		private static Exception InitializationError(string providers, string defaultProvider)
		{
			string config = Path.GetTempFileName();
			// Swaps the default name where it sits just before a closing bracket, and inserts the
			// given markup at the end of the providers list.
			File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
				.Replace("\"GoogleCliptransProvider\">", "\"" + defaultProvider + "\">")
				.Replace("</providers>", providers + "</providers>"));
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.ConfigurationFile = config;
			AppDomain domain = AppDomain.CreateDomain("host", null, setup);
			try
			{
				Host host = (Host)domain.CreateInstanceAndUnwrap(typeof(Host).Assembly.FullName, typeof(Host).FullName);
				// The first read of Provider in the new domain runs the manager's static
				// initialization, and its exception arrives wrapped.
				return Assert.Throws<TypeInitializationException>(() => host.DefaultProviderName()).InnerException;
			}
			finally
			{
				AppDomain.Unload(domain);
				File.Delete(config);
			}
		}

		[Fact]
		public void InitializeRejectsAConfigWithoutProviders()
		{
			Exception e = InitializationError("<clear />", "GoogleCliptransProvider");
			Assert.IsType<ProviderException>(e);
			Assert.Equal("You must specify a valid default provider.", e.Message);
		}

		[Fact]
		public void InitializeRejectsADefaultProviderThatIsNotListed()
		{
			Exception e = InitializationError("", "BingCliptransProvider");
			Assert.IsType<ConfigurationErrorsException>(e);
			Assert.Contains("default provider", e.Message);
		}
	}
}
