using System;
using System.Collections.Generic;

namespace Melvefen.Cliptrans
{
	/// <summary>
	/// Flexible collection of language translation options.
	/// </summary>
    [Serializable]
    public class LanguageOptionCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageOptionCollection"/> class.
		/// </summary>
		public LanguageOptionCollection()
        {}

		/// <summary>
		/// Adds the specified language option to the collection.
		/// </summary>
		/// <param name="languageOption">The language option to add.</param>
		public void Add(LanguageOption languageOption)
        {
			// Duplicates are not checked. Adding the same option code twice keeps both entries,
			// and lookup by code finds only the first.
			List.Add(languageOption);
		}
		/// <summary>
		/// Adds a new language option with the specified parameter values to the collection.
		/// </summary>
		/// <param name="optionCode">The option code.</param>
		/// <param name="displayName">The display name.</param>
		/// <returns>The added language option.</returns>
		public LanguageOption Add(string optionCode, string displayName)
        {
			// Convenience overload that builds the option and returns it so the caller can keep a
			// reference.
			LanguageOption languageOption = new LanguageOption(optionCode, displayName);
			Add(languageOption);
			return languageOption;
		}

		/// <summary>
		/// Gets the <see cref="Melvefen.Cliptrans.LanguageOption" /> at the specified index.
		/// </summary>
		public LanguageOption this[int index]
		{
			// Throws ArgumentOutOfRangeException outside 0..Count-1.
			get{return (LanguageOption)List[index];}
		}

		/// <summary>
		/// Gets the <see cref="Melvefen.Cliptrans.LanguageOption" /> with the specified option code.
		/// </summary>
		public LanguageOption this[string optionCode]
		{
			get
			{
				// Stays null when no option has the code, so callers must handle a null result.
				LanguageOption instance = null;
                for (int i = 0; i < List.Count; i++)
                {
					LanguageOption loption = (LanguageOption)List[i];
					// Case-sensitive ordinal comparison: "EN_DE" does not match "en_de".
					if (optionCode == loption.OptionCode)
                    {
						instance = loption;
						break;
					}
				}
				return instance;
			}
		}
	}
}
