// Stand-in for Mono.Android's Java.* and Javax.* bindings (Java.Lang, Java.IO, Java.Net, Java.Util,
// Java.Nio, Javax.Net.Ssl): only the members the project calls. There is no Java VM here: a Java
// object is a plain .NET object, and what a JVM alone could do throws NotSupportedException.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        int Length();
        char CharAt(int index);
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    /// <summary>java.lang.Object: a peer with a handle. Here the handle is only a number the peer
    /// was given (there is no JVM to hold the Java object).</summary>
    public partial class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static long s_nextHandle;

        public Object()
        {
            Handle = new IntPtr(System.Threading.Interlocked.Increment(ref s_nextHandle));
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        public virtual JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => Handle = value;

        /// <summary>The managed peer of a Java handle: with no VM only a null handle has one (null).</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
            => handle == IntPtr.Zero ? null : throw new NotSupportedException("No Java VM in this host: no peer for handle " + handle + ".");

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
            => GetObject<T>(handle, transfer);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            SetHandle(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
        }

        public static explicit operator bool(Object value) => ((Java.Lang.Boolean)value).BooleanValue();

        public static explicit operator int[](Object value) => ((JavaArrayObject<int>)value).Items;
    }

    /// <summary>A boxed Java boolean.</summary>
    public sealed class Boolean : Object
    {
        readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public bool BooleanValue() => value;
        public override string ToString() => value ? "true" : "false";
    }

    public sealed class Integer : Object
    {
        readonly int value;
        public Integer(int value) { this.value = value; }
        public override string ToString() => value.ToString();
    }

    /// <summary>A Java array held as a managed array.</summary>
    internal sealed class JavaArrayObject<T> : Object
    {
        public JavaArrayObject(T[] items) { Items = items; }
        public T[] Items { get; }
    }

    public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public IntPtr Handle { get; }
        public void Dispose() { }
    }

    public partial class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public partial class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public partial class Class : Object
    {
        public Class(Type type) { Type = type; }
        public Type Type { get; }

        public virtual Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            // The parameterTypes argument is ignored and only a public parameterless method is
            // looked up (static or instance), so an overload with parameters is never found;
            // Java's getMethod matches the given parameter types.
            var method = Type.GetMethod(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (method == null)
                throw new NoSuchMethodException(name);
            return new Reflect.Method(method);
        }
    }

    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException(string message) : base(message) { }
    }

    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message) : base(message) { }
    }

    public partial class ClassLoader : Object
    {
        /// <summary>Finds a class among the loaded assemblies by its full name.</summary>
        public virtual Class LoadClass(string name)
        {
            // The name is taken as a .NET full type name and searched in the loaded assemblies,
            // not as a Java binary name resolved by a class loader, so a Java class with no .NET
            // type of that exact name throws ClassNotFoundException.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(name, false);
                if (type != null)
                    return new Class(type);
            }
            throw new ClassNotFoundException(name);
        }
    }

    public partial class JavaSystem : Object
    {
        /// <summary>
        /// The values are fixed. os.arch is .NET's architecture name in lower case, such as "arm64"
        /// or "x64", which can differ from what Android reports, such as "aarch64". Any other
        /// property gives null.
        /// </summary>
        static readonly Dictionary<string, string> s_properties = new Dictionary<string, string>
        {
            ["os.arch"] = System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant(),
            ["os.name"] = "Linux",
            ["java.vm.name"] = "Dalvik",
            ["line.separator"] = "\n",
        };

        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public static string GetProperty(string name)
        {
            lock (s_properties)
                return s_properties.TryGetValue(name, out var value) ? value : null;
        }
    }

    public partial class Runtime : Object
    {
        static readonly Runtime s_runtime = new Runtime();
        public static Runtime GetRuntime() => s_runtime;
        /// <summary>The heap the process holds.</summary>
        public virtual long TotalMemory() => GC.GetTotalMemory(false);
    }
}

namespace Java.Lang.Reflect
{
    public partial class Method : Java.Lang.Object
    {
        readonly System.Reflection.MethodInfo method;
        public Method(System.Reflection.MethodInfo method) { this.method = method; }

        public virtual Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args)
        {
            var target = method.IsStatic ? null : (receiver is Java.Lang.Class c ? null : (object)receiver);
            var result = method.Invoke(target, args);
            // Only null, Java objects, bool, int and int[] results are converted. Any other return
            // type throws InvalidCastException, where a JVM would box any return value.
            return result switch
            {
                null => null,
                Java.Lang.Object o => o,
                bool b => new Java.Lang.Boolean(b),
                int i => new Java.Lang.Integer(i),
                int[] a => new Java.Lang.JavaArrayObject<int>(a),
                _ => throw new InvalidCastException("Not a Java value: " + result.GetType()),
            };
        }
    }
}

namespace Java.IO
{
    public partial class IOException : Java.Lang.Exception
    {
        public IOException() { }
    }

    public partial class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public string Path { get; }
    }
}

