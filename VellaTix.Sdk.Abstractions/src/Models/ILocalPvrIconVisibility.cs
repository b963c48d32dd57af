/*
 * Visibility of the delete and schedule actions for local recordings.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ILocalPvrIconVisibility
    {
        bool IsDeleteLocalRecordVisible { get; set; }
        bool IsLocalScheduleRecordVisible { get; set; }
    }
}
