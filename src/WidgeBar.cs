/*
 * Shows hardware readings as text blocks in a window. The constructor fills fourteen blocks from
 * its string arguments. A timer then copies newer values from GPULOADDATA's static fields into
 * seven of them every 1.5 seconds. A null value leaves its block as it was, and the timer is
 * disposed when the window closes. Two handlers close the window and drag it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SystemDashboard
{
    public partial class WidgeBar : Window
    {
        private System.Windows.Forms.Timer refreshTimer;

        public WidgeBar(string fan, string cput, string g1t, string g2t, string cpl, string g1l, string g2l, string mel, string disl, string lantext, string wifitext, string powertext, string battext, string batLoad, bool bSmartLCD)
        {
            this.InitializeComponent();
            this.txtFan.Text = fan;
            this.txtCpuTemperature.Text = cput;
            this.txtGpu1Temperature.Text = g1t;
            this.txtGpu2Temperature.Text = g2t;
            this.txtCpuLoad.Text = cpl;
            this.txtGpu1Load.Text = g1l;
            this.txtGpu2Load.Text = g2l;
            this.txtMemoryLoad.Text = mel;
            this.txtDiskLoad.Text = disl;
            this.txtLan.Text = lantext;
            this.txtWifi.Text = wifitext;
            this.txtPower.Text = powertext;
            this.txtBatteryTime.Text = battext;
            this.txtBatteryLoad.Text = batLoad;

            // A Windows Forms timer raises Tick through the creating thread's message loop, which
            // WPF's dispatcher pumps, so the handler can set Text directly.
            this.refreshTimer = new System.Windows.Forms.Timer();
            this.refreshTimer.Interval = 1500;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            this.refreshTimer.Enabled = true;
            this.Closed += (sender, e) => this.refreshTimer.Dispose();
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            this.show(this.txtCpuTemperature, GPULOADDATA.CPUTEMPERATURE);
            this.show(this.txtGpu1Temperature, GPULOADDATA.GPUTEMPERATURE);
            // Without the check, null + "%" would yield "%", which would overwrite the last load
            // with a bare sign.
            this.show(this.txtCpuLoad, GPULOADDATA.CPULOAD == null ? null : GPULOADDATA.CPULOAD + "%");
            this.show(this.txtGpu1Load, GPULOADDATA.GPU1LOAD);
            this.show(this.txtMemoryLoad, GPULOADDATA.MEMORYLOAD);
            this.show(this.txtBatteryTime, GPULOADDATA.BATTERYTIME);
            this.show(this.txtBatteryLoad, GPULOADDATA.BATTERYLOAD);
        }

        private void show(TextBlock textBlock, string value)
        {
            if (value != null)
            {
                textBlock.Text = value;
            }
        }

        private void close_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void moveform(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left mouse button is down, so
            // this must handle a left-button press.
            this.DragMove();
        }
    }
}
