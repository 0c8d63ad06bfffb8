using System.Text;
using System.Resources;

namespace Melvefen.Cliptrans
{
	/// <summary>
	/// Encapsulates resource strings to allow for easy localization.
	/// </summary>
	public class Resource
    {
		private static ResourceManager _rm;
		/// <summary>
		/// Gets a resource string for the specified identifier.
		/// </summary>
		/// <param name="val">The resource identifier.</param>
		/// <returns>The resource string.</returns>
		public static string GetString(string val)
        {
			// Created on first use without locking; concurrent first calls may each create a
			// manager, and the last assignment is kept.
			if (_rm == null)
				_rm = new ResourceManager("Melvefen.Cliptrans.TranslatorResource",typeof(Resource).Assembly);
			// Returns null for an identifier the resources do not contain.
			return _rm.GetString(val);
        }
	}
}
