#region references

using System;
using Dordenor.Common;
using Newtonsoft.Json;

#endregion

namespace VellaTix.Contracts.Messages
{
    /// <summary>
    /// Ответ на запрос аутентификации
    /// </summary>
    public class AuthenticateResponse : ServiceResponse
    {
        /// <summary>
        /// Токен
        /// </summary>
        [JsonProperty(PropertyName = "lt")]
        public string Token { get; set; }

        /// <summary>
        /// Id пользователя
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int UserId { get; set; }

        /// <summary>
        /// Время окончания жизни токена
        /// </summary>
        [JsonProperty(PropertyName = "ltet")]
        public DateTimeOffset TokenExpirationTime { get; set; }

        /// <summary>
        /// Новый ли пользователь
        /// </summary>
        [JsonProperty(PropertyName = "isnw")]
        public bool IsNew { get; set; }

        /// <summary>
        /// Требуется ли активация
        /// </summary>
        [JsonProperty(PropertyName = "ar")]
        public bool ActivationRequired { get; set; }

        /// <summary>
        /// Профиль активного пользователя
        /// </summary>
        [JsonProperty(PropertyName = "ap")]
        public GetProfileResponse Profile { get; set; }

        /// <summary>
        /// Новый токен обновления
        /// </summary>
        [JsonProperty(PropertyName = "rtr")]
        public RefreshTokenResult RefreshToken { get; set; }
    }
}
