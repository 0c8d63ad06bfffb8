using System;

namespace Melvefen.Cliptrans
{
	/// <summary>
	/// Represents a language translation option.
	/// </summary>
    [Serializable]
	public class LanguageOption
	{
		/// <summary>
		/// New options start enabled; only Enabled can change after construction.
		/// </summary>
		private bool _enabled = true;
		private string _optionCode = string.Empty;
		private string _displayName = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageOption"/> class.
		/// </summary>
		/// <param name="optionCode">The option code.</param>
		/// <param name="displayName">The display name.</param>
		public LanguageOption(string optionCode, string displayName)
        {
			// Arguments are stored unchecked, so a null replaces the empty-string default and
			// OptionCode or DisplayName can then return null.
			this._optionCode = optionCode;
			this._displayName = displayName;
		}

		/// <summary>
		/// Gets the option code.
		/// </summary>
		/// <value>The option code.</value>
		public string OptionCode
		{
			get{return _optionCode;}
		}

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>The display name.</value>
		public string DisplayName
		{
			get{return _displayName;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="LanguageOption"/> is enabled.
		/// </summary>
		/// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
		public bool Enabled
		{
			get{return _enabled;}
			set{_enabled = value;}
		}
	}
}
