/*
 * Gives screen sizes in device-independent units and in pixels, reading each one from
 * IScreenDimensionsService on first use and caching it in a nullable field. DeviceDensity is
 * derived from the two cached heights rather than asked of the service.
 */
using System;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    public class ScreenDimensionsManager : IScreenDimensionsManager, VellaTix.Sdk.Abstractions.Services.IScreenDimensionsManager
    {
        protected readonly IScreenDimensionsService screenDimensionsService;
        protected double? screenWidthDIu;
        protected double? screenHeightDIu;
        protected double? screenWidthPx;
        protected double? screenHeightPx;
        protected double? deviceDensity;
        /// <summary>
        /// Double.MaxValue means no cap until a subclass sets a lower value on this protected
        /// field.
        /// </summary>
        protected double maxDeviceDensity = Double.MaxValue;

        public ScreenDimensionsManager(IScreenDimensionsService screenDimensionsService)
        {
            this.screenDimensionsService = screenDimensionsService;
        }

        public double ScreenHeightDIu
        {
            get
            {
                // The service is called only while the field is null, and this class never clears
                // the cached value, so later readings come from the first call.
                if (!screenHeightDIu.HasValue)
                {
                    screenHeightDIu = screenDimensionsService.GetScreenHeightDIu();
                }

                return screenHeightDIu.Value;
            }
        }

        public double ScreenWidthDIu
        {
            get
            {
                if (!screenWidthDIu.HasValue)
                {
                    screenWidthDIu = screenDimensionsService.GetScreenWidthDIu();
                }

                return screenWidthDIu.Value;
            }
        }

        public double ScreenWidthPx
        {
            get
            {
                if (!screenWidthPx.HasValue)
                {
                    screenWidthPx = screenDimensionsService.GetScreenWidthPx();
                }

                return screenWidthPx.Value;
            }
        }

        public double ScreenHeightPx
        {
            get
            {
                if (!screenHeightPx.HasValue)
                {
                    screenHeightPx = screenDimensionsService.GetScreenHeightPx();
                }

                return screenHeightPx.Value;
            }
        }

        public double DeviceDensity
        {
            get
            {
                if (!deviceDensity.HasValue)
                {
                    // For example, a height of 2400 px over 800 DIu gives a density of 3.0.
                    deviceDensity = ScreenHeightPx / ScreenHeightDIu;
                }

                // The cap applies on every read, so a cached density above maxDeviceDensity is
                // kept but never returned. A zero DIu height makes the division infinite, which
                // the cap turns into maxDeviceDensity.
                return Math.Min(deviceDensity.Value, maxDeviceDensity);
            }
        }
    }
}
