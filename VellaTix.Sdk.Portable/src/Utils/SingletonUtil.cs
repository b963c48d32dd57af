/*
 * Resolves services from a single Autofac lifetime scope opened on the app container and cached in
 * a static field. While AppContainer.Container is null, no scope is cached, Resolve returns
 * default(T) and the next call tries again.
 */
using System.Linq.Expressions;
using Autofac;
using Autofac.Core;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class SingletonUtil
    {
        private static ILifetimeScope scopeValue;
        private static ILifetimeScope Scope => scopeValue ?? (scopeValue = AppContainer.Container?.BeginLifetimeScope());

        public static T Resolve<T>()
        {
            if (Scope == null)
            {
                return default(T);
            }

            // Autofac throws here if T is not registered in the container.
            return Scope.Resolve<T>();
        }
    }
}
