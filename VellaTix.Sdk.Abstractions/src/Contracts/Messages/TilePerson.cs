/*
 * Realm-embedded person attached to a tile, serialized to JSON under short keys, with a full name
 * derived from the two name parts.
 */
using Newtonsoft.Json;
using Realms;
using Realms.Schema;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TilePerson: EmbeddedObject
    {
        [JsonProperty("i")]
        [PropertyChanged.DoNotNotify]
        public int Id { get; set; }

        [JsonProperty("c")]
        [PropertyChanged.DoNotNotify]
        public string Codename { get; set; }

        [JsonProperty("fn")]
        [PropertyChanged.DoNotNotify]
        public string FirstName { get; set; }

        [JsonProperty("ln")]
        [PropertyChanged.DoNotNotify]
        public string LastName { get; set; }

        [JsonProperty("rn")]
        [PropertyChanged.DoNotNotify]
        public string RoleName { get; set; }

        [JsonProperty("rc")]
        [PropertyChanged.DoNotNotify]
        public string RoleCodename { get; set; }

        /// <summary>
        /// Joins the two parts with one space and is serialized as "fln". A null part concatenates
        /// as empty, so FirstName "Ana" with a null LastName gives "Ana ", and two nulls give " ".
        /// </summary>
        [JsonProperty("fln")]
        public string FullName { get { return FirstName + " " + LastName; } }

        [JsonProperty("fdsc")]
        [PropertyChanged.DoNotNotify]
        public string FunctionDescription { get; set; }
    }
}
