/*
 * Tests PInvokeDelegateFactory, which turns a DllImportAttribute into a callable delegate. A
 * missing library surfaces only when the delegate is called, a libc getpid delegate returns this
 * process's id, and NvUsages marshals to 136 bytes.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Xunit;

namespace SystemDashboard.Tests
{
    public class NvApiTests
    {
        private delegate IntPtr QueryInterfaceDelegate(uint id);

        private delegate int GetPidDelegate();

        [Fact]
        public void MissingNvapiThrowsDllNotFoundWhenCalled()
        {
            QueryInterfaceDelegate queryInterface;
            PInvokeDelegateFactory.CreateDelegate(new DllImportAttribute("nvapi64.dll")
            {
                CallingConvention = CallingConvention.Cdecl,
                EntryPoint = "nvapi_QueryInterface",
                PreserveSig = true
            }, out queryInterface);

            Assert.NotNull(queryInterface);
            // The argument's value is irrelevant here, because loading the library fails before
            // the native function could see it.
            Assert.Throws<DllNotFoundException>(() => queryInterface(22079528u));
        }

        [Fact]
        public void DelegateCallsTheNativeFunction()
        {
            GetPidDelegate getpid;
            PInvokeDelegateFactory.CreateDelegate(new DllImportAttribute("libc")
            {
                CallingConvention = CallingConvention.Cdecl,
                EntryPoint = "getpid",
                PreserveSig = true
            }, out getpid);

            Assert.Equal(Process.GetCurrentProcess().Id, getpid());
        }

        [Fact]
        public void UsagesHaveTheSizeNvapiChecks()
        {
            // Adding, removing or resizing a field of NvUsages changes this size.
            Assert.Equal(136, Marshal.SizeOf(typeof(NvUsages)));
        }
    }
}
