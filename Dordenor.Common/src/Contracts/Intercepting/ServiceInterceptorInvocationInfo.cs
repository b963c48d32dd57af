/*
 * Describes one intercepted call: the method, its target object, its argument array and its return
 * value, all of them settable.
 */
namespace Dordenor.Common.Contracts.Intercepting
{
    using System.Reflection;

    public class ServiceInterceptorInvocationInfo
    {
        public object[] Arguments { get; set; }

        public object InvocationTarget { get; set; }

        public MethodInfo Method { get; set; }

        public object ReturnValue { get; set; }
    }
}
