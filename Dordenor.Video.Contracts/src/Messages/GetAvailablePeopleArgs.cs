namespace Dordenor.Video.Contracts.Messages
{
    public class GetAvailablePeopleArgs : GetMoviesArgs
    {
        /// <summary>
        /// If we need to return results for specified roles only or all if null
        /// </summary>
        public string[] RolesCodenames { get; set; }
    }
}
