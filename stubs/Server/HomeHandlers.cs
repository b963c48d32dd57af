// Part of the backend stand-in (see Program.cs): the contact form the rating dialog posts its
// feedback to. Messages are kept in memory with the caller, when a valid token is given.
using System;
using System.Collections.Generic;

namespace Server
{
    public sealed partial class Api
    {
        /// <summary>The contact messages received in this run.</summary>
        public List<(DateTimeOffset Date, string Login, string Email, string Type, string Content)> ContactMessages { get; } =
            new List<(DateTimeOffset, string, string, string, string)>();

        private void RegisterHome()
        {
            On("ContactForm/AddContactMessage", c =>
            {
                var content = c.Str("Content");
                if (string.IsNullOrWhiteSpace(content))
                    throw new ApiError(2, "validation_failed", "The message is empty.");
                ContactMessages.Add((store.Now, c.OptionalUser?.Login, c.Str("Email"), c.Str("ContactMessageTypeCodename"), content));
                return null;
            });
        }
    }
}
