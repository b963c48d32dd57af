/*
 * Provides pooled grid tiles and a learning status for early tile creation. At construction it
 * reads a JSON list of first-screen tile definitions from Preferences and sets LearningStatus. The
 * status is Learning when nothing is stored and Prepared otherwise. GetTile hands out a pooled
 * tile of the exact requested type and removes it from the pool.
 */
using System;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Abstractions = VellaTix.Sdk.Abstractions.Definitions;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    public class EarlyTilePool : IEarlyTilePool
    {
        private readonly IDefaultEarlyTilePoolDefiniton defaultEarlyTilePoolDefiniton;
        private const string EarlyTilesPoolDefinitionKey = "EarlyTilesPoolDefinitionKey";

        /// <summary>
        /// This list stays empty unless the stored definition deserializes into at least one entry.
        /// </summary>
        private readonly List<EarlyTilePoolDefinitionModel> firstScreenTiles = new List<EarlyTilePoolDefinitionModel>();
        private readonly HashSet<FastCell> tilesPool = new HashSet<FastCell>();

        public EarlyTilePool(IDefaultEarlyTilePoolDefiniton defaultEarlyTilePoolDefiniton)
        {
            this.defaultEarlyTilePoolDefiniton = defaultEarlyTilePoolDefiniton;
            string tilePoolDefinition = Preferences.Get(EarlyTilesPoolDefinitionKey, string.Empty);

            try
            {
                // A blank stored value returns before parsing, with the status set to Learning.
                if (string.IsNullOrWhiteSpace(tilePoolDefinition))
                {
                    LearningStatus = LearningStatus.Learning;
                    return;
                }

                // This local shadows the field, so the field is only set through the explicit this
                // reference below.
                var firstScreenTiles = JsonConvert.DeserializeObject<EarlyTilePoolDefinitionModel[]>(tilePoolDefinition);

                if (firstScreenTiles != null && firstScreenTiles.Any())
                {
                    this.firstScreenTiles = firstScreenTiles.ToList();
                }

                // A definition that parses to null or to an empty array still counts as Prepared,
                // with an empty tile list.
                LearningStatus = LearningStatus.Prepared;
            }
            catch (Exception e)
            {
                // Clearing the stored key means the next construction sees a blank value and
                // starts in Learning, while this instance reports Prepared.
                Preferences.Set(EarlyTilesPoolDefinitionKey, string.Empty);
                System.Console.WriteLine(e);
                LearningStatus = LearningStatus.Prepared;
            }
        }

        public LearningStatus LearningStatus { get; set; }

        public void LearnFirstScreenTiles(Type tileType)
        {
        }

        public void StartLearningProcessIfPossible()
        {
        }

        public FastCell GetTile(Type typeOfTile)
        {

            // The match is on the exact runtime type, so a subclass of typeOfTile is not returned.
            // When several tiles match, HashSet order decides which one is taken.
            var tileFromPool = tilesPool.FirstOrDefault(t => t.GetType() == typeOfTile);
            if (tileFromPool != null)
            {
                // Removing the tile ensures each pooled instance is handed out at most once. When
                // nothing matches, null is returned.
                this.tilesPool.Remove(tileFromPool);
            }

            return tileFromPool;
        }

        public async Task InitPoolAsync()
        {
        }
    }
}
