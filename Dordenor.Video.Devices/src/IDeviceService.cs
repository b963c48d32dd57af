/*
 * Contract for managing a user's devices: registering, listing, renaming, removing, replacing,
 * rekeying, setting push tokens and checking registration. Each operation takes one args object
 * and returns a response derived from ServiceResponse.
 */
using System;
using Dordenor.Video.Devices.Messages;

namespace Dordenor.Video.Devices
{
    public interface IDeviceService
    {
        /// <summary>
        /// The Obsolete attribute makes each compiled call to AddDevice raise a warning that points
        /// to RegisterDevice.
        /// </summary>
        [Obsolete("Use RegisterDevice instead")]
        AddDeviceResponse AddDevice(AddDeviceArgs args);

        GetDevicesResponse GetDevices(GetDevicesArgs args);

        RemoveDeviceResponse RemoveDevice(RemoveDeviceArgs args);

        SetPushTokenResponse SetPushToken(SetPushTokenArgs args);

        UpdateDeviceResponse UpdateDevice(UpdateDeviceArgs args);

        RegisterDeviceResponse RegisterDevice(RegisterDeviceArgs args);

        ChangeDeviceKeyResponse ChangeDeviceKey(ChangeDeviceKeyArgs args);

        IsDeviceRegisteredResponse IsDeviceRegistered(IsDeviceRegisteredArgs args);

        ReplaceDeviceResponse ReplaceDevice(ReplaceDeviceArgs args);
    }
}
