// Stand-in for FFImageLoading.Forms.CachedImage and ImageSourceConverter: a Xamarin.Forms Image
// with the extra bindable properties the pages set (placeholders, downsampling, retries, cache
// duration). Nothing is drawn here, so the extra properties only keep their values.
using System;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>
    /// The extra properties below are only stored and read back: unlike FFImageLoading's
    /// CachedImage, nothing here shows the placeholders, retries a failed load RetryCount times
    /// after RetryDelay milliseconds, downsamples, or keeps the image for CacheDuration.
    /// </summary>
    public class CachedImage : Image
    {
        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty TransformPlaceholdersProperty =
            BindableProperty.Create(nameof(TransformPlaceholders), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty BitmapOptimizationsProperty =
            BindableProperty.Create(nameof(BitmapOptimizations), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty RetryCountProperty =
            BindableProperty.Create(nameof(RetryCount), typeof(int), typeof(CachedImage), 3);

        public static readonly BindableProperty RetryDelayProperty =
            BindableProperty.Create(nameof(RetryDelay), typeof(int), typeof(CachedImage), 250);

        public static readonly BindableProperty CacheDurationProperty =
            BindableProperty.Create(nameof(CacheDuration), typeof(TimeSpan?), typeof(CachedImage));

        public ImageSource LoadingPlaceholder
        {
            get => (ImageSource)GetValue(LoadingPlaceholderProperty);
            set => SetValue(LoadingPlaceholderProperty, value);
        }

        public ImageSource ErrorPlaceholder
        {
            get => (ImageSource)GetValue(ErrorPlaceholderProperty);
            set => SetValue(ErrorPlaceholderProperty, value);
        }

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        public bool TransformPlaceholders
        {
            get => (bool)GetValue(TransformPlaceholdersProperty);
            set => SetValue(TransformPlaceholdersProperty, value);
        }

        public bool BitmapOptimizations
        {
            get => (bool)GetValue(BitmapOptimizationsProperty);
            set => SetValue(BitmapOptimizationsProperty, value);
        }

        public int RetryCount
        {
            get => (int)GetValue(RetryCountProperty);
            set => SetValue(RetryCountProperty, value);
        }

        public int RetryDelay
        {
            get => (int)GetValue(RetryDelayProperty);
            set => SetValue(RetryDelayProperty, value);
        }

        /// <summary>XAML gives days ("30"), read by <see cref="DaysTypeConverter"/>.</summary>
        [TypeConverter(typeof(DaysTypeConverter))]
        public TimeSpan? CacheDuration
        {
            get => (TimeSpan?)GetValue(CacheDurationProperty);
            set => SetValue(CacheDurationProperty, value);
        }
    }

    /// <summary>Reads a number of days ("30") as a TimeSpan.</summary>
    public class DaysTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
            => string.IsNullOrWhiteSpace(value) ? (object)null : TimeSpan.FromDays(int.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>A file name or an absolute URI as an ImageSource.</summary>
    public class ImageSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            return Uri.TryCreate(value, UriKind.Absolute, out var uri) && uri.Scheme != "file"
                ? ImageSource.FromUri(uri)
                : ImageSource.FromFile(value);
        }
    }
}

// Imported by the callers with no member used: the namespace only.
namespace FFImageLoading.Forms.Platform
{
    internal static class NamespaceMarker
    {
    }
}
