/*
 * Measures per-adapter network throughput from Windows performance counters. The constructor lists
 * every instance of the "Network Interface" category and wraps each in a NetworkAdapter that owns
 * its own received and sent counters. StartMonitoring adds an adapter to a shared list and starts
 * a one-second timer. Each tick refreshes every listed adapter. StopMonitoring halts the timer and
 * empties the list. The list is touched from caller threads and from timer callbacks on the thread
 * pool, so every access locks on it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace SystemDashboard
{
    public class NetworkMonitor
    {
        private List<NetworkAdapter> monitoredAdapters = new List<NetworkAdapter>();
        private System.Threading.Timer timer;

        public NetworkMonitor()
        {
            PerformanceCounterCategory category = new PerformanceCounterCategory("Network Interface");
            this.Adapters = category.GetInstanceNames().Select(name => new NetworkAdapter(name)).ToArray();
            // The timer is created with no due time, so it stays idle until StartMonitoring calls
            // Change.
            this.timer = new System.Threading.Timer(this.timer_Tick);
        }

        public NetworkAdapter[] Adapters { get; private set; }

        public void StartMonitoring(NetworkAdapter adapter)
        {
            lock (this.monitoredAdapters)
            {
                this.monitoredAdapters.Add(adapter);
            }
            // Each call restarts the schedule with an immediate tick, then one every 1000 ms. The
            // List accepts the same adapter twice, and such an adapter is refreshed twice per
            // tick.
            this.timer.Change(0, 1000);
        }

        public void StopMonitoring()
        {
            // The timer is stopped before the list is cleared, so no new tick starts while the
            // list is being emptied.
            this.timer.Change(Timeout.Infinite, Timeout.Infinite);
            lock (this.monitoredAdapters)
            {
                this.monitoredAdapters.Clear();
            }
        }

        private void timer_Tick(object state)
        {
            lock (this.monitoredAdapters)
            {
                foreach (NetworkAdapter adapter in this.monitoredAdapters)
                {
                    adapter.Refresh();
                }
            }
        }
    }

    public class NetworkAdapter
    {
        private PerformanceCounter downloadCounter;
        private PerformanceCounter uploadCounter;

        public NetworkAdapter(string name)
        {
            this.Name = name;
            this.downloadCounter = new PerformanceCounter("Network Interface", "Bytes Received/sec", name);
            this.uploadCounter = new PerformanceCounter("Network Interface", "Bytes Sent/sec", name);
        }

        public string Name { get; private set; }

        public double DownloadSpeedKbps { get; private set; }

        public double UploadSpeedKbps { get; private set; }

        internal void Refresh()
        {
            // NextValue gives bytes per second, so dividing by 1024 turns 2048 into 2. The first
            // call on a rate counter returns 0, because it needs two samples.
            this.DownloadSpeedKbps = this.downloadCounter.NextValue() / 1024;
            this.UploadSpeedKbps = this.uploadCounter.NextValue() / 1024;
        }
    }
}
