namespace Dordenor.Common.Contracts.Attributes
{
    using System;

    /// <summary>
    /// Inherited is false and AllowMultiple stays at its default of false, so one location per
    /// assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyRepositoryLocationAttribute : Attribute
    {
        /// <summary>
        /// Stores repository location where assembly should be downloaded.
        /// </summary>
        private string repositoryLocation;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyRepositoryLocationAttribute"/> class.
        /// </summary>
        /// <param name="repositoryLocationParameter">The repository location parameter.</param>
        public AssemblyRepositoryLocationAttribute(string repositoryLocationParameter)
        {
            // Kept exactly as given, with no check for null or format.
            this.repositoryLocation = repositoryLocationParameter;
        }

        /// <summary>
        /// Gets repository location where the assembly is known to exist.
        /// </summary>
        /// <value>
        /// The repository location.
        /// </value>
        public string RepositoryLocation
        {
            get
            {
                return this.repositoryLocation;
            }
        }
    }
}
