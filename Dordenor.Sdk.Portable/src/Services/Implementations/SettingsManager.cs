using System;
using System.Collections.Generic;
using System.Globalization;
using Dordenor.Sdk.Abstractions.Services;
using Newtonsoft.Json.Linq;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The server settings (key to value, as the bootstrap response delivers them). Values keep
    /// their JSON form and are converted on reading: JSON objects and arrays through JToken, plain
    /// values through Convert. Also serves the VellaTix interface, which is the same contract.
    /// </summary>
    public class SettingsManager : ISettingsManager, VellaTix.Sdk.Abstractions.Services.ISettingsManager
    {
        private Dictionary<string, object> settings = new Dictionary<string, object>();

        /// <summary>
        /// Null for a missing key.
        /// </summary>
        public object GetSetting(string key)
        {
            var current = settings;
            return key != null && current.TryGetValue(key, out var value) ? value : null;
        }

        public T GetSetting<T>(string key)
        {
            return GetSetting(key, default(T));
        }

        /// <summary>
        /// The default comes back for a missing key, a null value or a value that does not convert
        /// to T.
        /// </summary>
        public T GetSetting<T>(string key, T defaultValue)
        {
            var value = GetSetting(key);
            if (value == null)
            {
                return defaultValue;
            }

            try
            {
                if (value is T typed)
                {
                    return typed;
                }

                if (value is JToken token)
                {
                    return token.ToObject<T>();
                }

                var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Replaces all settings; a null dictionary leaves none.
        /// </summary>
        public void SetSettings(Dictionary<string, object> settings)
        {
            this.settings = settings != null
                ? new Dictionary<string, object>(settings)
                : new Dictionary<string, object>();
        }
    }
}
