/*
 * Stores the logged-in user's name, password and custom fields as one JSON entry in
 * Xamarin.Essentials Preferences, under a key built from the app name and API host. Every public
 * method reads or rewrites that whole entry through Read and Write, so a save always replaces
 * everything stored before. The async methods finish synchronously and return completed tasks.
 * When nothing is stored, reads give null or an empty dictionary instead of failing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;
using AppSettings = Dordenor.Sdk.Abstractions.Data.AppSettings;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Keeps the logged-in user's credentials and custom fields (login service, user id...) in the
    /// app's preferences, one entry per app and API host, so that the user stays logged in.
    /// </summary>
    public class CredentialsService : ICredentialsService
    {
        private readonly AppSettings appSettings;

        public CredentialsService(AppSettings appSettings)
        {
            this.appSettings = appSettings;
        }

        /// <summary>
        /// With AppName "App" and ApiHost "host" the key is "App-host-credentials", so different
        /// apps or hosts never share an entry.
        /// </summary>
        private string CredentialsKey => $"{appSettings.AppName}-{appSettings.ApiHost}-credentials";

        public Task<CredentialsContainer> GetCredentialsAsync()
        {
            var stored = Read();
            // Returns a new container holding only the name and password; the custom fields are
            // left out. Returns null when nothing is stored.
            return Task.FromResult(stored == null ? null : new CredentialsContainer { UserName = stored.UserName, Password = stored.Password });
        }

        public Task SaveCredentialsAsync(CredentialsContainer credentials)
        {
            // credentials must not be null, because its properties are read directly.
            return SaveCredentialsAsync(credentials.UserName, credentials.Password);
        }

        public Task SaveCredentialsAsync(string userName, string password)
        {
            // Because Write replaces the whole entry, saving through this overload clears any
            // custom fields saved earlier.
            return SaveCredentialsAsync(userName, password, null);
        }

        public Task SaveCredentialsAsync(string userName, string password, IDictionary<string, string> customFields)
        {
            Write(new StoredCredentials
            {
                UserName = userName,
                Password = password,
                CustomFields = customFields == null ? new Dictionary<string, string>() : new Dictionary<string, string>(customFields)
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Without saved credentials there is nothing to update.
        /// </summary>
        public Task UpdatePasswordAsync(string newPassword)
        {
            var stored = Read();
            if (stored != null)
            {
                // Keeps the stored user name and custom fields and replaces only the password.
                stored.Password = newPassword;
                Write(stored);
            }

            return Task.CompletedTask;
        }

        public Task<string> GetCustomPropertyAsync(string key)
        {
            string value = null;
            // When nothing is stored, or the key is missing, value stays null and null is
            // returned.
            Read()?.CustomFields?.TryGetValue(key, out value);
            return Task.FromResult(value);
        }

        public Task<IDictionary<string, string>> ReadAllCustomPropertiesAsync()
        {
            // The dictionary returned comes from this read; changing it does not change what is
            // stored.
            IDictionary<string, string> fields = Read()?.CustomFields ?? new Dictionary<string, string>();
            return Task.FromResult(fields);
        }

        public void DeleteCredentials()
        {
            // The entry is set to null, which Read treats the same as no saved credentials.
            Preferences.Set(CredentialsKey, (string)null);
        }

        private StoredCredentials Read()
        {
            var json = Preferences.Get(CredentialsKey, null);
            // A missing or empty entry gives null; otherwise the JSON is parsed with
            // Newtonsoft.Json.
            return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<StoredCredentials>(json);
        }

        private void Write(StoredCredentials credentials)
        {
            Preferences.Set(CredentialsKey, JsonConvert.SerializeObject(credentials));
        }

        /// <summary>
        /// Shape of the stored JSON. Newtonsoft.Json uses these property names as keys, so renaming
        /// a property leaves that value unread in entries saved before the rename.
        /// </summary>
        private class StoredCredentials
        {
            public string UserName { get; set; }

            public string Password { get; set; }

            public Dictionary<string, string> CustomFields { get; set; }
        }
    }
}
