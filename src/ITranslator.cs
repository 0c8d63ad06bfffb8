/*
 * Declares the contract for a named translator that turns text into a chosen language option,
 * either synchronously or asynchronously through a WebClient, plus a delegate for completion
 * handlers.
 */
using System.Net;

namespace Melvefen.Cliptrans
{
    public interface ITranslator
    {
        string Name { get; }

        LanguageOptionCollection LanguageOptions { get; }
        string Url { get; set; }
        
        bool IsBusy { get; }
        WebClient Client { get; }

        string Translate(string languageOption, string text);
        /// <summary>
        /// Returns nothing itself, so callers rely on IsBusy and CancelAsync to track or stop the
        /// pending call.
        /// </summary>
        void TranslateAsync(string languageOption, string text);
        void CancelAsync();
    }

    public delegate void TranslationCompletedEventHandler(object sender, TranslationCompletedEventArgs e);    
}
