namespace Dordenor.Sdk.Abstractions.Data
{
    public enum SnackbarLength
    {
        Short,
        Long,
        /// <summary>
        /// Indefinite is listed last; the default value is Short.
        /// </summary>
        Indefinite
    }
}
