/*
 * Describes a movie result: duration, type, year, premiere, custom fields, access level and the
 * transactions that grant or can grant access. It also builds cache key strings for movies.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DebuggerDisplay("Title = {Title}, Codename = {Codename}, OriginalTitle = {OriginalTitle}, Year = {Year}")]
    public class MovieResult : MediaContentResult
    {
        /// <summary>
        /// All five parts go into the key, and both flag sets are written as integers. For example,
        /// ("web", 42, "en", flags 3, flags 0) gives
        /// "entity:VellaTix.Sdk.Abstractions.Contracts.Messages.MovieResult_platform:web_id:42_lang:en_movieflags:3_productflags:0".
        /// </summary>
        public static string CacheId(string platform, int id, string language, MovieFlags movieFlags, ProductFlags productFlags)
        {
            return $"entity:{typeof(MovieResult).FullName}_platform:{platform}_id:{id}_lang:{language}_movieflags:{(int)movieFlags}_productflags:{(int)productFlags}";
        }

        /// <summary>
        /// For example, movie 42 with "pl" gives "MovieService.GetCustomFieldForMovie.42.pl".
        /// </summary>
        public static string CustomFieldCacheKeyForMovieId(int movieId, string language)
        {
            return string.Format("MovieService.GetCustomFieldForMovie.{0}.{1}", movieId, language);
        }

        public string Subtitle { get; set; }

        public TimeSpan? Duration { get; set; }

        public MediaContentType MediaType { get; set; }

        public int? Year { get; set; }

        public DateTimeOffset? PremiereDate { get; set; }

        public Dictionary<string, string> CustomFields { get; set; }

        public Dictionary<string, object> CustomAttributes { get; set; }

        public MovieAccessLevel? AccessLevel { get; set; }

        public EnablingTransactionResult AcquiredWith { get; set; }

        public List<EnablingTransactionResult> CanBeAcquiredWith { get; set; }
    }
}
