/*
 * Network kinds a device may report; Unknown is 0 and so the default.
 */
namespace Dordenor.Video.Devices.Messages
{
    public enum ConnectionType
    {
        Unknown,
		Cellular3G,
		CellularLte,
        Wifi,
		Lan
    }
}
