/*
 * Asks for one email address, prefilled from the constructor, and validates the text box contents
 * with the shared IsValidEmailAddress helper.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using static UHPC_Control.HelperMethods;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for EmailAddressView.xaml
    /// </summary>
    public partial class EmailAddressView : UserControl, INotifyPropertyChanged
    {
        private string emailAddress;
        public string EmailAddress
        {
            get { return emailAddress; }
            set
            {
                if (value == emailAddress)
                    return;

                emailAddress = value;
                NotifyPropertyChanged();
            }
        }

        public EmailAddressView(string emailAddress = "")
        {
            // Set before InitializeComponent and the DataContext, so the two-way binding picks up
            // the starting value when the DataContext is assigned.
            EmailAddress = emailAddress;
            InitializeComponent();
            this.DataContext = this;
            EmailAddressTB.Focus();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Direct check against the textbox text.
        /// </summary>
        public bool IsValidEmail()
        {
            // Copies the raw text back into EmailAddress before validating, so the property
            // matches what was checked; if the text box is null, null is validated.
            EmailAddress = EmailAddressTB?.Text;
            return IsValidEmailAddress(EmailAddress);
        }
    }
}
