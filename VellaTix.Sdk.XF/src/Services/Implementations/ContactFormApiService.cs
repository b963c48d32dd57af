using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Services.Implementations;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Posts the rating dialog's feedback to the contact form service ("ContactForm", the method
    /// named after its arguments); the rating service does not read the answer.
    /// </summary>
    public class ContactFormApiService : DordenorApiService, IContactFormApiService
    {
        public ContactFormApiService(AppSettings appSettings, ILifetimeScope scope) : base(appSettings, scope)
        {
        }

        public Task SendMessageAsync(AddContactMessageArgs args)
        {
            return httpClientService.DoPostAsync<AddContactMessageArgs, Dordenor.Common.Contracts.ServiceResultBase>(
                new ApiRequestData<AddContactMessageArgs>("ContactForm/AddContactMessage", args));
        }
    }
}
