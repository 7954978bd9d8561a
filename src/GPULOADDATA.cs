/*
 * Holds process-wide static string fields with no behavior of their own, which any code may read
 * or overwrite.
 */
namespace SystemDashboard
{
    public class GPULOADDATA
    {
        public static string GPU1LOAD;
        public static string CPUTEMPERATURE;
        public static string GPUTEMPERATURE;
        public static string CPULOAD;
        public static string MEMORYLOAD;
        public static string BATTERYTIME;
        public static string BATTERYLOAD;
    }
}
