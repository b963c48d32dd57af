using Autofac;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// This is 3rd party container from Autofac, which is used for Dependency Inversion features.
    /// </summary>
    public static class AppContainer
    {
        /// <summary>
        /// The one container of the app: it is kept in the VellaTix SDK's AppContainer, which the
        /// VellaTix parts read.
        /// </summary>
        public static IContainer Container
        {
            get => VellaTix.Sdk.Portable.Infrastructure.AppContainer.Container;
            set => VellaTix.Sdk.Portable.Infrastructure.AppContainer.Container = value;
        }

        /// <summary>
        /// Returns false until a container has been assigned, and does not throw in that case.
        /// </summary>
        public static bool CheckIsTypeRegistred<T>()
        {
            bool typeResult = false;

            if (Container != null)
            {
                typeResult = Container.IsRegistered<T>();
            }
            return typeResult;
        }
    }
}
