/*
 * Kind of network connection, with Unknown as the zero default.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ConnectionType
    {
        Unknown = 0,
        Cellular3G,
        CellularLte,
        Wifi,
        Lan
    }
}
