/*
 * Gives reflection access to the executing assembly, the assemblies loaded in the current
 * AppDomain (optionally filtered), and an assembly's file version string.
 */
using System;
using System.Linq;
using System.Reflection;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AssemblyService : IAssemblyService, Dordenor.Sdk.Abstractions.Services.IAssemblyService
    {
        public Assembly GetExecutingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public Assembly[] GetAssemblies(Func<Assembly, bool> whereFilter)
        {
            // The filter is applied to the full list returned by GetAssemblies.
            return this.GetAssemblies().Where(whereFilter).ToArray();
        }

        public string GetAssemblyFileVersion(Assembly assembly)
        {
            try
            {
                // The AssemblyFileVersion attribute's first constructor argument is preferred;
                // when it is absent, the assembly's name version is used instead.
                return assembly?.CustomAttributes?.FirstOrDefault(a => a.AttributeType == typeof(AssemblyFileVersionAttribute))?.ConstructorArguments?.FirstOrDefault().Value?.ToString() ?? assembly.GetName().Version.ToString();
            }
            catch (Exception)
            {
                // Any exception, including a null assembly reaching GetName, gives this fixed
                // string instead of being thrown.
                return "6.6.6.6";
            }
        }

    }
}
