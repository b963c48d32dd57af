using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using Xunit;

namespace Tests.Abstractions
{
    public class ModelLogicTests
    {
        [Fact]
        public void ATileModelNotifiesOnlyWhenAValueChanges()
        {
            var tile = new BaseTileModel();
            var changed = new List<string>();
            tile.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

            tile.Codename = "news";
            tile.Codename = "news";
            tile.TileWidth = 120;
            tile.TileWidth = 120;

            Assert.Equal(new[] { nameof(BaseTileModel.Codename), nameof(BaseTileModel.TileWidth) }, changed);
        }

        [Fact]
        public void TileArgumentsTakeTypeAndEntityFromTheTileId()
        {
            var args = new BaseTileArgs("vod.42", null, "film", null, 0);
            Assert.Equal(("vod", 42), (args.Type, args.OriginEntityId));

            var given = new BaseTileArgs("vod.42", "ser", "film", null, 7);
            Assert.Equal(("ser", 7), (given.Type, given.OriginEntityId));
        }

        [Fact]
        public void TitlesAreTranslatedOnlyWhenTranslationIsOnAndHasTheLanguage()
        {
            var previous = (Thread.CurrentThread.CurrentUICulture, TranslationHelper.EnableMassagesTranslation);
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                var content = new MediaContentResult { Title = "News" };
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
