/*
 * Shows resistor settings bound directly to the passed ConfigurationModel, so any edit made
 * through its bindings changes that model immediately, with no copy or save step like the other
 * settings views have.
 */
using System.ComponentModel;
using System.Windows.Controls.Primitives;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for ManageResistorsView.xaml
    /// </summary>
    public partial class ManageResistorsView : System.Windows.Controls.UserControl
    {
        public ConfigurationModel configurationModel;

        public event PropertyChangedEventHandler PropertyChanged;

        public ManageResistorsView(ConfigurationModel configurationModel)
        {
            this.configurationModel = configurationModel;
            DataContext = configurationModel;
            InitializeComponent();
        }
    }
}
