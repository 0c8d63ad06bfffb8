using System;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Net;
using System.Text;

namespace Melvefen.Cliptrans
{
	/// <summary>
	/// Base class of the translation providers: posts the provider's form to its <see cref="Url" />
	/// and extracts the translated text from the returned page.
	/// </summary>
	public abstract class CliptransProvider : ProviderBase, ITranslator
	{
		/// <summary>
		/// The language options offered by the provider, filled by its Initialize.
		/// </summary>
		protected LanguageOptionCollection _languageOptions = new LanguageOptionCollection();
		/// <summary>
		/// One WebClient per provider handles both the sync and async calls. WebClient does not
		/// allow overlapping operations, so check IsBusy before starting a new translation.
		/// </summary>
		private WebClient _client = new WebClient();
		private string _url;

		/// <summary>
		/// Occurs when an asynchronous translation completes, is canceled or fails.
		/// </summary>
		public event TranslationCompletedEventHandler TranslationCompleted;

		/// <summary>
		/// Initializes a new instance of the <see cref="CliptransProvider"/> class.
		/// </summary>
		protected CliptransProvider()
		{
			// Attached once here, so every async completion goes through OnUploadValuesCompleted
			// for the provider's whole lifetime.
			_client.UploadValuesCompleted += new UploadValuesCompletedEventHandler(OnUploadValuesCompleted);
		}

		/// <summary>
		/// Takes the service address from the <c>url</c> attribute, then initializes the provider base.
		/// </summary>
		/// <param name="name">The friendly name of the provider.</param>
		/// <param name="config">The provider's configuration attributes.</param>
		public override void Initialize(string name, NameValueCollection config)
		{
			// "url" is read and removed before ProviderBase.Initialize runs. ProviderBase removes
			// "description" in the same way, so a derived class's leftover-attribute check sees
			// only unknown keys. A missing "url" leaves _url null. Derived classes reject a null
			// config before this line is reached.
			_url = config["url"];
			config.Remove("url");
			// ProviderBase throws on a second Initialize. This stops the derived classes from
			// adding their language options twice.
			base.Initialize(name, config);
		}

		/// <summary>
		/// Gets the language options offered by the provider.
		/// </summary>
		public LanguageOptionCollection LanguageOptions
		{
			get { return _languageOptions; }
		}

		/// <summary>
		/// Gets or sets the address of the translation service.
		/// </summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		/// <summary>
		/// Gets a value indicating whether an asynchronous translation is in progress.
		/// </summary>
		public bool IsBusy
		{
			get { return _client.IsBusy; }
		}

		/// <summary>
		/// Gets the <see cref="WebClient" /> that sends the provider's requests.
		/// </summary>
		public WebClient Client
		{
			get { return _client; }
		}

		/// <summary>
		/// Translates the text with the specified language option.
		/// </summary>
		/// <param name="languageOption">The option code of the language option.</param>
		/// <param name="text">The text to translate.</param>
		/// <returns>The translated text.</returns>
		public string Translate(string languageOption, string text)
		{
			// The response body is always decoded as UTF-8, whatever the server declares.
			byte[] result = _client.UploadValues(_url, "POST", CreatePostParamCollection(languageOption, text));
			return ExtractTranslatedText(Encoding.UTF8.GetString(result));
		}

		/// <summary>
		/// Starts translating the text; <see cref="TranslationCompleted" /> is raised when done.
		/// </summary>
		/// <param name="languageOption">The option code of the language option.</param>
		/// <param name="text">The text to translate.</param>
		public void TranslateAsync(string languageOption, string text)
		{
			// new Uri throws if Url is null or not an absolute address.
			_client.UploadValuesAsync(new Uri(_url), "POST", CreatePostParamCollection(languageOption, text));
		}

		/// <summary>
		/// Cancels the pending asynchronous translation.
		/// </summary>
		public void CancelAsync()
		{
			_client.CancelAsync();
		}

		private void OnUploadValuesCompleted(object sender, UploadValuesCompletedEventArgs e)
		{
			string html = string.Empty;
			string translatedText = string.Empty;
			// Result throws when the upload failed or was cancelled, so it is read only on
			// success. Otherwise the event is raised with empty strings, and e carries the error
			// or cancel state.
			if (e.Error == null && !e.Cancelled)
			{
				html = Encoding.UTF8.GetString(e.Result);
				translatedText = ExtractTranslatedText(html);
			}
			// Null when no handler is subscribed.
			if (TranslationCompleted != null)
				TranslationCompleted(this, new TranslationCompletedEventArgs(e, translatedText, html));
		}

		/// <summary>
		/// Creates the HTTP POST parameters that the service's form takes.
		/// </summary>
		/// <param name="languageOption">The option code of the language option.</param>
		/// <param name="textToTranslate">The text to translate.</param>
		/// <returns>The POST parameters and their values.</returns>
		protected abstract NameValueCollection CreatePostParamCollection(string languageOption, string textToTranslate);

		/// <summary>
		/// Extracts the translated text from the page returned by the service.
		/// </summary>
		/// <param name="html">The returned page.</param>
		/// <returns>The translated text.</returns>
		protected abstract string ExtractTranslatedText(string html);
	}
}
