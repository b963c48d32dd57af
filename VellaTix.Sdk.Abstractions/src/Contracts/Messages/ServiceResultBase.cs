/*
 * Obsolete adapter that exposes the Success, Code, MessageCodename and MessageDetails of the
 * inherited Result as flat read/write properties. Getters read straight from Result. Each setter
 * builds a new ServiceResult from the current values with one field replaced and assigns it back,
 * so DisplayMessage and the untouched fields carry over.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Obsolete("Use or create new class derived from ServiceResponse<T>")]
    public class ServiceResultBase : ServiceResponse
    {
        public bool Success
        {
            get => Result.Success;
            set
            {
                // Result is read before it is replaced, so it must already hold a value when any
                // of these setters runs.
                var result = new ServiceResult(value, Result.Code, Result.MessageCodename, Result.MessageDetails, Result.DisplayMessage);
                Result = result;
            }
        }

        public int Code
        {
            get => Result.Code;
            set
            {
                var result = new ServiceResult(Result.Success, value, Result.MessageCodename, Result.MessageDetails, Result.DisplayMessage);
                Result = result;
            }
        }

        public string MessageCodename
        {
            get => Result.MessageCodename;
            set
            {
                var result = new ServiceResult(Result.Success, Result.Code, value, Result.MessageDetails, Result.DisplayMessage);
                Result = result;
            }
        }

        public string MessageDetails
        {
            get => Result.MessageDetails;
            set
            {
                var result = new ServiceResult(Result.Success, Result.Code, Result.MessageCodename, value, Result.DisplayMessage);
                Result = result;
            }
        }
    }
}
