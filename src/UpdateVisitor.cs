/*
 * Refreshes readings: VisitComputer has the Computer traverse its hardware, and VisitHardware
 * updates each device, then recurses into its sub-hardware depth first.
 */
using OpenHardwareMonitor.Hardware;

namespace SystemDashboard
{
    public class UpdateVisitor : IVisitor
    {
        public void VisitComputer(Computer computer)
        {
            computer.Traverse(this);
        }

        public void VisitHardware(IHardware hardware)
        {
            hardware.Update();
            foreach (IHardware subHardware in hardware.SubHardware)
            {
                this.VisitHardware(subHardware);
            }
        }
    }
}
