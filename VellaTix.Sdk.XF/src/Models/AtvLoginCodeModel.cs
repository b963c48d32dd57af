/*
 * Holds the bindable state of a login code screen: the code, its expected length, a device name
 * and an interval, each passed to SetProperty when set.
 */
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.XF.Models
{
    public class AtvLoginCodeModel : BaseModel
    {
        /// <summary>
        /// Starts as an empty string rather than null, so reading LoginCode before the first
        /// assignment yields an empty value.
        /// </summary>
        private string _loginCode = string.Empty;
        private int _loginCodeLength;
        private string _deviceName;
        private int _interval;

        /// <summary>
        /// Not checked against LoginCode.Length; the two are set separately.
        /// </summary>
        public int LoginCodeLength
        {
            get => _loginCodeLength;
            set => SetProperty(ref _loginCodeLength, value);
        }

        public string DeviceName
        {
            get => _deviceName;
            set => SetProperty(ref _deviceName, value, StringComparison.Ordinal);
        }

        public string LoginCode
        {
            get => _loginCode;
            set => SetProperty(ref _loginCode, value, StringComparison.Ordinal);
        }

        public int Interval
        {
            get => _interval;
            set => SetProperty(ref _interval, value);
        }
    }
}
