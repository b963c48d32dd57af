using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// A recording of the PVR error input.
    /// </summary>
    public class InputRecord
    {
        public string Channel { get; set; }
        public string Title { get; set; }
        public string Time { get; set; }
    }
}
