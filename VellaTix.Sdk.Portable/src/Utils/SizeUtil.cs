/*
 * Sizing and image-URL helpers. DeviceDensity is read once from the resolved
 * IScreenDimensionsManager and cached; GetImageSizeParams uses it to turn layout sizes into pixel
 * sizes for server-side crop parameters. Those parameters, "m" (the lowercased crop method), "w"
 * and "h", are appended to an image URL's query by AddCropParams. RotateByAngle gives
 * quadrant-dependent offsets of a width and height rotated by an angle in degrees.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class SizeUtil
    {
        private static double? deviceDensityValue;
        public static double DeviceDensity
        {
            get
            {
                // Resolves the service on first read only; the container must be built before
                // then, because SingletonUtil returns null without one.
                if (!deviceDensityValue.HasValue)
                {
                    IScreenDimensionsManager screenDimensionsManager = SingletonUtil.Resolve<IScreenDimensionsManager>();
                    deviceDensityValue = screenDimensionsManager.DeviceDensity;
                }

                return deviceDensityValue.Value;
            }
        }

        public static int CalculateHeight(double width, double aspectRatioFirstPart, double aspectRatioSecondPart)
        {
            // Height from width and an aspect ratio given as two parts, rounded up. For example,
            // width 100 at 16:9 gives 56.25, which becomes 57.
            return (int) Math.Ceiling(width * (aspectRatioSecondPart / aspectRatioFirstPart));
        }

        public static string AddCropParams(this string url, NameValueCollection cropParams)
        {
            var uriBuilder = new UriBuilder(url);
            // Setting Port to -1 makes UriBuilder leave the scheme's default port out of the
            // rebuilt URL.
            uriBuilder.RemovePortIfDefault();
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);
            // Appends to any existing query values, so a key already in the URL ends up with both
            // values.
            query.Add(cropParams);
            uriBuilder.Query = query.ToString();
            return uriBuilder.ToString();
        }

        public static string GetUrlForServerCrop(ServerCropMethodType methodType, int width, int height, string url)
        {
            // A null or empty URL gives an empty string instead of reaching UriBuilder.
            if(string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            return url.AddCropParams(GetParamsForServerCrop(methodType, width, height));
        }

        public static object GetParamsForServerCrop(ServerCropMethodType methodType, double width, double height)
        {
            // Truncates both sizes toward zero, so 199.9 becomes 199, and returns the collection
            // typed as object.
            return GetParamsForServerCrop(methodType, (int)width, (int)height);
        }

        public static NameValueCollection GetParamsForServerCrop(ServerCropMethodType methodType, int width, int height)
        {
            // Only when both sizes are zero are no parameters added; a single zero is still sent,
            // for example w=0.
            if (width == 0 && height == 0)
            {
                return new NameValueCollection();
            }

            // For example, Fill with 300 by 200 gives m=fill, w=300 and h=200.
            return new NameValueCollection
            {
                {"m", methodType.ToString().ToLower()}, {"w", width.ToString()}, {"h", height.ToString()}
            };
        }

        public static (double, NameValueCollection) GetImageSizeParams(double imageWidth, double aspectRatio, ServerCropMethodType method = ServerCropMethodType.Fill)
        {
            // The returned height stays in layout units, floored, while the crop size is scaled by
            // density and truncated. For example, width 320 at ratio 1.6 gives height 200, and at
            // density 2 the crop is w=640, h=400.
            double height = (int)Math.Floor(imageWidth / aspectRatio);
            return (height, GetParamsForServerCrop(method, (int)(imageWidth*DeviceDensity), (int)(height*DeviceDensity)));
        }

        public static Coordinates RotateByAngle(double width, double height, double angle)
        {
            var topNRight = new Coordinates();
            var angleInDegree = DegreeToRadian(angle);
            // C# keeps the sign of the left operand in %, so negative angles, 0 and multiples of
            // 360 all reach the final branch. There, 360 gives X1 equal to width and Y0 of zero.
            var realAngle = angle % 360;

            if (realAngle > 0 && realAngle <=90) {
                // IV quadrant
                topNRight.X0 = 0;
                topNRight.Y0 = 0;
                topNRight.X1 = Math.Cos(angleInDegree) * width;
                topNRight.Y1 = Math.Sin(angleInDegree) * height;
            }
            else if (realAngle > 90 && realAngle <= 180) {
                // III quadrant
                topNRight.X0 = -Math.Cos(angleInDegree) * width;
                topNRight.Y0 = 0;
                topNRight.X1 = 0;
                topNRight.Y1 = Math.Sin(angleInDegree) * height;
            }
            else if (realAngle > 180 && realAngle <= 270) {
                // II quadrant
                topNRight.X0 = -Math.Cos(angleInDegree) * width;
                topNRight.Y0 = -Math.Sin(angleInDegree) * height;
                topNRight.X1 = 0;
                topNRight.Y1 = 0;
            }
            else {
                // I quadrant
                topNRight.X0 = 0;
                topNRight.Y0 = -Math.Sin(angleInDegree) * height;
                topNRight.X1 = Math.Cos(angleInDegree) * width;
                topNRight.Y1 = 0;
            }

            return topNRight;
        }

        private static double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        private static void RemovePortIfDefault(this UriBuilder uriBuilder)
        {
            // Leaves the builder alone unless the URI shows an explicit port that equals the
            // scheme's default.
            if (!uriBuilder.Uri.IsDefaultPort || uriBuilder.Uri.Port == -1)
            {
                return;
            }

            uriBuilder.Port = -1;
        }
    }
}
