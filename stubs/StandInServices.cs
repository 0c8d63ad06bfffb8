// A stand-in for the eight web translation services that the providers post to. It translates nothing:
// each path reads the form fields that its provider posts and answers with the markup that the provider's
// ExtractTranslatedText looks for, holding the posted text marked with the posted language pair, such as
// "[en|de] Hello world", so that the library's own form building and page parsing run end to end.
// Usage: StandInServices.exe PORT  (listens on http://127.0.0.1:PORT/)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace Melvefen.Cliptrans.Stubs
{
	public static class StandInServices
	{
		// path: the reply's markup ({0} the marked text; null for plain text), the text field, the language pair's fields
		private static readonly Dictionary<string, string[]> _services = new Dictionary<string, string[]>
		{
			{ "/google", new string[] { "<textarea name=q dir=ltr>{0}</textarea>", "text", "langpair" } },
			{ "/sdl", new string[] { null, "srctext", "language" } },
			{ "/babelfish", new string[] { "<tr><td><div style=padding:10px;>{0}</div></td></tr>", "trtext", "lp" } },
			{ "/systran", new string[] { "<textarea name=\"translation\" rows=\"8\">{0}</textarea>", "systran_text", "systran_lp" } },
			{ "/promt", new string[] { "<span id=\"r_text\" name=\"r_text\">{0}</span>", "source", "direction" } },
			{ "/intertran", new string[] { "<textarea rows=\"8\" name=\"translation\">{0}</textarea>", "text", "from", "to" } },
			{ "/worldlingo", new string[] { "<textarea name=\"wl_result\" rows=\"7\" wrap=\"VIRTUAL\" cols=\"25\" onKeyDown='wl_text=\"\"; wl_text.focus(); return true;'\">{0}</textarea>", "wl_text", "wl_srclang", "wl_trglang" } },
			{ "/translatednet", new string[] { "<textarea id=\"txtArea_A\">{0}</textarea>", "text", "s", "t" } },
		};

		public static void Main(string[] args)
		{
			Start(int.Parse(args[0]));
			Console.WriteLine("Stand-in translation services listening on http://127.0.0.1:" + args[0] + "/");
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// Starts answering on http://127.0.0.1:port/ in the background; stop the returned listener to end.
		/// </summary>
		public static HttpListener Start(int port)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Thread thread = new Thread(delegate ()
			{
				while (listener.IsListening)
				{
					try
					{
						Answer(listener.GetContext());
					}
					catch (Exception)
					{
						// a stopped listener or a client gone before its reply
					}
				}
			});
			thread.IsBackground = true;
			thread.Start();
			return listener;
		}

		private static void Answer(HttpListenerContext context)
		{
			string[] service;
			string reply;
			context.Response.ContentType = "text/html; charset=utf-8";
			if (!_services.TryGetValue(context.Request.Url.AbsolutePath, out service))
			{
				context.Response.StatusCode = 404;
				reply = "No service at " + context.Request.Url.AbsolutePath;
			}
			else
			{
				NameValueCollection form;
				using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					form = HttpUtility.ParseQueryString(reader.ReadToEnd(), Encoding.UTF8);
				string[] pair = new string[service.Length - 2];
				for (int i = 0; i < pair.Length; i++)
					pair[i] = form[service[i + 2]];
				string text = form[service[1]];
				if (text == null || Array.IndexOf(pair, null) >= 0)
				{
					context.Response.StatusCode = 400;
					reply = "Missing form field";
				}
				else
				{
					string marked = "[" + string.Join("|", pair) + "] " + text;
					// The reply is only the fragment that the provider's ExtractTranslatedText
					// looks for, not a whole page around it as the real services send.
					if (service[0] == null)
					{
						context.Response.ContentType = "text/plain; charset=utf-8";
						reply = marked;
					}
					else
						reply = string.Format(service[0], marked.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
				}
			}
			byte[] body = Encoding.UTF8.GetBytes(reply);
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
