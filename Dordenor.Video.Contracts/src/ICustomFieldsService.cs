using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
  /// <summary>
  /// Stores and reads custom string fields attached to entities, per language.
  /// </summary>
  public interface ICustomFieldsService
  {
    /// <summary>
    /// Sets custom value for the given field and entity.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="entity">The entity.</param>
    /// <param name="fieldName">Name of the field.</param>
    /// <param name="value">The value.</param>
    /// <param name="language">Defines in what language value is to be stored. If not given will use default language.</param>
    void Set<T>(T entity, string fieldName, string value, string language = "");

    /// <summary>
    /// Gets all custom fields for the given entity.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="entity">The entity.</param>
    /// <param name="language">Defines in what language values are to be fetched. If not given will use default language.</param>
    /// <returns>Dictionary of names and values</returns>
    Dictionary<string, string> Get<T>(T entity, string language = "");

    /// <summary>
    /// Gets all custom fields for the entity.
    /// </summary>
    /// <param name="entityName">Name of the entity.</param>
    /// <param name="id">The entity id.</param>
    /// <param name="language">Defines in what language values are to be fetched. If not given will use default language.</param>
    /// <returns>Dictionary of names and values</returns>
    Dictionary<string, string> Get(string entityName, int id, string language = "");
  }
}
