// Stand-in for Xamarin.Essentials AppInfo, FileSystem, Launcher and Share: the package name is
// the entry assembly's, the cache directory is a folder under the system temp path, and what
// would be opened or shared is printed.
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName => Assembly.GetEntryAssembly()?.GetName().Name ?? "app";
    }

    public static class FileSystem
    {
        public static string CacheDirectory
        {
            get
            {
                var path = Path.Combine(Path.GetTempPath(), AppInfo.PackageName, "cache");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine($"[launcher] open {uri}");
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Text { get; set; }
        public string Uri { get; set; }
        public string Subject { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"[share] {request.Subject}: {request.Text} {request.Uri}");
            return Task.CompletedTask;
        }
    }
}
