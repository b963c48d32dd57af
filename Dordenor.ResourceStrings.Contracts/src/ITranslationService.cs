/*
 * Declares how translated string values are read and written for an entity, a field and a
 * language. The field is named either by a string or by an expression selecting a string property
 * of an Entity subtype. GetAll returns, per entity id, a TranslationDictionary keyed first by
 * language.
 */
using Dordenor.Common.Data.Contracts.Storage;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dordenor.ResourceStrings.Contracts
{
    public interface ITranslationService
    {
         void Set<T>(T entity, string fieldName, string language, string value);


         string Get<T>(T entity, string fieldName, string language, string defaultValue = null);


         /// <summary>
         /// Identifies the entity by a type name and an integer id rather than by an instance.
         /// </summary>
         string Get(string entityName, int id, string fieldName, string language, string defaultValue = null);


        string Get<TEntity>(TEntity entity, Expression<Func<TEntity, string>> expression, string language = null)  where TEntity : Entity;


        string Get<TEntity>(int entityId, Expression<Func<TEntity, string>> expression, string language = null) where TEntity : Entity;


        string Set<TEntity>(TEntity entity, Expression<Func<TEntity, string>> expression, string language, string value) where TEntity : Entity;


        string Set<TEntity>(int entityId, Expression<Func<TEntity, string>> expression, string language, string value) where TEntity : Entity;


        Dictionary<int, TranslationDictionary> GetAll<TEntity>(List<int> entityIds) where TEntity : Entity;

        Dictionary<int, TranslationDictionary> GetAll<TEntity>(List<int> entityIds, bool includeDefault) where TEntity : Entity;

        void ClearCache(string entityId, string typeName);
    }
}
