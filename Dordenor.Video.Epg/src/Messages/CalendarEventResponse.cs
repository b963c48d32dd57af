/*
 * Service response carrying one calendar event as a plain string.
 */
using Dordenor.Common;

namespace Dordenor.Video.Epg.Messages
{
    public class CalendarEventResponse : ServiceResponse
    {
        public string CalendarEvent { get; set; }
    }
}
