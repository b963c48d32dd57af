/*
 * Declares the WCF guide service: each operation takes one request message and returns a matching
 * response type, and clients built from this contract see exactly these seven calls.
 */
namespace Dordenor.Video.Epg
{
    using System.ServiceModel;

    using Dordenor.Video.Epg.Messages;

    [ServiceContract]
    public interface IEpgService
    {
        [OperationContract]
        GetProgramsByDayResponse GetProgramsByDay(GetProgramsByDayArgs args);

        [OperationContract]
        GetProgramsResponse GetPrograms(GetProgramsArgs args);

        [OperationContract]
        GetChannelsResponse GetChannels(GetChannelsArgs args);

        [OperationContract]
        GetAvailableDaysResponse GetAvailableDays(GetAvailableDays args);

        [OperationContract]
        GetPpvProgramsResponse GetPpvPrograms(GetPpvProgramsArgs args);

        /// <summary>
        /// Unlike the other operations, this one takes its inputs as two plain parameters instead
        /// of a single message object.
        /// </summary>
        [OperationContract]
        CalendarEventResponse GenerateCalendarEvent(string platformCodename, int programId);

        [OperationContract]
        GetUpdatedDataResponse GetUpdatedData(GetUpdatedDataArgs args);
    }
}
