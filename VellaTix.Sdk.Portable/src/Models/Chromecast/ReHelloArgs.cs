/*
 * Has no members, so it serializes as an empty JSON object.
 */
namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class ReHelloArgs
    {
    }
}
