/*
 * Fills this resource dictionary with TV guide sizes, some of them computed from the screen, then
 * loads the XAML part of the dictionary.
 */
using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Pages
{
    public partial class TvGuidePageStyle
    {
        public TvGuidePageStyle()
        {
            // Runs before InitializeComponent so the computed entries already exist when the XAML
            // content is loaded.
            InitStyles(SingletonUtil.Resolve<IScreenDimensionsManager>());
            InitializeComponent ();
        }

        void InitStyles(IScreenDimensionsManager screenDimensionsManager)
        {
            this["OneChannelPageGridWidthTablet"] = screenDimensionsManager.ScreenWidthDIu - 320 - 80;
            
            this["TvGuideTileHeight"] = 72.0;
            this["TvGuidePickerMinimumWidth"] = 130.0;

            var imgWidth = (Device.Idiom == TargetIdiom.Tablet ? 320 : 156) * screenDimensionsManager.DeviceDensity;
            // Height is the width times 0.5625 (16:9), rounded up. A tablet at density 2 gives a
            // 640 by 360 pixel crop.
            var imgHeight = Math.Ceiling(imgWidth * 0.5625);
            this["OneChannelCoverCropParams"] = SizeUtil.GetParamsForServerCrop(ServerCropMethodType.Fill, (int) imgWidth, (int) imgHeight);
        }
    }
}
