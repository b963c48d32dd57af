using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Movie details; the cache ids must include every parameter that changes the loaded data.
    /// </summary>
    [DebuggerDisplay("Title = {Title}, Codename = {Codename}, OriginalTitle = {OriginalTitle}, Year = {Year}")]
    public class MovieResult : MediaContentResult
    {
        public string Subtitle { get; set; }
        public TimeSpan? Duration { get; set; }
        public MediaContentType MediaType { get; set; }
        public int? Year { get; set; }
        public Dictionary<string, string> CustomFields { get; set; }
        public Dictionary<string, object> CustomAttributes { get; set; }
        public MovieAccessLevel? AccessLevel { get; set; }
        public EnablingTransactionResult AcquiredWith { get; set; }
        public List<EnablingTransactionResult> CanBeAcquiredWith { get; set; }

        /// <summary>
        /// Generuje id movie na potrzeby cachowania w redisie GetMovieById
        /// </summary>
        /// <param name="platform">Platforma</param>
        /// <param name="id">Id movie</param>
        /// <param name="language">Język pobierania</param>
        /// <param name="movieFlags">Dodatkowe flagi dla pobierania z bazy</param>
        /// <param name="productFlags">Dodatkowe flagi dla pobierania produktow dla filmu</param>
        /// <returns>id do cachowania</returns>
        public static string CacheId(
            string platform,
            int id,
            string language,
            MovieFlags movieFlags,
            ProductFlags productFlags)
        {
            // Flags are cast to int, so "Title|Year" is stored as a number; changing the format
            // invalidates existing entries.
            return $"entity:{typeof(MovieResult).FullName}_platform:{platform}_id:{id}_lang:{language}_movieflags:{(int)movieFlags}_productflags:{(int)productFlags}";
        }

        public static string CustomFieldCacheKeyForMovieId(int movieId, string language)
        {
            // The string is already interpolated, so string.Format only sees braces produced by
            // the values; a brace in language can make it throw.
            return string.Format($"MovieService.GetCustomFieldForMovie.{movieId}.{language}");
        }

        public DateTimeOffset? PremiereDate { get; set; }
    }
}
