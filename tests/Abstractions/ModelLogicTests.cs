/*
 * Checks that MediaContentResult.Title gives the translated text only when message translation is
 * on and the UI culture's language has an entry in Translations, and otherwise falls back to the
 * plain title. The test changes process-wide state, the thread's UI culture and a static flag, and
 * the finally block puts both back.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Xunit;

namespace Tests.Abstractions
{
    public class ModelLogicTests
    {
        [Fact]
        public void TitlesAreTranslatedOnlyWhenTranslationIsOnAndHasTheLanguage()
        {
            // Saved as one tuple so the finally block can restore the culture and the static
            // switch together, since other tests may read them.
            var previous = (Thread.CurrentThread.CurrentUICulture, TranslationHelper.EnableMassagesTranslation);
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                var content = new MediaContentResult { Title = "News" };
                // Keyed by the two-letter language "de"; the test expects the de-DE culture set
                // above to find this entry.
                content.Translations = new TranslationDictionary { ["de"] = new Dictionary<string, string> { ["Title"] = "Nachrichten" } };

                TranslationHelper.EnableMassagesTranslation = false;
                Assert.Equal("News", content.Title);
                TranslationHelper.EnableMassagesTranslation = true;
                Assert.Equal("Nachrichten", content.Title);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                Assert.Equal("News", content.Title);
            }
            finally
            {
                (Thread.CurrentThread.CurrentUICulture, TranslationHelper.EnableMassagesTranslation) = previous;
            }
        }
    }
}
