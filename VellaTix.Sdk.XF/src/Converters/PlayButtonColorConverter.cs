/*
 * Chooses a play button colour from a PlayButtonType, read from the value's string form. An
 * optional bool parameter marks live content. Colours come from application resources, and two of
 * them are looked up through resource names that subclasses can override.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Data;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class PlayButtonColorConverter : IValueConverter
    {
        /// <summary>
        /// Subclasses can override these keys to change the disabled and past-asset colours while
        /// keeping the state mapping.
        /// </summary>
        protected virtual string DisabledResourceName { get; } = "ColorTextDisabled";
        protected virtual string PastResourceName { get; } = "ColorPrimary";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string? input = value?.ToString();
            // Null, empty or whitespace input gives a transparent colour.
            if (string.IsNullOrWhiteSpace(input))
                return Color.Transparent;

            // Parsing ignores case. Numeric strings also parse, so an undefined number such as
            // "99" reaches the default arm and returns transparent.
            if (!Enum.TryParse(typeof(PlayButtonType), input, true, out var state))
                return Color.Transparent;

            // For live content, the outside-play and last-frame states are rewritten to None and
            // so render transparent. A parameter that isn't "true" or "false" leaves the state as
            // it is.
            if (bool.TryParse(parameter?.ToString(), out bool isLive) && isLive &&
                state is PlayButtonType.PlayOutside or PlayButtonType.PlayingLastFrame or PlayButtonType.LoadingLastFrame)
            {
                state = PlayButtonType.None;
            }

            return state switch
            {
                PlayButtonType.None
                    => Color.Transparent,
                PlayButtonType.Play or PlayButtonType.PlayOutside
                    => Application.Current.Resources[PastResourceName],
                PlayButtonType.PlayStop or PlayButtonType.Resume or PlayButtonType.PlayingLastFrame or PlayButtonType.LoadingLastFrame
                    => Application.Current.Resources["ColorSecondary"],
                PlayButtonType.PlaySegmentStatus
                    => Application.Current.Resources[DisabledResourceName],
                _
                    => Color.Transparent
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
