/*
 * Caches recording results and pagination as one Realm record under a fixed key, and reports
 * through IExpirationItem whether that cached copy is past its expiration time.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public class GetRecordingsDto : RealmObject, IExpirationItem
    {
        public const string PrimaryKeyId = nameof(GetRecordingsDto);

        [PrimaryKey]
        [PropertyChanged.DoNotNotify]
        public string Id { get; set; } = nameof(GetRecordingsDto);

        public IDictionary<string, GetRecordingsResponse.RecordingResult> RecordingsDictionary { get; }

        [PropertyChanged.DoNotNotify]
        public PaginationResult Pagination { get; set; }

        [PropertyChanged.DoNotNotify]
        public DateTimeOffset ExpirationTime { get; set; }

        /// <summary>
        /// Strict comparison: when now equals ExpirationTime the record still counts as fresh; an
        /// unset default ExpirationTime is expired for any later now.
        /// </summary>
        public bool IsExpired(DateTimeOffset now) => ExpirationTime < now;
    }
}
