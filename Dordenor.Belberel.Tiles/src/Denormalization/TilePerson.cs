using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// A person of a tile (cast, crew) with the role they have in it.
    /// </summary>
    public class TilePerson
    {
        [JsonProperty("i")]
        public int Id { get; set; }

        [JsonProperty("c")]
        public string Codename { get; set; }

        [JsonProperty("fn")]
        public string FirstName { get; set; }

        [JsonProperty("ln")]
        public string LastName { get; set; }

        [JsonProperty("rn")]
        public string RoleName { get; set; }

        [JsonProperty("rc")]
        public string RoleCodename { get; set; }

        [JsonProperty("fdsc")]
        public string FunctionDescription { get; set; }
    }
}
