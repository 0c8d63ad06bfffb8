/*
 * Exercises the asynchronous path of CliptransProvider with a Google provider built from
 * ProviderSettings: TranslateAndWait subscribes to TranslationCompleted, starts TranslateAsync,
 * runs a callback while the request is pending and waits for the event. The three tests point the
 * provider at the local service on port 8392, at a socket that takes connections but never
 * replies, and at a port freed just before use, covering success, cancellation and a failed
 * connection.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Configuration;
using Xunit;

namespace Melvefen.Cliptrans.Tests
{
	[Collection("stand-in")]
	public class AsyncTests
	{
		private static CliptransProvider BuildProvider(string url)
		{
			ProviderSettings settings = new ProviderSettings("GoogleCliptransProvider", "Melvefen.Cliptrans.GoogleCliptransProvider, Melvefen.Cliptrans");
			settings.Parameters["url"] = url;
			// InstantiateProvider passes the parameters to Initialize, where CliptransProvider
			// reads url and removes it from the config.
			return (CliptransProvider)ProvidersHelper.InstantiateProvider(settings, typeof(CliptransProvider));
		}

		private static TranslationCompletedEventArgs TranslateAndWait(CliptransProvider provider, Action whileBusy)
		{
			TranslationCompletedEventArgs completed = null;
			ManualResetEvent done = new ManualResetEvent(false);
			// Subscribed before TranslateAsync so a quick completion is not missed; completed is
			// set before done, so the waiting thread sees it once WaitOne returns.
			provider.TranslationCompleted += delegate (object sender, TranslationCompletedEventArgs e)
			{
				Assert.Same(provider, sender);
				completed = e;
				done.Set();
			};
			provider.TranslateAsync("en|fr", "Ça va, Zoë?");
			whileBusy();
			Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
			return completed;
		}

		[Fact]
		public void CompletesWithTheTranslation()
		{
			CliptransProvider provider = BuildProvider("http://127.0.0.1:8392/google");

			TranslationCompletedEventArgs e = TranslateAndWait(provider, delegate { });

			Assert.Null(e.Error);
			Assert.False(e.Canceled);
			Assert.Equal("[en|fr] Ça va, Zoë?", e.TranslatedText);
			Assert.Equal("<textarea name=q dir=ltr>[en|fr] Ça va, Zoë?</textarea>", e.RawHtml);
			Assert.Equal(e.RawHtml, Encoding.UTF8.GetString(e.Result));
		}

		[Fact]
		public void CancelAsyncCancelsTheTranslation()
		{
			// a service that takes the request and never answers
			TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			try
			{
				CliptransProvider provider = BuildProvider("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/google");

				// The callback runs right after TranslateAsync returns, so the request is still
				// pending when CancelAsync ends it.
				TranslationCompletedEventArgs e = TranslateAndWait(provider, delegate { Assert.True(provider.IsBusy); provider.CancelAsync(); });

				Assert.True(e.Canceled);
				Assert.Equal(string.Empty, e.TranslatedText);
				Assert.False(provider.IsBusy);
			}
			finally
			{
				silent.Stop();
			}
		}

		[Fact]
		public void ReportsTheErrorWhenNothingListens()
		{
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			// Port 0 picks a free port, and stopping the listener leaves nothing on it, so the
			// connection fails.
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();
			CliptransProvider provider = BuildProvider("http://127.0.0.1:" + port + "/google");

			TranslationCompletedEventArgs e = TranslateAndWait(provider, delegate { });

			Assert.IsType<WebException>(e.Error);
			Assert.False(e.Canceled);
			Assert.Equal(string.Empty, e.TranslatedText);
			Assert.Equal(string.Empty, e.RawHtml);
		}
	}
}
