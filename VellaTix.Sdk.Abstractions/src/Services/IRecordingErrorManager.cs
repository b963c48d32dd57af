using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	/// <summary>Serice for display errors which can describes problems with Pvr</summary>
	public interface IRecordingErrorManager
	{
		/// <summary>Display error for user</summary>
		/// <param name="errorCodename">Codename from EPG update response</param>
		/// <param name="scheduleRecordingResult">Epg program response with startTime, stopTime and codename</param>
		Task HandleErrorAsync(string errorCodename, ScheduleRecordingResult scheduleRecordingResult = null);
	}
}
