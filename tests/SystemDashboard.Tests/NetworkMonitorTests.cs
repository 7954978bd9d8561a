/*
 * Checks that NetworkMonitor reports a positive download speed on loopback. The test connects to
 * itself over TCP and sends a megabyte, then reads it back, until the speed turns positive or ten
 * seconds pass. It then asserts the speed.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace SystemDashboard.Tests
{
    public class NetworkMonitorTests
    {
        [Fact]
        public void LoopbackTrafficShowsAsDownloadSpeed()
        {
            NetworkMonitor monitor = new NetworkMonitor();
            // First throws if no adapter is named "lo", the loopback name Linux uses.
            NetworkAdapter loopback = monitor.Adapters.First(adapter => adapter.Name == "lo");
            monitor.StartMonitoring(loopback);

            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint when
            // connecting.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (TcpClient sender = new TcpClient())
            {
                sender.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                using (TcpClient receiver = listener.AcceptTcpClient())
                {
                    byte[] buffer = new byte[1024 * 1024];
                    Stopwatch watch = Stopwatch.StartNew();
                    while (loopback.DownloadSpeedKbps <= 0 && watch.Elapsed < TimeSpan.FromSeconds(10))
                    {
                        sender.GetStream().Write(buffer, 0, buffer.Length);
                        int read = 0;
                        // Read can return fewer bytes than requested, so it loops until the whole
                        // megabyte is drained; otherwise later writes could block on full buffers.
                        while (read < buffer.Length)
                        {
                            read += receiver.GetStream().Read(buffer, 0, buffer.Length - read);
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            listener.Stop();
            monitor.StopMonitoring();

            Assert.True(loopback.DownloadSpeedKbps > 0);
        }
    }
}
