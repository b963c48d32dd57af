/*
 * A command message with a name and, in the generic form, typed args. ToString serializes the
 * runtime object, args included, to JSON.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class PlayerCommandData<T> : PlayerCommandData
    {
        public T args { get; set; }
    }

    public class PlayerCommandData
    {
        public string command { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
