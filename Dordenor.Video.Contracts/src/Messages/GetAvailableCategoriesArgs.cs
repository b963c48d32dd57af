namespace Dordenor.Video.Contracts.Messages
{
    public class GetAvailableCategoriesArgs : GetMoviesArgs
    {
        /// <summary>
        /// If we need a new parameter in GetCategories result set: MoviesCount - number of movies in the category
        /// </summary>
        public bool? IncludeCategoriesMovieCountInResult { get; set; }

        /// <summary>
        /// If we need to return results for specified category types only or all if null
        /// </summary>
        public string[] CategoryTypeCodenames { get; set; }
    }
}
