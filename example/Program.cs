/*
 * Prints a translation of the second argument using the language option in the first, via the
 * manager or a provider named by a third argument; exits 0 after printing, 1 on too few arguments
 * or an unknown provider.
 */
using System;

namespace Melvefen.Cliptrans.Example
{
	/// <summary>
	/// Translates text through the providers that App.config lists.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("Usage: Melvefen.Cliptrans.Example.exe LANGUAGE_OPTION TEXT [PROVIDER_NAME]");
				Console.WriteLine("  e.g. Melvefen.Cliptrans.Example.exe \"en|de\" \"Hello world\"");
				Console.WriteLine("       Melvefen.Cliptrans.Example.exe en#de \"Hello world\" InterTranCliptransProvider");
				return 1;
			}
			if (args.Length < 3)
			{
				Console.WriteLine(CliptransManager.Translate(args[0], args[1]));
				return 0;
			}
			CliptransProvider provider = CliptransManager.Providers[args[2]];
			// A null lookup result is reported as a missing provider instead of calling Translate
			// on it.
			if (provider == null)
			{
				Console.WriteLine("No provider named " + args[2] + " in the config.");
				return 1;
			}
			Console.WriteLine(provider.Translate(args[0], args[1]));
			return 0;
		}
	}
}
