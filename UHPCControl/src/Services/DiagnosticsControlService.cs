/*
 * Opens the diagnostics window of one master controller: its connection state and, per channel
 * module, whether the module is present, the channel's status and its last reading.
 */
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows.Controls;
using UHPC_Control.UserControls;

namespace UHPC_Control.Services
{
    public class DiagnosticsControlService
    {
        private readonly MasterController masterController;

        public DiagnosticsControlService(MasterController masterController)
        {
            this.masterController = masterController;
        }

        public void OpenWindow()
        {
            ModernDialog dlg = new ModernDialog
            {
                Title = "Controller Diagnostics: " + masterController.GetSystemName(),
                Content = new ControllerDiagnosticsView(masterController),
                Owner = MainWindow.INSTANCE
            };
            dlg.Buttons = new Button[] { dlg.CloseButton };
            dlg.ShowDialog();
        }
    }
}
