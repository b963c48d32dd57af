// Stand-in for Xamarin.Essentials Geolocation, Location (+ CalculateDistance) and the feature
// exceptions the callers catch. This machine has no location provider, so no fix comes back
// (null, as when none is found in time); distances are computed on a sphere.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Default,
        Best,
    }

    public enum DistanceUnits
    {
        Kilometers,
    }

    public class GeolocationRequest
    {
        public GeolocationRequest()
        {
        }

        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }

        public TimeSpan Timeout { get; set; }
    }

    public class Location
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public bool IsFromMockProvider { get; set; }
    }

    public static class LocationExtensions
    {
        private const double EarthRadiusKm = 6371.0;

        /// <summary>Great-circle (haversine) distance between the two points.</summary>
        public static double CalculateDistance(this Location from, Location to, DistanceUnits units)
        {
            static double Rad(double degrees) => degrees * Math.PI / 180.0;
            var dLat = Rad(to.Latitude - from.Latitude);
            var dLon = Rad(to.Longitude - from.Longitude);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                    + Math.Cos(Rad(from.Latitude)) * Math.Cos(Rad(to.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return EarthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult<Location>(null);
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
    }

    public class PermissionException : UnauthorizedAccessException
    {
    }
}
