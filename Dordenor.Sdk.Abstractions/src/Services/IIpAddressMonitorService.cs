/*
 * Tracks the current IP, publishes IpChangedData through an observable, and has an Init setup
 * call.
 */
using Dordenor.Sdk.Abstractions.Data;
using System;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IIpAddressMonitorService
    {
        IObservable<IpChangedData> WhenIpChanged { get; }

        string CurrentIp { get; set; }

        void Init();
    }
}
