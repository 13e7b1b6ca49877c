/*
 * Shows one protocol step (its voltage and setpoint, or temperature target, its conditions, and
 * for an EIS step its settings) and lets the user edit the values and the conditions' right-hand
 * sides when a selected channel has its protocol and data file loaded or is running. Save applies
 * the edit to each such selected channel through ChannelControlUtils.updateProtocol, which
 * validates the edited protocol, writes it as an edited .pro2 file and updates the running step;
 * the first channel writes the file and the others take the same file. The main window only
 * opens this for selected channels that all have the same protocol file.
 */
using System.Linq;
using System.Windows;
using UHPC_Control.UserControls;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for ConditionsControl.xaml
    /// </summary>
    public partial class ConditionsControl : Window
    {
        private ChannelControlUtils channelControlUtils;

        /// <summary>
        /// A copy of the step, so nothing changes in the channel's protocol until Save.
        /// </summary>
        public ProtocolStep EditedStep { get; }

        public bool CanEdit { get; }

        public bool IsSetTemperature
        {
            get { return EditedStep.ControlLabel == GlobalData.SetTemperature; }
        }

        public ConditionsControl(ProtocolStep step, ChannelControlUtils channelControlUtils)
        {
            this.channelControlUtils = channelControlUtils;
            EditedStep = step.copy();
            CanEdit = MainWindow.selectedItems.Any(c => c.IsLoaded || c.IsRunningOrSuspended);
            InitializeComponent();
            if (EditedStep.EISModel != null)
            {
                EISModelCC.Content = new TalvovioModelView(EditedStep.EISModel);
            }
            DataContext = this;
        }

        public bool? ShowDialog(Window owner)
        {
            Owner = owner;
            return ShowDialog();
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            string newProtocolPath = null;
            foreach (Channel channel in MainWindow.selectedItems.Where(c => c.IsLoaded || c.IsRunningOrSuspended).ToList())
            {
                // updateProtocol shows its own errors
                if (!channelControlUtils.updateProtocol(channel, EditedStep.copy(), OperationPerformed.UPDATE, newProtocolPath))
                {
                    return;
                }
                newProtocolPath = channel.ProtocolFileNamePath;
            }
            DialogResult = true;
        }
    }
}
