/*
 * Opens a URL string with the platform launcher and reports any failure to Sentry at error level
 * instead of letting it escape.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Extensions;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Commands
{
    public class OpenUriCommand : AsyncCommand<string>
    {
        public async override Task ExecuteAsync(string url)
        {
            try
            {
                // Null, malformed or relative strings make new Uri throw, which the catch reports
                // like a launcher failure.
                await Xamarin.Essentials.Launcher.OpenAsync(new Uri(url));
            }
            catch(Exception e)
            {
                await e.SendToSentryAsync(ErrorLevel.Error);
            }
        }
    }
}
