// Stand-in for the Open Hardware Monitor library (OpenHardwareMonitor.Hardware, in the maker's build
// with the HJ_ calls). No registry serves it, and the real one reads sensor chips through a kernel
// driver. This one finds the CPU only: its load from the OS's processor-time counter and its
// temperature from the OS's first thermal zone. It finds no GPU sensor.
using System;
using System.Diagnostics;
using System.IO;

namespace OpenHardwareMonitor.Hardware
{
    public delegate void HardwareEventHandler(IHardware hardware);

    public interface IHardware
    {
        IHardware[] SubHardware { get; }

        void Update();
    }

    public interface IVisitor
    {
        void VisitComputer(Computer computer);
        void VisitHardware(IHardware hardware);
    }

    public interface ISettings
    {
        string GetValue(string name, string value);
    }

    public class Computer
    {
        private Cpu cpu;
        private bool open;
        private bool cpuEnabled;

        public event HardwareEventHandler HardwareAdded;
        public event HardwareEventHandler HardwareRemoved;

        /// <summary>
        /// The settings argument is dropped in this stub, while the library's Computer keeps it and
        /// hands it to each hardware group it opens.
        /// </summary>
        public Computer(ISettings settings)
        {
        }

        public bool CPUEnabled
        {
            get
            {
                return this.cpuEnabled;
            }
            set
            {
                if (this.open && value != this.cpuEnabled)
                {
                    if (value)
                    {
                        this.AddCpu();
                    }
                    else
                    {
                        this.RemoveCpu();
                    }
                }
                this.cpuEnabled = value;
            }
        }

        /// <summary>
        /// A plain flag in this stub: setting it adds or removes nothing. In the library, the
        /// setter adds or removes the GPU groups once the Computer is open.
        /// </summary>
        public bool GPUEnabled { get; set; }

        public void Open()
        {
            if (this.open)
            {
                return;
            }
            if (this.cpuEnabled)
            {
                this.AddCpu();
            }
            this.open = true;
        }

        public void Accept(IVisitor visitor)
        {
            visitor.VisitComputer(this);
        }

        public void Traverse(IVisitor visitor)
        {
            if (this.cpu != null)
            {
                visitor.VisitHardware(this.cpu);
            }
        }

        public string HJ_Get_Hardware_CpuLoad()
        {
            return this.cpu == null ? "0" : this.cpu.Load.ToString();
        }

        public string HJ_Get_Hardware_CpuTemperature()
        {
            return this.cpu == null ? "0" : this.cpu.Temperature.ToString();
        }

        public string HJ_Get_HardwareNames()
        {
            return "0";
        }

        private void AddCpu()
        {
            this.cpu = new Cpu();
            if (this.HardwareAdded != null)
            {
                this.HardwareAdded(this.cpu);
            }
        }

        private void RemoveCpu()
        {
            Cpu removed = this.cpu;
            this.cpu = null;
            if (this.HardwareRemoved != null)
            {
                this.HardwareRemoved(removed);
            }
        }
    }

    internal class Cpu : IHardware
    {
        private const string ThermalZone = "/sys/class/thermal/thermal_zone0/temp";
        private PerformanceCounter processorTime = new PerformanceCounter("Processor", "% Processor Time", "_Total");

        public int Load;
        public int Temperature;

        public IHardware[] SubHardware
        {
            get { return new IHardware[0]; }
        }

        public void Update()
        {
            this.Load = (int)Math.Round(Math.Min(100f, this.processorTime.NextValue()));
            if (File.Exists(ThermalZone))
            {
                this.Temperature = int.Parse(File.ReadAllText(ThermalZone).Trim()) / 1000;
            }
        }
    }
}
