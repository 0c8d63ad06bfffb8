/*
 * Runs each of the eight configured providers against the local services, checks each type's
 * Initialize defaults and config checks, and looks up Promt's language options by code and by
 * index.
 */
using System;
using System.Collections.Specialized;
using System.Configuration.Provider;
using Xunit;

namespace Melvefen.Cliptrans.Tests
{
	[Collection("stand-in")]
	public class ProviderTests
	{
		/// <summary>
		/// Non-ASCII letters check UTF-8 in both the posted form and the decoded reply.
		/// </summary>
		private const string Text = "Grüße aus Köln, señor";

		/// <summary>
		/// The third value is the pair as the service echoes it: a single-field option comes back
		/// unchanged, while a from#to option arrives as two fields that the service joins with a
		/// bar, so en#de reads en|de.
		/// </summary>
		[Theory]
		[InlineData("GoogleCliptransProvider", "en|de", "en|de")]
		[InlineData("SdlCliptransProvider", "English/German", "English/German")]
		[InlineData("BabelfishCliptransProvider", "en_de", "en_de")]
		[InlineData("SystranCliptransProvider", "en_de", "en_de")]
		[InlineData("PromtCliptransProvider", "eg", "eg")]
		[InlineData("InterTranCliptransProvider", "en#de", "en|de")]
		[InlineData("WorldLingoCliptransProvider", "EN#de", "EN|de")]
		[InlineData("TranslatedNetCliptransProvider", "en#de", "en|de")]
		public void TranslatesThroughTheConfiguredService(string name, string option, string postedPair)
		{
			CliptransProvider provider = CliptransManager.Providers[name];

			Assert.Equal("English to German", provider.LanguageOptions[option].DisplayName);
			Assert.Equal("[" + postedPair + "] " + Text, provider.Translate(option, Text));
		}

		[Fact]
		public void WorldLingoKeepsAMultiLineTranslation()
		{
			CliptransProvider provider = CliptransManager.Providers["WorldLingoCliptransProvider"];

			// The newline must survive both the form post and the text extraction.
			Assert.Equal("[EN|de] Grüße\naus Köln", provider.Translate("EN#de", "Grüße\naus Köln"));
		}

		public static readonly TheoryData<Type> ProviderTypes = new TheoryData<Type>
		{
			typeof(GoogleCliptransProvider), typeof(SdlCliptransProvider), typeof(BabelfishCliptransProvider),
			typeof(SystranCliptransProvider), typeof(PromtCliptransProvider), typeof(InterTranCliptransProvider),
			typeof(WorldLingoCliptransProvider), typeof(TranslatedNetCliptransProvider),
		};

		[Theory]
		[MemberData(nameof(ProviderTypes))]
		public void InitializeDefaultsAndChecksTheConfig(Type type)
		{
			// A fresh instance for each call, because ProviderBase.Initialize may run only once on
			// an instance.
			Func<CliptransProvider> create = () => (CliptransProvider)Activator.CreateInstance(type);
			NameValueCollection config = new NameValueCollection();
			config.Add("url", "http://127.0.0.1:8392/x");
			CliptransProvider provider = create();
			// A null name must default to the type's own name, and an empty description to a
			// non-empty one.
			provider.Initialize(null, config);
			Assert.Equal(type.Name, provider.Name);
			Assert.False(string.IsNullOrEmpty(provider.Description));
			Assert.Equal("http://127.0.0.1:8392/x", provider.Url);
			Assert.Contains(" to ", provider.LanguageOptions[0].DisplayName);

			Assert.Throws<ArgumentNullException>(() => create().Initialize("p", null));
			Assert.Throws<ArgumentNullException>(() => create().Initialize("p", new NameValueCollection()));

			config = new NameValueCollection();
			config.Add("url", "http://127.0.0.1:8392/x");
			// The base takes url out, so colour is left over and is named in the message.
			config.Add("colour", "blue");
			ProviderException e = Assert.Throws<ProviderException>(() => create().Initialize("p", config));
			Assert.Contains("'colour'", e.Message);
		}

		[Fact]
		public void LanguageOptionsAreFoundByCodeOrIndex()
		{
			LanguageOptionCollection options = CliptransManager.Providers["PromtCliptransProvider"].LanguageOptions;

			Assert.Same(options[1], options["eg"]);
			Assert.Equal("French to Russian", options["fr"].DisplayName);
			Assert.Null(options["xx"]);
		}
	}
}
