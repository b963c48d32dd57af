/*
 * Timetable periods: Daily, Weekly or Monthly, with Daily as the default value 0.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum TimetableOption
	{
		Daily	= 0,
		Weekly	= 1,
		Monthly	= 2
	}
}
