namespace Dordenor.Common.Contracts.Tasks
{
    /// <summary>
    /// An interface for writing task progress to backend.
    /// </summary>
    public interface ITaskProgressMonitorService
    {
        /// <summary>
        /// Configures <see cref="ITaskProgressMonitorService"/> for usage. Should be called before <see cref="ITaskProgressMonitorService.SetProgress(double, string)"/>;
        /// </summary>
        /// <param name="taskGroup">The task group to associate the job to.</param>
        /// <param name="taskName">The task (job name) to associate the job to.</param>
        void Configure(string taskGroup, string taskName);

        /// <summary>
        /// Sets the progress (in percents - between 0.0 and 1.0) for a given job.
        /// </summary>
        /// <param name="progress">Progress in percents (between 0.0 and 1.0).</param>
        /// <param name="description">Optional description shown next to progress bar.</param>
        void SetProgress(double progress, string description = default(string));
    }
}
