namespace Dordenor.Common.Data.Contracts.Storage
{
    /// <summary>
    /// Base of the stored entities whose fields can be translated (see ITranslationService).
    /// </summary>
    public abstract class Entity
    {
    }
}
