/*
 * Shows one master controller's connection state and a row per channel module (module present,
 * channel status, last reading), refreshed every second while the view is loaded.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using UHPC_Control.Communication;
using UHPC_Control.Services;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for ControllerDiagnosticsView.xaml
    /// </summary>
    public partial class ControllerDiagnosticsView : UserControl
    {
        private readonly MasterController masterController;
        /// <summary>
        /// DispatcherTimer raises Tick on the UI thread, so Refresh can set ConnectionText and the
        /// grid directly without marshalling.
        /// </summary>
        private readonly DispatcherTimer refreshTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };

        public ControllerDiagnosticsView(MasterController masterController)
        {
            this.masterController = masterController;
            InitializeComponent();
            refreshTimer.Tick += (s, e) => Refresh();
            // Refresh runs once on load so the view is filled at once rather than after the first
            // one-second tick; stopping on Unloaded ends polling while the view is not shown, and
            // a later Loaded starts it again.
            Loaded += (s, e) => { Refresh(); refreshTimer.Start(); };
            Unloaded += (s, e) => refreshTimer.Stop();
        }

        private void Refresh()
        {
            try
            {
                SocketConnectionToEthernetController connection = masterController.SocketConnectionToEthernetController;
                ConnectionText.Text = masterController.GetSystemName() + " at " + masterController.GetIPAddress() + ":" + SocketConnectionToEthernetController.Port
                    + (connection.IsConnected() ? " - connected since " + connection.ConnectedTime + ", last data " + connection.LastReceivedTime.ToLongTimeString() : " - not connected")
                    + ", controller time " + masterController.currentControllerTime.ToString("F4") + " h";
                // Character n-1 of the mask is '1' when channel n has a module: with mask "101",
                // channel 2 shows Missing and channel 4, past the end, also shows Missing. An
                // empty mask shows "?" for every channel.
                string mask = connection.ModuleMask;
                ModulesGrid.ItemsSource = masterController.channels.Select(ch =>
                {
                    connection.LastReadings.TryGetValue(ch.MyChannelNumber, out string reading);
                    // A channel with no stored reading splits to one empty field. Any reading with
                    // fewer than seven comma-separated fields leaves all six reading columns
                    // blank, and field 0 is never shown.
                    string[] r = (reading ?? "").TrimStart('#').Split(',');
                    return new
                    {
                        Channel = ch.MyChannelNumber,
                        Module = mask.Length == 0 ? "?" : ch.MyChannelNumber <= mask.Length && mask[ch.MyChannelNumber - 1] == '1' ? "Present" : "Missing",
                        Status = ch.MyStatus.ToString(),
                        TimeHours = r.Length > 6 ? r[1] : "",
                        Voltage = r.Length > 6 ? r[2] : "",
                        Current = r.Length > 6 ? r[3] : "",
                        CellTemperature = r.Length > 6 ? r[4] : "",
                        RTDTemperature = r.Length > 6 ? r[5] : "",
                        Range = r.Length > 6 ? r[6] : ""
                    };
                }).ToList();
            }
            catch (Exception ex)
            {
                // The view keeps its previous values after a failure, and the timer keeps running,
                // so the next tick tries again.
                LogService.WriteToErrorLog(GetType().ToString(), nameof(Refresh), ex.Message, ex.StackTrace);
            }
        }
    }
}
