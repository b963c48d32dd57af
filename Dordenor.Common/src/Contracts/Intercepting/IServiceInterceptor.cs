/*
 * Declares Before and After hooks for a TService call, each receiving a
 * ServiceInterceptorInvocationInfo.
 */
namespace Dordenor.Common.Contracts.Intercepting
{
    public interface IServiceInterceptor<TService>
    {
        void Before(ServiceInterceptorInvocationInfo invocation);

        void After(ServiceInterceptorInvocationInfo invocation);
    }
}
