namespace Dordenor.Common.Contracts
{
    using System;
    using System.Net.Http.Headers;

    /// <summary>
    /// An attribute that can be applied to an entire assembly describing where the application should find
    /// the current version of the .release-notes.json file.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ReleaseNotesAttribute : Attribute
    {
        /// <summary>
        /// Unset until ActualReleasedVersion is assigned, so reading that getter earlier throws.
        /// </summary>
        private Version actualReleasedVersion;

        public ChangeType ChangeType { get; set; }

        public Version TypedVersion => actualReleasedVersion;

        public string ActualReleasedVersion
        {
            get
            {
                return actualReleasedVersion.ToString();
            }

            set
            {
                // Version parsing throws on null or malformed text such as "1".
                actualReleasedVersion = new Version(value);
            }
        }

        public string Description { get; set; }
    }
}
