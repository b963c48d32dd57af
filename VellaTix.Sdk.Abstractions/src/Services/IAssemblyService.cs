/*
 * Returns assemblies (all, or filtered by a predicate), an assembly's file version string and the
 * executing assembly.
 */
using System;
using System.Reflection;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAssemblyService
    {
        Assembly[] GetAssemblies();
        Assembly[] GetAssemblies(Func<Assembly, bool> whereFilter);
        string GetAssemblyFileVersion(Assembly assembly);
        Assembly GetExecutingAssembly();
    }
}