namespace Java.Net
{
    public partial class URLConnection : Java.Lang.Object { }

    public partial class HttpURLConnection : URLConnection { }

    public partial class InetAddress : Java.Lang.Object
    {
        public System.Net.IPAddress Address { get; }
    }

    public partial class Socket : Java.Lang.Object
    {
        public Socket() { }
        public Socket(string host, int port) { Host = host; Port = port; }
        public string Host { get; }
        public int Port { get; }
    }

    public partial class SocketException : Java.IO.IOException { }

    public partial class SocketTimeoutException : Java.IO.IOException { }

    public partial class UnknownHostException : Java.IO.IOException { }
}

namespace Java.Nio
{
    public partial class ByteBuffer : Java.Lang.Object { }
}

namespace Java.Util
{
    public partial interface INavigableSet : IJavaObject { }

    public partial class UUID : Java.Lang.Object
    {
        public UUID(long mostSigBits, long leastSigBits)
        {
            MostSignificantBits = mostSigBits;
            LeastSignificantBits = leastSigBits;
        }

        public long MostSignificantBits { get; }
        public long LeastSignificantBits { get; }

        public override string ToString()
        {
            var hi = (ulong)MostSignificantBits;
            var lo = (ulong)LeastSignificantBits;
            return $"{hi >> 32:x8}-{(hi >> 16) & 0xffff:x4}-{hi & 0xffff:x4}-{lo >> 48:x4}-{lo & 0xffffffffffff:x12}";
        }

        public override bool Equals(object obj) => obj is UUID u && u.MostSignificantBits == MostSignificantBits && u.LeastSignificantBits == LeastSignificantBits;
        public override int GetHashCode() => (MostSignificantBits ^ LeastSignificantBits).GetHashCode();
    }
}

namespace Java.Util.Concurrent
{
    public partial interface IExecutor : IJavaObject { }
}

namespace Javax.Net
{
    public abstract partial class SocketFactory : Java.Lang.Object { }
}

namespace Javax.Net.Ssl
{
    public partial class SSLException : Java.IO.IOException { }

    /// <summary>A TLS socket: keeps the protocols it is asked to enable.</summary>
    public partial class SSLSocket : Java.Net.Socket
    {
        static readonly string[] s_supported = { "TLSv1", "TLSv1.1", "TLSv1.2", "TLSv1.3" };
        string[] enabled = { "TLSv1.2", "TLSv1.3" };

        public SSLSocket() { }
        public SSLSocket(string host, int port) : base(host, port) { }

        public virtual string[] GetSupportedProtocols() => (string[])s_supported.Clone();
        /// <summary>
        /// The list is copied without being checked against the supported protocols. Java's
        /// SSLSocket throws IllegalArgumentException for a null or unsupported protocol.
        /// </summary>
        public virtual void SetEnabledProtocols(string[] protocols) => enabled = (string[])protocols.Clone();
    }

    /// <summary>Makes SSLSockets; the default factory is the platform's.</summary>
    public partial class SSLSocketFactory : SocketFactory
    {
        static readonly SSLSocketFactory s_default = new SSLSocketFactory();
        public static SocketFactory Default => s_default;

        /// <summary>
        /// None of these sockets is connected, and the wrapped socket, autoClose and local address
        /// and port are ignored. Java's createSocket with a host and port returns a connected
        /// socket.
        /// </summary>
        public virtual Java.Net.Socket CreateSocket() => new SSLSocket();
        public virtual Java.Net.Socket CreateSocket(Java.Net.InetAddress host, int port) => new SSLSocket(host?.Address?.ToString(), port);
        public virtual Java.Net.Socket CreateSocket(Java.Net.InetAddress address, int port, Java.Net.InetAddress localAddress, int localPort) => new SSLSocket(address?.Address?.ToString(), port);
        public virtual Java.Net.Socket CreateSocket(Java.Net.Socket s, string host, int port, bool autoClose) => new SSLSocket(host, port);
        public virtual Java.Net.Socket CreateSocket(string host, int port) => new SSLSocket(host, port);
        public virtual Java.Net.Socket CreateSocket(string host, int port, Java.Net.InetAddress localHost, int localPort) => new SSLSocket(host, port);
        public virtual string[] GetDefaultCipherSuites() => new[] { "TLS_AES_128_GCM_SHA256", "TLS_AES_256_GCM_SHA384", "TLS_CHACHA20_POLY1305_SHA256" };
        public virtual string[] GetSupportedCipherSuites() => GetDefaultCipherSuites();
    }

    public partial class HttpsURLConnection : Java.Net.HttpURLConnection
    {
        public virtual SSLSocketFactory SSLSocketFactory { get; set; }
    }
}

namespace Org.Json
{
    /// <summary>A JSON object, kept as the text it was made from.</summary>
    public partial class JSONObject : Java.Lang.Object
    {
        readonly string json;

        public JSONObject(string json) { this.json = json; }

        public override string ToString() => json;
    }
}
