/*
 * Finds named views on the current page and reads or changes their size through the device
 * measurements provider. SetContainerMeasurements stores a container's measured size under its
 * name before applying the new width and height requests. ResetContainerMeasurementsOnMainThread
 * later writes that stored size back. The stored sizes are kept per instance and looked up by name
 * alone, so the same name on another page maps to the same entry. The scroll and scaled variants
 * start from the plain container measurements and adjust them.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class PlayerMeasurementsProvider : IPlayerMeasurementsProvider
    {
        private readonly IDeviceXFMeasurementsProvider deviceMeasurementsProvider;
        private readonly INavigationService navigationService;

        /// <summary>
        /// Holds the size each container had before its first resize. Entries are added only by
        /// SetContainerMeasurements and never removed, so a later reset for the same name always
        /// restores that first size.
        /// </summary>
        private readonly IDictionary<string, PlayerMeasurements> originalContainerMeasurements =
            new Dictionary<string, PlayerMeasurements>();

        public PlayerMeasurementsProvider(
            IDeviceXFMeasurementsProvider deviceMeasurementsProvider,
            INavigationService navigationService)
        {
            this.deviceMeasurementsProvider = deviceMeasurementsProvider;
            this.navigationService = navigationService;
        }

        public PlayerMeasurements GetDeviceMeasurements()
        {
            return deviceMeasurementsProvider.GetDeviceMeasurements();
        }

        public PlayerMeasurements GetRealDeviceMeasurements()
        {
            return deviceMeasurementsProvider.GetRealDeviceMeasurements();
        }

        public PlayerMeasurements GetContainerMeasurements(string containerName)
        {
            // Returns empty measurements when the named view is not on the current page.
            var container = navigationService.CurrentPage?.FindByName<View>(containerName);

            if (container == null)
            {
                return new PlayerMeasurements();
            }

            var measurements = deviceMeasurementsProvider.GetContainerMeasurements(container);

            return measurements;
        }

        public PlayerMeasurements GetContainerMeasurementsIncludingScroll(string containerName, string scrollViewName)
        {
            var container = navigationService.CurrentPage?.FindByName<View>(containerName);
            var scrollView = navigationService.CurrentPage?.FindByName<ScrollView>(scrollViewName);

            // A missing container still gives empty measurements here, and the scroll offset below
            // is then added to their Top.
            var measurements = container != null
                ? deviceMeasurementsProvider.GetContainerMeasurements(container)
                : new PlayerMeasurements();

            if (scrollView != null)
            {
                // Adds the scroll offset, so Top is measured against the content rather than the
                // visible viewport. The sum is rounded to a whole unit.
                measurements.Top = Math.Round(measurements.Top + scrollView.ScrollY);
            }

            return measurements;
        }

        public PlayerMeasurements GetScaledContainerMeasurements(string containerName)
        {
            // Goes through GetContainerMeasurements, so a missing container yields empty
            // measurements that are then scaled the same way.
            var measurements = GetContainerMeasurements(containerName);

            // The height is forced to 16:9 from the width. For example, a width of 320 gives a
            // height of 180.
            return new PlayerMeasurements
            {
                Left = measurements.Left,
                Top = measurements.Top,
                Rotation = measurements.Rotation,
                Width = measurements.Width,
                Height = measurements.Width * 9 / 16
            };
        }

        public void SetContainerMeasurements(string containerName, PlayerMeasurements measurements)
        {
            var container = navigationService.CurrentPage?.FindByName<View>(containerName);

            if (container == null)
            {
                return;
            }

            // Read before the new requests are assigned, so the stored entry is the size from
            // before this resize.
            var oldMeasurements = deviceMeasurementsProvider.GetContainerMeasurements(container);

            Logger.WriteLine($"Setting Player Measurements for: {containerName} w:{measurements.Width} h: {measurements.Height}");

            // Only the first size seen per name is kept, so a reset returns to the size from
            // before any resize, not just the previous one.
            if (!originalContainerMeasurements.ContainsKey(containerName))
            {
                originalContainerMeasurements.Add(containerName, oldMeasurements);
            }

            // These set layout requests rather than final bounds, so the view's actual size is
            // decided when the page lays out again.
            container.WidthRequest = measurements.Width;
            container.HeightRequest = measurements.Height;
        }

        /// <summary>
        /// Does not switch threads itself and sets view properties directly, so it has to be called
        /// on the main thread.
        /// </summary>
        public void ResetContainerMeasurementsOnMainThread(string containerName)
        {
            View container = null;

            try
            {
                // A page lookup that throws InvalidOperationException is treated like a missing
                // container.
                container = navigationService.CurrentPage?.FindByName<View>(containerName);
            }
            catch (InvalidOperationException)
            {
                //Ignore
            }

            if (container == null)
            {
                return;
            }

            // A name that was never passed to SetContainerMeasurements has no entry, so the view
            // is left at its current size.
            if (originalContainerMeasurements.ContainsKey(containerName))
            {
                var measurementsToRestore = originalContainerMeasurements[containerName];
                container.WidthRequest = measurementsToRestore.Width;
                container.HeightRequest = measurementsToRestore.Height;
            }
        }
    }
}
