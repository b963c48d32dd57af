using IpChangedData = Dordenor.Sdk.Abstractions.Data.IpChangedData;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using Data;

    /// <summary>
    /// Detects changes of the device's public IP.
    /// </summary>
    public interface IIpAddressMonitorService
    {
        IObservable<IpChangedData> WhenIpChanged { get; }

        /// <summary>
        /// Settable so a known address can be seeded before monitoring starts.
        /// </summary>
        string CurrentIp { get; set; }

        /// <summary>
        /// If not invoked, <see cref="WhenIpChanged"/> stream won't post any events.
        /// </summary>
        void Init();
    }
}
