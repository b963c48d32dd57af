using Autofac;
using System;
namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// Global holder for the Autofac container. It stays null until something assigns it.
    /// </summary>
    public static class AppContainer
    {
        public static IContainer Container { get; set; }
        /// <summary>
        /// Returns true if a componet of Type TResolve is registred in container; otherwise false.
        /// The container may be not initialized.
        /// ContainerBuilder.RegisterType() & ContainerBuilder.RegisterInstance()
        /// must happen before.
        /// </summary>
        public static bool CheckIsTypeRegistred<T>()
        {
            // Returns false, rather than throwing, while the container is still unset.
            bool result = false;
            if (Container != null)
            {
                result = Autofac.ResolutionExtensions.IsRegistered<T>(Container);
            }
            return result;
        }
    }
}
