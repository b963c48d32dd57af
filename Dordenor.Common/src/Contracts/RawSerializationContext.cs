namespace Dordenor.Common.Contracts
{
    /// <summary>
    /// Allows to store thread/context bound information to inform services that something wants to be serialized
    /// via raw json.
    /// </summary>
    public class RawSerializationContext
    {
        /// <summary>
        /// AsyncLocal flows the flag to awaited continuations, and a value set inside a child flow
        /// does not reach the parent.
        /// </summary>
        private static System.Threading.AsyncLocal<bool?> requireRawSerialization = new System.Threading.AsyncLocal<bool?>();

        /// <summary>
        /// Gets or sets a value indicating whether raw serialization should be used.
        /// </summary>
        /// <remarks>
        /// This uses async context, so you can flow it everywhere!
        /// </remarks>
        public static bool? RequireRawSerialization
        {
            get
            {
                return requireRawSerialization.Value;
            }

            set
            {
                requireRawSerialization.Value = value;
            }
        }
    }
}
