/*
 * Shows an EIS model by making it the data context and filling a text block with the description
 * of the model's error fallback.
 */
using System.Windows;
using System.Windows.Controls;
using UHPC_Control.Models.EISModels;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for TalvovioModelView.xaml
    /// </summary>
    public partial class TalvovioModelView : UserControl
    {
        private ITalvovioEISModel selectedModel;
        public TalvovioModelView(ITalvovioEISModel model)
        {
            selectedModel = model;
            InitializeComponent();
            // This runs after InitializeComponent, which creates the text block.
            OnErrorFallbackTB.Text = HelperMethods.GetDescription(selectedModel.ErrorFallback);
            DataContext = selectedModel;
        }
    }
}
