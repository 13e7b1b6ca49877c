/*
 * Collects an optional company name and email before a download, and binds the window to its own
 * properties. The constructor preloads any saved details through the shared
 * CompanyDetailsConfigModel instance. Each Download click saves or deletes those details according
 * to the checkbox, then either closes the window or shows a message. A first click with one field
 * empty relabels the button, so the next click closes without checking the fields again.
 * IsCancelled stays true unless a Download click closes the window.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;
using UHPC_Control.Models;
using UHPC_Control.Services;

namespace UHPC_Control.UserControls
{
	public partial class ClientInfoView : ModernWindow, INotifyPropertyChanged
	{
		private string companyName = string.Empty;

		private string email = string.Empty;

		private bool isRememberInfo = true;

		private string errorLabel = string.Empty;

		public bool AreDetailsShared = true;

		/// <summary>
		/// Starts true and is cleared only on the Download paths that close the window, so closing
		/// with Escape or the title bar leaves it true.
		/// </summary>
		public bool IsCancelled = true;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged for the WPF bindings. The setters below pass their names
		/// explicitly and call it only when the value actually changes.
		/// </summary>
		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public string LegalStatement => "Providing your company name and email is voluntary. Any email address entered above will receive periodic updates and announcements about your UHPC equipment and software.\r\n\r\nThe information collected is solely for customer support and will not be used for marketing or sales purposes. You have the option to opt-out of these communications by contacting support@vendor.example.\r\n\r\nVALTELIN complies with all applicable data privacy laws.";

		public string ErrorLabel
		{
			get
			{
				return this.errorLabel;
			}
			set
			{
				if (!(this.errorLabel == value))
				{
					this.errorLabel = value;
					this.NotifyPropertyChanged("ErrorLabel");
				}
			}
		}

		/// <summary>
		/// A plain auto-property with no change notification, so code that sets it must call
		/// NotifyPropertyChanged itself, as DownloadBtn_Click does.
		/// </summary>
		public Visibility ErrorLabelVisibility { get; set; }

		public bool IsRememberInfo
		{
			get
			{
				return this.isRememberInfo;
			}
			set
			{
				if (this.isRememberInfo != value)
				{
					this.isRememberInfo = value;
					this.NotifyPropertyChanged("IsRememberInfo");
				}
			}
		}

		public string CompanyName
		{
			get
			{
				return this.companyName;
			}
			set
			{
				if (!(this.companyName == value))
				{
					this.companyName = value;
					this.NotifyPropertyChanged("CompanyName");
				}
			}
		}

		public string Email
		{
			get
			{
				return this.email;
			}
			set
			{
				if (!(this.email == value))
				{
					this.email = value;
					this.NotifyPropertyChanged("Email");
				}
			}
		}

		/// <summary>
		/// Loads saved details before InitializeComponent and sets DataContext last, so the
		/// bindings first read the values that are already loaded. The owner is the shared
		/// MainWindow instance.
		/// </summary>
		public ClientInfoView()
		{
			this.ErrorLabelVisibility = Visibility.Hidden;
			CompanyDetailsModel companyDetailsModel = CompanyDetailsConfigModel.INSTANCE.FetchCompanyDetails();
			this.CompanyName = companyDetailsModel.CompanyName;
			this.Email = companyDetailsModel.CompanyEmail;
			base.Height = 450.0;
			base.Width = 600.0;
			base.ResizeMode = ResizeMode.NoResize;
			base.Owner = MainWindow.INSTANCE;
			this.InitializeComponent();
			base.DataContext = this;
		}

		private void DownloadBtn_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;
			if (button == null)
			{
				return;
			}
			// Saving or forgetting runs on every click, before any validation, so it follows the
			// checkbox even when the window stays open.
			if (this.IsRememberInfo)
			{
				CompanyDetailsConfigModel.INSTANCE.SaveCompanyDetails(new CompanyDetailsModel(this.CompanyName, this.Email));
			}
			else
			{
				CompanyDetailsConfigModel.INSTANCE.ForgetCompanyDetails();
			}
			// The button label doubles as state. It reads Download Anyway only after a click where
			// the email passed but a field was empty, and that later click closes with IsCancelled
			// false without checking the input again.
			if (button.Content.Equals("Download Anyway"))
			{
				if (!string.IsNullOrEmpty(this.companyName) || !string.IsNullOrEmpty(this.email))
				{
					this.CloseDialog();
				}
				this.IsCancelled = false;
				base.Close();
			}
			else if (!this.ValidInput())
			{
				// An empty email counts as valid, so this runs only for a non-empty address that
				// HelperMethods rejects.
				this.ErrorLabel = "Please enter a valid email address.";
				this.ErrorLabelVisibility = Visibility.Visible;
				this.NotifyPropertyChanged("ErrorLabelVisibility");
			}
			else if (string.IsNullOrEmpty(this.companyName) || string.IsNullOrEmpty(this.email))
			{
				// Reached with a valid or empty email and at least one empty field, for example a
				// company name with a blank email. The relabel sends the next click into the first
				// branch.
				this.ErrorLabel = "VALTELIN would recommend sending this information for better support and user experience.";
				this.ErrorLabelVisibility = Visibility.Visible;
				this.NotifyPropertyChanged("ErrorLabelVisibility");
				button.Content = "Download Anyway";
			}
			else
			{
				this.CloseDialog();
			}
		}

		/// <summary>
		/// The shared closing path; it sets both public flags before closing.
		/// </summary>
		private void CloseDialog()
		{
			this.AreDetailsShared = false;
			this.IsCancelled = false;
			base.Close();
		}

		/// <summary>
		/// Accepts an empty email because both fields are optional; otherwise it defers to
		/// HelperMethods.IsValidEmailAddress.
		/// </summary>
		private bool ValidInput()
		{
			return HelperMethods.IsValidEmailAddress(this.email) || string.IsNullOrEmpty(this.email);
		}

		/// <summary>
		/// Runs for the Escape key binding. Closing here leaves IsCancelled true, and any exception
		/// from Close is logged instead of thrown.
		/// </summary>
		private void EscapeKey_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				base.Close();
			}
			catch (Exception ex)
			{
				LogService.WriteToErrorLog(base.GetType().ToString(), "EscapeKey_Executed", ex.Message, ex.StackTrace);
			}
		}
	}
}
