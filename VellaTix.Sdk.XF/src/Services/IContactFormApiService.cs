using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// Sends a message to the operator's contact form (the rating dialog's feedback).
    /// </summary>
    public interface IContactFormApiService
    {
        Task SendMessageAsync(AddContactMessageArgs args);
    }

    public class AddContactMessageArgs
    {
        public string Email { get; set; }

        public string Content { get; set; }

        public string DeviceKey { get; set; }

        public string ContactMessageTypeCodename { get; set; }

        public string DeviceInfo { get; set; }

        public string AdditionalInfo { get; set; }
    }
}
