/*
 * Maps recording errors to a PvrErrorAction. One method takes an error codename and the list of
 * conflicting recordings, and the other takes a full-fail flag and the input record of a delete.
 */
using ConflictingRecording = Dordenor.Video.Pvr.Messages.ConflictingRecording;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using VellaTix.Sdk.Abstractions.Contracts.Messages;
    using VellaTix.Sdk.Abstractions.Data;

    public interface IHandlePvrErrorsService
    {
        Task<PvrErrorAction> HandlePvrErrorAsync(string errorCodename, List<ConflictingRecording> conflictRecordings);
        Task<PvrErrorAction> HandlePvrDeleteErrorAsync(bool fullFail, InputRecord inputRecord);
    }
}
