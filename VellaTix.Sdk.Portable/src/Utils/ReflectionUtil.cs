/*
 * Finds loaded assemblies by reaching System.AppDomain through reflection on the core library
 * assembly. It reads AppDomain's static CurrentDomain property and invokes GetAssemblies on the
 * result. An optional predicate narrows the list. GetPropertyValue reads a public property by
 * name.
 */
using System;
using System.Linq;
using System.Reflection;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class ReflectionUtil
    {
        public static Assembly[] GetAssemblies(Func<Assembly, bool> whereFilter)
        {
            Type appDomainType = typeof(string).GetTypeInfo().Assembly.GetType("System.AppDomain");
            object appDomainInst = appDomainType.GetRuntimeProperty("CurrentDomain").GetMethod.Invoke(null, new object[]{});
            Assembly[] loadedAssemblies = appDomainInst.GetType().GetRuntimeMethod("GetAssemblies", new Type[] { } ).Invoke(appDomainInst,  new object[] { }) as Assembly[];
            // A null filter returns every loaded assembly unfiltered.
            if (whereFilter != null)
            {
                return loadedAssemblies.Where(whereFilter).ToArray();
            }
            return loadedAssemblies;
        }

        public static Assembly[] GetAssemblies()
        {
            return GetAssemblies(null);
        }

        public static object GetPropertyValue(object src, string propName)
        {
            // GetRuntimeProperty returns null for an unknown name, so an unknown name makes this
            // line throw NullReferenceException.
            return src.GetType().GetRuntimeProperty(propName).GetValue(src, null);
        }
    }
}
