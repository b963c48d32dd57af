/*
 * Reports screen size in pixels and in density-independent units, normalised by idiom rather than
 * by current orientation. Phones report the longer side as height and the shorter side as width;
 * other idioms report the shorter side as height and the longer side as width.
 */
using Xamarin.Essentials;

using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidScreenDimensionsService : IScreenDimensionsService
    {
        public double GetScreenHeightDIu()
        {
            double screenHeight;

            double heightPixels = Android.App.Application.Context.Resources.DisplayMetrics.HeightPixels;
            double widthPixels = Android.App.Application.Context.Resources.DisplayMetrics.WidthPixels;

            // A phone at 1080 x 2340 px and density 2.625 gives a height of 2340 / 2.625 ≈ 891.4
            // in either orientation.
            if (DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                if (heightPixels < widthPixels)
                {
                    screenHeight = widthPixels / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
                else
                {
                    screenHeight = heightPixels / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
            }
            else
            {
                // A tablet at 2560 x 1600 px and density 2 gives a height of 1600 / 2 = 800,
                // whichever side the display reports as height.
                if (heightPixels > widthPixels)
                {
                    screenHeight = widthPixels / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
                else
                {
                    screenHeight = heightPixels / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
            }

            return screenHeight;
        }

        public double GetScreenWidthDIu()
        {
            double screenWidth;

            double heightPixels = Android.App.Application.Context.Resources.DisplayMetrics.HeightPixels;
            double widthPixels = Android.App.Application.Context.Resources.DisplayMetrics.WidthPixels;

            // Width takes the side opposite to height, so the same phone gives 1080 / 2.625 ≈
            // 411.4.
            if (DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                if (heightPixels < widthPixels)
                {
                    screenWidth = heightPixels / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
                else
                {
                    screenWidth = widthPixels / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
            }
            else
            {
                // For the tablet, the longer side becomes the width: 2560 / 2 = 1280.
                if (heightPixels > widthPixels)
                {
                    screenWidth = heightPixels / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
                else
                {
                    screenWidth = widthPixels / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
            }


            return screenWidth;
        }

        /// <summary>
        /// Applies the same normalisation as the height in units, but without dividing by the
        /// density.
        /// </summary>
        public double GetScreenHeightPx()
        {
            double screenHeight = Android.App.Application.Context.Resources.DisplayMetrics.HeightPixels;
            double widthPixels = Android.App.Application.Context.Resources.DisplayMetrics.WidthPixels;

            if (DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                if (screenHeight < widthPixels)
                {
                    screenHeight = widthPixels;
                }
            }
            else
            {
                if (screenHeight > widthPixels)
                {
                    screenHeight = widthPixels;
                }
            }

            return screenHeight;
        }

        public double GetScreenWidthPx()
        {
            // Unlike the other three methods, this returns the raw current width with no idiom
            // normalisation, so it follows orientation.
            return Android.App.Application.Context.Resources.DisplayMetrics.WidthPixels;
        }
    }
}
