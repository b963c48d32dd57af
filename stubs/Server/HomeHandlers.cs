// Part of the backend stand-in (see Program.cs): the contact form the rating dialog posts its
// feedback to. Messages, blank ones too, are kept in the store (ContactMessages) with the caller, when a
// valid token is given.
// The data sets of data.json ("DataSets", named in the README), one of which a test (Store.Use) or
// a run (SERVER_DATA_SET) lays over the data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class Api
    {
        private void RegisterHome()
        {
            On("ContactForm/AddContactMessage", c =>
            {
                store.ContactMessages.Add((store.Now, c.OptionalUser?.Login, c.Str("Email"), c.Str("ContactMessageTypeCodename"), c.Str("Content")));
                return null;
            });
        }
    }

    public static class DataSets
    {
        /// <summary>
        /// Lays the data set <paramref name="name"/> (under "DataSets" in data.json) over the data:
        /// objects key by key, other values replaced. It reaches what the handlers read per call
        /// (the bootstrap's configuration and pages, the pages' sections, banners), not the content
        /// loaded at the start. No name leaves the data as it is.
        /// </summary>
        public static void Use(this Store store, string name)
        {
            if (string.IsNullOrEmpty(name))
                return;
            if (store.Data["DataSets"]?[name] is not JsonObject set)
                throw new ArgumentException($"data.json has no data set '{name}'", nameof(name));
            Merge(store.Data, set);
        }

        private static void Merge(JsonObject data, JsonObject set)
        {
            foreach (var (key, value) in set.ToList())
            {
                if (value is JsonObject part && data[key] is JsonObject whole)
                    Merge(whole, part);
                else
                    data[key] = value?.DeepClone();
            }
        }
    }
}
