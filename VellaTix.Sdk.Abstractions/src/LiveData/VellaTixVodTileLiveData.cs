/*
 * A Realm object, keyed by Id, that stores a VOD tile's type, origin entity id, codename, per-key
 * translated codenames and a fingerprint.
 */
using PropertyChanged;
using Realms;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    [Preserve(AllMembers = true)]
    public class VellaTixVodTileLiveData : RealmObject, IBaseLiveData
    {
        [PrimaryKey, DoNotNotify, Preserve]
        public string Id { get; set; }
        [DoNotNotify, Preserve]
        public string Type { get; set; }
        [DoNotNotify, Preserve]
        public int OriginEntityId { get; set; }
        [DoNotNotify, Preserve]
        public string Codename { get; set; }
        /// <summary>
        /// Getter-only, so Realm supplies the dictionary; change it by editing its entries.
        /// </summary>
        [Preserve]
        public IDictionary<string, string> TranslatedCodenames { get; }
        [DoNotNotify, Preserve]
        public string Fingerprint { get; set; }

        [Preserve] public VellaTixVodTileLiveData() { }
    }
}
