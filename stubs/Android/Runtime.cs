// Stand-in for Mono.Android's Android.Runtime and Java.Interop: the attributes, handle types and JNI
// entry points that generated binding code calls. There is no Java VM here: the attributes are
// kept as metadata, and a call that would need the VM throws NotSupportedException.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute { }

    public static class Extensions
    {
        /// <summary>A Java cast: here a checked .NET cast (null stays null).</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
                return null;
            // Only a .NET cast is tried, so an instance whose .NET type does not implement TResult
            // throws here. Mono.Android checks the Java class instead and can wrap the same Java
            // object in a new peer of the requested type.
            return instance as TResult ?? throw new InvalidCastException($"Unable to convert instance of type '{instance.GetType()}' to type '{typeof(TResult)}'.");
        }
    }

    /// <summary>Resource ids need no update: the designer's values are the ones used.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public struct JValue
    {
        public JValue(IntPtr handle) { Handle = handle; }
        public JValue(IJavaObject value) { Handle = value?.Handle ?? IntPtr.Zero; }
        public IntPtr Handle { get; }
    }

    public static class JNIEnv
    {
        static Exception NoVm(string what) => new NotSupportedException("No Java VM in this host: " + what);

        /// <summary>
        /// Deleting a reference does nothing in this stub, because no JNI references exist to
        /// release.
        /// </summary>
        public static void DeleteLocalRef(IntPtr handle) { }
        public static void DeleteGlobalRef(IntPtr handle) { }
        /// <summary>
        /// The handle is returned as it is, unlike JNI, where NewGlobalRef creates a new global
        /// reference that must be deleted separately.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;
        public static IntPtr GetObjectClass(IntPtr handle) => throw NoVm("GetObjectClass");
        public static IntPtr GetMethodID(IntPtr klass, string name, string signature) => throw NoVm("GetMethodID " + name);
        public static unsafe IntPtr CallObjectMethod(IntPtr handle, IntPtr method, JValue* args) => throw NoVm("CallObjectMethod");
        public static IntPtr CallObjectMethod(IntPtr handle, IntPtr method) => throw NoVm("CallObjectMethod");
        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => throw NoVm("IsInstanceOf");
        public static string GetClassNameFromInstance(IntPtr handle) => throw NoVm("GetClassNameFromInstance");
        public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType) => handle == IntPtr.Zero ? null : throw NoVm("GetArray");
        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => handle == IntPtr.Zero ? null : throw NoVm("GetString");
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : throw NoVm("NewString");
        public static IntPtr NewArray(bool[] array) => array == null ? IntPtr.Zero : throw NoVm("NewArray");
        public static IntPtr NewArray(byte[] array) => array == null ? IntPtr.Zero : throw NoVm("NewArray");
        public static IntPtr NewArray(int[] array) => array == null ? IntPtr.Zero : throw NoVm("NewArray");
        public static void CopyArray(IntPtr src, bool[] dest) => throw NoVm("CopyArray");
        public static void CopyArray(IntPtr src, byte[] dest) => throw NoVm("CopyArray");
        public static void CopyArray(IntPtr src, int[] dest) => throw NoVm("CopyArray");
        /// <summary>
        /// The peer's own handle is returned, not a new local reference.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
    }

    public static class JNINativeWrapper
    {
        /// <summary>Java would call managed code through this delegate; with no VM it is the delegate itself.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg ?? throw new ArgumentNullException(nameof(dlg));
    }

    public class JavaList : Java.Lang.Object { }

    public class JavaList<T> : JavaList
    {
        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : throw new NotSupportedException("No Java VM in this host: JavaList");
    }

    public class JavaArray<T> : Java.Lang.Object
    {
        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : throw new NotSupportedException("No Java VM in this host: JavaArray");
        public static T[] FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => handle == IntPtr.Zero ? null : throw new NotSupportedException("No Java VM in this host: JavaArray");
    }

    /// <summary>The peer-member table of a bound Java class, named by its JNI class name.</summary>
    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }
}

namespace Java.Interop
{
    public interface IJavaPeerable { }

    /// <summary>Exports a method to Java under a name (Mono.Android.Export), e.g. to a web page's scripts.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public struct JniArgumentValue
    {
        readonly long value;
        public JniArgumentValue(bool value) { this.value = value ? 1 : 0; }
        public JniArgumentValue(int value) { this.value = value; }
        public JniArgumentValue(long value) { this.value = value; }
        public JniArgumentValue(float value) { this.value = BitConverter.SingleToInt32Bits(value); }
        public JniArgumentValue(IntPtr value) { this.value = (long)value; }
    }

    public class JniType
    {
        internal JniType(string name) { Name = name; }
        public string Name { get; }
        /// <summary>The class reference; with no VM no class is loaded, so it is null.</summary>
        public JniObjectReference PeerReference => default;
    }

    public class JniPeerMembers
    {
        static Exception NoVm(string member) => new NotSupportedException("No Java VM in this host: " + member);

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods();
            InstanceFields = new JniInstanceFields();
            StaticMethods = new JniStaticMethods();
            StaticFields = new JniStaticFields();
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        public sealed class JniInstanceMethods
        {
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => throw NoVm("new " + declaringType + constructorSignature);
            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) => throw NoVm("new " + constructorSignature);
            public unsafe bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw NoVm(encodedMember);
            public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw NoVm(encodedMember);
            public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw NoVm(encodedMember);
        }

        public sealed class JniInstanceFields
        {
            public int GetInt32Value(string encodedMember, IJavaPeerable self) => throw NoVm(encodedMember);
            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => throw NoVm(encodedMember);
            public void SetValue(string encodedMember, IJavaPeerable self, int value) => throw NoVm(encodedMember);
            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => throw NoVm(encodedMember);
        }

        public sealed class JniStaticMethods
        {
            public unsafe int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => throw NoVm(encodedMember);
        }

        public sealed class JniStaticFields
        {
            public JniObjectReference GetObjectValue(string encodedMember) => throw NoVm(encodedMember);
        }
    }
}
