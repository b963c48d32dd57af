using System;
using System.IO;
using System.Linq;
using Dordenor.Sdk.Abstractions.Services;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Reads a file embedded in one of the loaded assemblies: the resource named
    /// "&lt;...&gt;.&lt;assembly path&gt;.&lt;file name&gt;". A string is returned as read, any
    /// other type is read as JSON.
    /// </summary>
    public class AssemblyFileService : IAssemblyFileService
    {
        private readonly IAssemblyService assemblyService;

        public AssemblyFileService(IAssemblyService assemblyService)
        {
            this.assemblyService = assemblyService;
        }

        /// <summary>
        /// default(T) when no loaded assembly holds the file.
        /// </summary>
        public T LoadFileFromAssembly<T>(string assemmblyPath, string filename)
        {
            var suffix = "." + assemmblyPath + "." + filename;
            foreach (var assembly in assemblyService.GetAssemblies(a => !a.IsDynamic))
            {
                var resourceName = assembly.GetManifestResourceNames()
                    .FirstOrDefault(n => ("." + n).EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
                if (resourceName == null)
                {
                    continue;
                }

                using (var stream = assembly.GetManifestResourceStream(resourceName))
                using (var reader = new StreamReader(stream))
                {
                    var text = reader.ReadToEnd();
                    return typeof(T) == typeof(string) ? (T)(object)text : JsonConvert.DeserializeObject<T>(text);
                }
            }

            return default(T);
        }
    }
}
