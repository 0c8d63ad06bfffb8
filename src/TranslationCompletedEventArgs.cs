using System;
using System.Net;

namespace Melvefen.Cliptrans
{
	/// <summary>
	/// Arguments for the <see cref="CliptransProvider.TranslationCompleted" /> event.
	/// </summary>
	public class TranslationCompletedEventArgs
	{
		private string _translatedText = string.Empty;
		private string _rawHtml = string.Empty;
		/// <summary>
		/// Canceled, Error, Result and UserState all read from this; the constructor does not check
		/// it, so a null args makes each of them throw NullReferenceException.
		/// </summary>
		private UploadValuesCompletedEventArgs _innerArgs;

		/// <summary>
		/// Gets the translated text.
		/// </summary>
		/// <value>The translated text.</value>
		public string TranslatedText
		{
			get { return _translatedText; }
		}

		/// <summary>
		/// Gets the raw returned HTML.
		/// </summary>
		/// <value>The raw returned HTML.</value>
		public string RawHtml
		{
			get { return _rawHtml; }
		}

		/// <summary>
		/// Gets a value that specifies whether the async translation request was canceled.
		/// </summary>
		/// <value><c>true</c> if the asyn translation request was canceled; otherwise, <c>false</c>.</value>
		public bool Canceled
		{
			// The spelling differs: the wrapped property is Cancelled.
			get { return _innerArgs.Cancelled; }
		}

		/// <summary>
		/// Gets the exception, if any, that occurred during processing the request.
		/// </summary>
		/// <value>The exception, if any, that occurred during processing the request.</value>
		public Exception Error
		{
			get { return _innerArgs.Error; }
		}

		/// <summary>
		/// Gets the request result.
		/// </summary>
		/// <value>The request result.</value>
		public byte[] Result
		{
			// Check Error and Canceled first, because UploadValuesCompletedEventArgs.Result throws
			// when the upload was cancelled or failed.
			get { return _innerArgs.Result; }
		}

		/// <summary>
		/// Gets the unique identifier for the asynchronous task.
		/// </summary>
		/// <value>The user state.</value>
		public object UserState
		{
			get { return _innerArgs.UserState; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TranslationCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="args">The <see cref="UploadValuesCompletedEventArgs"/> returned by the <see cref="WebClient.UploadValuesCompleted"/> event.</param>
		/// <param name="translatedText">The translated text.</param>
		/// <param name="rawHtml">The raw returned HTML.</param>
		internal TranslationCompletedEventArgs(UploadValuesCompletedEventArgs args, string translatedText, string rawHtml)
		{
			// The text and HTML are kept as given, so they may be null even though the fields
			// start empty.
			_innerArgs = args;
			_translatedText = translatedText;
			_rawHtml = rawHtml;
		}
	}
}
