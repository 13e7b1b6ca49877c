/*
 * Hosts a text and a check box inside a modal ModernDialog. A caller builds it with the text and a
 * button type, may set Owner, Buttons or checkBoxContent, calls ShowDialog, then reads isOkay or
 * isCancelled and IsCheckBoxSelected.
 */
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for DontShowAgainDialog.xaml
    /// </summary>
    public partial class DontShowAgainDialog : UserControl
    {
        public string DisplayText { get; set; }
        private bool isCheckBoxSelected = false;
        public bool IsCheckBoxSelected
        {
            get { return isCheckBoxSelected; }
            set { isCheckBoxSelected = value; }
        }
        public ModernDialog dialog;
        public enum ButtonType
        {
            YesOrNo,
            OkayOrCancel
        }
        Button[] buttons;
        public Button[] Buttons
        {
            get { return buttons; }
            set { buttons = value; }
        }
        public ButtonType ButtonTypeValue { get; set; }
        public object Owner { get; set; }
        public string checkBoxContent { get { return checkBox.Content.ToString(); } set { checkBox.Content = value; } }
        public DontShowAgainDialog(string text, ButtonType buttonType = ButtonType.OkayOrCancel)
        {
            InitializeComponent();
            // The dialog is built once around this control, so each ShowDialog call reuses it.
            dialog = DialogUtils.getModernDialogWithCancel(this);
            DisplayText = text;
            ButtonTypeValue = buttonType;
            this.DataContext = this;
        }

        public void ShowDialog()
        {
            // Owner is typed as object, and only a Window is applied; any other value leaves the
            // dialog's owner unset.
            if (Owner is Window windowOwner) dialog.Owner = windowOwner;
            // An explicit Buttons array wins over ButtonTypeValue, and OkayOrCancel keeps the
            // buttons the dialog was created with.
            if (Buttons != null) dialog.Buttons = Buttons;
            else if (ButtonTypeValue == ButtonType.YesOrNo) dialog.Buttons = new[] { dialog.YesButton, dialog.NoButton };
            dialog.ShowDialog();
        }

        public bool isOkay()
        {
            // A null result reads as not okay here and as cancelled in isCancelled, so the two
            // methods always return opposite values.
            if (dialog.DialogResult != null)
            {
                return (bool)dialog.DialogResult;
            }
            return false;
        }

        public bool isCancelled()
        {
            if (dialog.DialogResult != null)
            {
                return !(bool)dialog.DialogResult;
            }
            return true;
        }
    }
}
