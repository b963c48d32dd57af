/*
 * Holds two texts for a blocked device screen, a main message and an optional extra one, each set
 * through SetProperty with ordinal comparison.
 */
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.XF.Models
{
    public class BlockedDeviceModel: BaseModel
    {
        private string _deviceNotAllowedText;
        private string _optionalDisplayMessage;

        public string DeviceNotAllowedText
        {
            get => _deviceNotAllowedText;
            set => SetProperty(ref _deviceNotAllowedText, value, StringComparison.Ordinal);
        }
        /// <summary>
        /// May stay null; nothing here gives it a default value.
        /// </summary>
        public string OptionalDisplayMessage
        {
            get => _optionalDisplayMessage;
            set => SetProperty(ref _optionalDisplayMessage, value, StringComparison.Ordinal);
        }
    }
}
