/*
 * Presents mail server settings for editing and turns them back into a MailServerModel. The
 * constructor copies an optional model into bindable properties before InitializeComponent, then
 * binds the view to itself. The password box is filled by hand and reports edits through
 * PasswordTB_PasswordChanged, because a WPF PasswordBox's Password cannot be data-bound. Callers
 * should run Validate before GetMailServerModel: only Validate checks that the port parses as an
 * integer, and GetMailServerModel parses it without a check.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using UHPC_Control.Models;

namespace UHPC_Control.UserControls
{
	/// <summary>
	/// Interaction logic for PrivateMailServerConfigurationView.xaml
	/// </summary>
	public partial class PrivateMailServerConfigurationView : UserControl, INotifyPropertyChanged
	{
		private string _MailServerAddress = string.Empty;
		public string MailServerAddress
		{
			get
			{
				return _MailServerAddress;
			}
			set
			{
				// Skipping equal values stops PropertyChanged from firing when a binding writes
				// back the text it already holds.
				if (value == _MailServerAddress)
					return;

				_MailServerAddress = value;
				NotifyPropertyChanged("MailServerAddress");
			}
		}

		private string _MailServerPort;
		public string MailServerPort
		{
			get
			{
				return _MailServerPort;
			}
			set
			{
				if (value == _MailServerPort)
					return;

				_MailServerPort = value;
				NotifyPropertyChanged("MailServerPort");
			}
		}

		private string _MailServerUsername;
		public string MailServerUsername
		{
			get
			{
				return _MailServerUsername;
			}
			set
			{
				if (value == _MailServerUsername)
					return;

				_MailServerUsername = value;
				NotifyPropertyChanged("MailServerUsername");
			}
		}

		private string _MailServerPassword;
		public string MailServerPassword
		{
			get
			{
				return _MailServerPassword;
			}
			set
			{
				if (value == _MailServerPassword)
					return;

				_MailServerPassword = value;
				NotifyPropertyChanged("MailServerPassword");
			}
		}

		/// <summary>
		/// SSL defaults to on when no model is passed to the constructor.
		/// </summary>
		private bool _MailServerEnableSSL = true;
		public bool MailServerEnableSSL
		{
			get
			{
				return _MailServerEnableSSL;
			}
			set
			{
				if (value == _MailServerEnableSSL)
					return;

				_MailServerEnableSSL = value;
				NotifyPropertyChanged("MailServerEnableSSL");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Every setter passes its name explicitly. The empty delegate fallback lets the event be
		/// raised safely when nothing has subscribed.
		/// </summary>
		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			(PropertyChanged ?? delegate { })(this, new PropertyChangedEventArgs(propertyName));
		}

		public PrivateMailServerConfigurationView(MailServerModel mailServerModel)
		{
			if (mailServerModel != null)
			{
				// General Configuration
				MailServerAddress = mailServerModel.MailServerAddress;
				// The port is kept as text so a TextBox can bind to it directly. For example, 25
				// becomes "25", and GetMailServerModel parses it back to an int.
				MailServerPort = mailServerModel.MailServerPort.ToString();

				// Authentication
				MailServerUsername = mailServerModel.MailServerUsername;
				MailServerPassword = mailServerModel.MailServerPassword;

				// Advanced
				MailServerEnableSSL = mailServerModel.MailServerEnableSSL;
			}

			this.InitializeComponent();

			this.DataContext = this;

			// This must come after InitializeComponent, since PasswordTB exists only then. Setting
			// Password raises PasswordChanged, which writes the same value back, and the setter's
			// equality check ends that loop.
			if (!string.IsNullOrEmpty(_MailServerPassword))
				PasswordTB.Password = _MailServerPassword;
		}

		/// <summary>
		/// Checks the fields in order and stops at the first failure, showing a red message in
		/// statusText. On success it clears the message.
		/// </summary>
		public bool Validate()
		{
			if (string.IsNullOrEmpty(MailServerAddress))
			{
				statusText.Text = "Please enter a valid mail server address";
				statusText.Foreground = Brushes.Red;
				return false;
			}

			if (string.IsNullOrEmpty(MailServerPort))
			{
				statusText.Text = "Please enter a valid mail server port";
				statusText.Foreground = Brushes.Red;
				return false;
			}

			// A port such as "80a" passes the empty check but fails here. TryParse also rejects
			// values outside the int range.
			if (!int.TryParse(MailServerPort, out int port))
			{
				statusText.Text = "Please enter a valid mail server port";
				statusText.Foreground = Brushes.Red;
				return false;
			}

			if (string.IsNullOrEmpty(MailServerUsername))
			{
				statusText.Text = "Please enter a valid mail server username";
				statusText.Foreground = Brushes.Red;
				return false;
			}

			// The password is the only optional field. Turning null into an empty string keeps
			// null out of the model.
			if (MailServerPassword == null)
				MailServerPassword = string.Empty;

			statusText.Text = string.Empty;

			return true;
		}

		/// <summary>
		/// int.Parse throws on any port that Validate would reject, so call this only after
		/// Validate returns true.
		/// </summary>
		public MailServerModel GetMailServerModel()
		{
			return new MailServerModel
			{
				MailServerAddress = MailServerAddress,
				MailServerPort = int.Parse(MailServerPort),
				MailServerUsername = MailServerUsername,
				MailServerPassword = MailServerPassword,
				MailServerEnableSSL = MailServerEnableSSL
			};
		}

		private void PasswordTB_PasswordChanged(object sender, RoutedEventArgs e)
		{
			// Keeps MailServerPassword in step with the box, since the box cannot be bound.
			if (sender is PasswordBox pb)
			{
				MailServerPassword = pb.Password;
			}
		}
	}
}
