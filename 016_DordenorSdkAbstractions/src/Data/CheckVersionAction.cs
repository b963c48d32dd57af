namespace Dordenor.Sdk.Abstractions.Data
{
    public enum CheckVersionAction
    {
        /// <summary>
        /// Starts at 1, so the default value 0 matches no member.
        /// </summary>
        Ok = 1,

        Info = 2,

        ForceUpdate = 3
    }
}
