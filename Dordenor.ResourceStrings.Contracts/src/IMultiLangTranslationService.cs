using Dordenor.Common.Data.Contracts.Storage;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// Renders a translated property value for a given entity
    /// </summary>
    public interface IMultiLangTranslationService : ITranslationService
    {
        /// <summary>
        /// Sets the translated values for a given entity
        /// </summary>
        /// <typeparam name="TEntity">The type of entity.</typeparam>
        /// <param name="fieldExpression">The expression representing the field that is to be translated</param>
        /// <param name="values">The list of values. These must be for the same field</param>
        void SetRange<TEntity>(Expression<Func<TEntity, string>> fieldExpression, IEnumerable<EntityTranslationModel> values, bool clearCache = false) where TEntity:Entity;
        
        /// <summary>
        /// Sets the translated values for a given entity
        /// </summary>
        /// <typeparam name="TEntity">The type of entity.</typeparam>
        /// <param name="values">The list of translated values</param>
        void SetRange<TEntity>(IEnumerable<EntityTranslationFieldNameModel> values, bool clearCache = false) where TEntity:Entity;
    }
}
