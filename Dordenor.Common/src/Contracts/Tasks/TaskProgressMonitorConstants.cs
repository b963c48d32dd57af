namespace Dordenor.Common.Contracts.Tasks
{
    /// <summary>
    /// Job data keys used to report task progress.
    /// </summary>
    public class TaskProgressMonitorConstants
    {
        /// <summary>
        /// Key to <see cref="System.Double"/> representing progress shown to user.
        /// </summary>
        public const string JobDataProgressKey = "Progress";

        /// <summary>
        /// Key to <see cref="System.String"/> representing optional description beside progress bar.
        /// </summary>
        public const string JobDataDescriptionKey = "Description";
    }
}
