/*
 * Lists the device form factors, with Unknown as a fallback.
 */
namespace Dordenor.Modules.Mobile.Data
{
    public enum DeviceIdiom
    {
        Phone,
        Tablet,
        Destkop,
        TV,
        Watch,
        Unknown
    }
}
