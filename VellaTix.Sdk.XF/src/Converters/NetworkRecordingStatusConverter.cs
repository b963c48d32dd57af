/*
 * Turns a RecordingStatus into a localized label through IStringsService, using the
 * network-recording message keys. LocalRecordingStatusConverter maps the same statuses to the keys
 * with the Local suffix.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class NetworkRecordingStatusConverter : IValueConverter
    {
        /// <summary>
        /// Resolved once when the converter is created and reused for every Convert call.
        /// </summary>
        private readonly IStringsService stringService;

        public NetworkRecordingStatusConverter()
        {
            stringService = SingletonUtil.Resolve<IStringsService>();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string label = string.Empty;
            // A null value, any other value type, or a status other than New and Viewed leaves the
            // label as an empty string.
            if (value is RecordingStatus)
            {
                var recordingStatus = (RecordingStatus)value;

                switch (recordingStatus)
                {
                    case RecordingStatus.New:
                        label = stringService.Format("sdk.scheduleSucces");
                        break;

                    case RecordingStatus.Viewed:
                        label = stringService.Format("sdk.auditionWasRecorded");
                        break;
                }
            }
            return label;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
