/*
 * Chooses the navigation command for a bound item type: "chn" gets a GoToChannelCommand, and any
 * other string gets a GoToAssetCommand, each built by the ICommandFactory resolved from the app's
 * Autofac container.
 */
using System;
using System.Globalization;
using Autofac;
using VellaTix.Sdk.Abstractions.Commands;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Commands;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class GoToCommandConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each call opens a new lifetime scope from AppContainer.Container, even when the
            // value is null, and passes that scope to the factory together with the command name.
            var lifetimeScope = AppContainer.Container.BeginLifetimeScope();
            var commandFactory = lifetimeScope.Resolve<ICommandFactory>();
            
            switch (value as string)
            {
                case null:
                    // A null or non-string value binds no command.
                    return null;
                case "chn":
                    return commandFactory.GetCommand(nameof(GoToChannelCommand), lifetimeScope) as GoToChannelCommand;
                default:
                    return commandFactory.GetCommand(nameof(GoToAssetCommand), lifetimeScope) as GoToAssetCommand;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
