/*
 * Caches continue-content results and their pagination as one Realm record, because the Id default
 * equals PrimaryKeyId and so every new instance shares the same key.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public class GetContinueContentsDto : RealmObject
    {
        public const string PrimaryKeyId = nameof(GetContinueContentsDto);

        [PrimaryKey]
        [PropertyChanged.DoNotNotify]
        public string Id { get; set; } = nameof(GetContinueContentsDto);

        /// <summary>
        /// Getter-only, since Realm supplies and persists the dictionary itself; entries are looked
        /// up by string key.
        /// </summary>
        public IDictionary<string, ContinueResult> ContinueDictionary { get; }

        [PropertyChanged.DoNotNotify]
        public PaginationResult Pagination { get; set; }
    }
}
