/*
 * Exposes the main fields of the inherited ServiceResult as flat read-write properties, so code
 * can set Success, Code, MessageCodename or MessageDetails one at a time. ServiceResult keeps
 * those setters private, so each setter here builds a fresh ServiceResult from the current values
 * with one field replaced and assigns it to Result. Reads go straight to Result, which the base
 * constructor fills; if Result is later set to null, every property here throws.
 */
namespace Dordenor.Common.Contracts
{
    using System;

    /// <summary>
    /// Basic contract for result of every service.
    /// </summary>
    [Obsolete("Use or create new class derived from ServiceResponse<T>")]
    public class ServiceResultBase : ServiceResponse
    {
        public bool Success
        {
            get
            {
                return this.Result.Success;
            }

            set
            {
                // The old Result object is left untouched, so another response sharing it, for
                // example through ResultFrom, keeps the previous values.
                this.Result = new ServiceResponse.ServiceResult(
                    success: value,
                    code: Result.Code,
                    messageCodename: this.Result.MessageCodename,
                    messageDetails: this.Result.MessageDetails,
                    displayMessage: this.Result.DisplayMessage);
            }
        }

        public int Code
        {
            get
            {
                return this.Result.Code;
            }

            set
            {
                // Example: with Success true and Code 0, setting Code to 3 yields a new result
                // with Success still true and Code 3.
                this.Result = new ServiceResponse.ServiceResult(
                    success: Result.Success,
                    code: value,
                    messageCodename: this.Result.MessageCodename,
                    messageDetails: this.Result.MessageDetails,
                    displayMessage: this.Result.DisplayMessage);
            }
        }

        public string MessageCodename
        {
            get
            {
                return this.Result.MessageCodename;
            }

            set
            {
                this.Result = new ServiceResponse.ServiceResult(
                    success: this.Result.Success,
                    code: this.Result.Code,
                    messageCodename: value,
                    messageDetails: this.Result.MessageDetails,
                    displayMessage: this.Result.DisplayMessage);
            }
        }

        public string MessageDetails
        {
            get
            {
                return this.Result.MessageDetails;
            }

            set
            {
                this.Result = new ServiceResponse.ServiceResult(
                    success: this.Result.Success,
                    code: this.Result.Code,
                    messageCodename: this.Result.MessageCodename,
                    messageDetails: value,
                    displayMessage: this.Result.DisplayMessage);
            }
        }
    }
}
