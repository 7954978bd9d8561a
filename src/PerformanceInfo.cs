/*
 * Reads system-wide memory figures through the psapi GetPerformanceInfo call and converts page
 * counts to MiB. Each public method makes a fresh native call, so two calls in a row may see
 * different system states.
 */
using System;
using System.Runtime.InteropServices;

namespace SystemDashboard
{
    public static class PerformanceInfo
    {
        [DllImport("psapi.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetPerformanceInfo(out PerformanceInformation performanceInformation, int size);

        /// <summary>
        /// Field order and types must mirror the native structure. The IntPtr fields are
        /// pointer-sized, so the struct size differs between 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PerformanceInformation
        {
            public int Size;
            public IntPtr CommitTotal;
            public IntPtr CommitLimit;
            public IntPtr CommitPeak;
            public IntPtr PhysicalTotal;
            public IntPtr PhysicalAvailable;
            public IntPtr SystemCache;
            public IntPtr KernelTotal;
            public IntPtr KernelPaged;
            public IntPtr KernelNonPaged;
            public IntPtr PageSize;
            public int HandlesCount;
            public int ProcessCount;
            public int ThreadCount;
        }

        public static long GetPhysicalAvailableMemoryInMiB()
        {
            PerformanceInformation information = GetInformation();
            // The page count times the page size gives bytes, and dividing by 1048576 gives MiB.
            // For example, 1,000,000 pages × 4096 = 4,096,000,000 bytes, which truncates to 3906
            // MiB. The multiplication is done in long, so it cannot overflow int.
            return information.PhysicalAvailable.ToInt64() * information.PageSize.ToInt64() / 1048576;
        }

        public static long GetTotalMemoryInMiB()
        {
            PerformanceInformation information = GetInformation();
            return information.PhysicalTotal.ToInt64() * information.PageSize.ToInt64() / 1048576;
        }

        private static PerformanceInformation GetInformation()
        {
            PerformanceInformation information;
            // Marshal.SizeOf computes the size for the current process bitness, which tells the
            // native function how large the buffer is.
            GetPerformanceInfo(out information, Marshal.SizeOf(typeof(PerformanceInformation)));
            return information;
        }
    }
}
