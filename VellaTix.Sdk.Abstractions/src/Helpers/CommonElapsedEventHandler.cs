/*
 * Event delegate that takes the sender and an aliased CommonElapsedEventArgs payload.
 */
using CommonElapsedEventArgs = Dordenor.Sdk.Abstractions.Helpers.CommonElapsedEventArgs;
namespace VellaTix.Sdk.Abstractions.Helpers
{
    public delegate void CommonElapsedEventHandler(object sender, CommonElapsedEventArgs e);
}
