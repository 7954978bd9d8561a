/*
 * Reads battery figures from WMI in the root\WMI namespace. GetBatteryInformation runs three
 * queries through GetFirst, each taking the first instance of its class, and copies their
 * properties into a new BatteryInformation. If any class has no instance, First throws
 * InvalidOperationException and no result is returned.
 */
using System;
using System.Linq;
using System.Management;

namespace SystemDashboard
{
    public class BatteryInformation
    {
        public uint CurrentCapacity;
        public int DesignedMaxCapacity;
        public int FullChargeCapacity;
        public int DischargeRate;
    }

    public static class BatteryInfo
    {
        public static BatteryInformation GetBatteryInformation()
        {
            ManagementBaseObject status = GetFirst("BatteryStatus");
            BatteryInformation information = new BatteryInformation();
            information.CurrentCapacity = Convert.ToUInt32(status["RemainingCapacity"]);
            // Charge rate minus discharge rate, so the value is negative while the battery drains:
            // ChargeRate 0 and DischargeRate 9000 give -9000.
            information.DischargeRate = Convert.ToInt32(status["ChargeRate"]) - Convert.ToInt32(status["DischargeRate"]);
            information.FullChargeCapacity = Convert.ToInt32(GetFirst("BatteryFullChargedCapacity")["FullChargedCapacity"]);
            information.DesignedMaxCapacity = Convert.ToInt32(GetFirst("BatteryStaticData")["DesignedCapacity"]);
            return information;
        }

        private static ManagementBaseObject GetFirst(string className)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM " + className))
            using (ManagementObjectCollection results = searcher.Get())
            {
                return results.Cast<ManagementBaseObject>().First();
            }
        }
    }
}
