using System;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// Days the EPG has programmes for.
    /// </summary>
    public class AvailableDaysDataModel
    {
        public DateTimeOffset From { get; set; }
        public DateTimeOffset To { get; set; }
    }
}
