/*
 * Lists assemblies, optionally filtered by a predicate, reads an assembly's file version string,
 * and returns the executing assembly.
 */
using System;
using System.Reflection;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IAssemblyService
    {
        Assembly[] GetAssemblies();
        Assembly[] GetAssemblies(Func<Assembly, bool> whereFilter);
        string GetAssemblyFileVersion(Assembly assembly);
        Assembly GetExecutingAssembly();
    }
}
