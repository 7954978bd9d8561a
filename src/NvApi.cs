using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

namespace SystemDashboard
{
    /// <summary>
    /// Only the success code is named. Any other native status value can still be cast to this
    /// enum.
    /// </summary>
    public enum NvStatus
    {
        OK = 0
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NvPhysicalGpuHandle
    {
        /// <summary>
        /// This is an opaque pointer-sized value that is only passed to and from native code.
        /// </summary>
        private readonly IntPtr ptr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NvUsages
    {
        public uint Version;
        /// <summary>
        /// The array is marshaled inline as exactly 33 uints, so the native struct is 4 + 33 × 4 =
        /// 136 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
        public uint[] Usage;
    }

    public static class PInvokeDelegateFactory
    {
        /// <summary>
        /// A single in-memory module, created once when the class is initialized and never saved,
        /// holds every type this factory emits.
        /// </summary>
        private static ModuleBuilder moduleBuilder = AppDomain.CurrentDomain
            .DefineDynamicAssembly(new AssemblyName("PInvokeDelegateFactoryAssembly"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("PInvokeDelegateFactoryModule");

        public static void CreateDelegate<T>(DllImportAttribute dllImportAttribute, out T newDelegate) where T : class
        {
            // The delegate type's Invoke signature supplies the return and parameter types, so the
            // emitted method matches T exactly.
            MethodInfo invoke = typeof(T).GetMethod("Invoke");
            ParameterInfo[] parameters = invoke.GetParameters();

            // A GUID in "N" format makes each emitted type name unique, so repeated calls for the
            // same entry point do not collide.
            TypeBuilder typeBuilder = moduleBuilder.DefineType("PInvoke" + Guid.NewGuid().ToString("N"), TypeAttributes.Public);
            MethodBuilder methodBuilder = typeBuilder.DefinePInvokeMethod(dllImportAttribute.EntryPoint, dllImportAttribute.Value,
                MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.PinvokeImpl, CallingConventions.Standard,
                invoke.ReturnType, parameters.Select(p => p.ParameterType).ToArray(),
                dllImportAttribute.CallingConvention, dllImportAttribute.CharSet);
            foreach (ParameterInfo parameter in parameters)
            {
                // Parameter positions passed to DefineParameter start at 1, because 0 denotes the
                // return value. Copying the attributes keeps out and ref markers intact.
                methodBuilder.DefineParameter(parameter.Position + 1, parameter.Attributes, parameter.Name);
            }
            if (dllImportAttribute.PreserveSig)
            {
                methodBuilder.SetImplementationFlags(MethodImplAttributes.PreserveSig);
            }

            Type type = typeBuilder.CreateType();
            // The emitted method is looked up by the entry point name it was defined with and
            // bound to a delegate of type T.
            newDelegate = Delegate.CreateDelegate(typeof(T), type.GetMethod(dllImportAttribute.EntryPoint)) as T;
        }
    }
}
