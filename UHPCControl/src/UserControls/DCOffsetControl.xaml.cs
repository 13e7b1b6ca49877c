/*
 * Edits one channel's DC voltage offset and decides whether the channel's protocol may run with
 * it. The constructor stores the Channel and binds the window to itself. OKBtn_Click writes the
 * offset and flag to the channel, checks each protocol step against zero and the charger's upper
 * voltage limit, and then shows one confirmation dialog chosen by priority. CanRun holds the
 * outcome: only that check sets it true, and it is set false when a dialog is declined or Cancel
 * is pressed. MeasureBtn_Click starts a background thread that averages ten fresh channel readings
 * into DCOffset.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;

namespace UHPC_Control.UserControls
{
	/// <summary>
	/// Interaction logic for DCOffsetControl.xaml
	/// </summary>
	public partial class DCOffsetControl : ModernWindow, INotifyPropertyChanged
	{
		/// <summary>
		/// Supplies the channel number, the protocol steps, the live voltage readings, and the
		/// place where OK stores the offset.
		/// </summary>
		Channel channel;
		public string channelNum;
		public string ChannelNum
		{
			get
			{
				return channelNum;
			}
			set
			{
				if (value == channelNum)
					return;

				channelNum = value;
				NotifyPropertyChanged("ChannelNum");
			}
		}
		public double dCOffset;
		public double DCOffset
		{
			get
			{
				return dCOffset;
			}
			set
			{
				if (value == dCOffset)
					return;

				// Clamps the value to the range 0 to 1.2. For example, 1.5 becomes 1.2 and -0.3
				// becomes 0.
				if (value > 1.2)
					dCOffset = 1.2;
				else if (value < 0)
					dCOffset = 0;
				else
					dCOffset = value;

				NotifyPropertyChanged("DCOffset");
			}
		}
		private bool useDCOffset;
		public bool UseDCOffset
		{
			get
			{
				return useDCOffset;
			}
			set
			{
				if (value == useDCOffset)
					return;

				useDCOffset = value;
				NotifyPropertyChanged("UseDCOffset");
			}
		}
		/// <summary>
		/// Becomes true only in OKBtn_Click, when every parsed step, shifted by the offset, stays
		/// above zero and within the limit.
		/// </summary>
		public bool CanRun;

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			(PropertyChanged ?? delegate { }).Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public DCOffsetControl(Channel _channel)
		{
			channel = _channel;
			ChannelNum = channel.ChannelNumber;
			InitializeComponent();
			this.DataContext = this;
		}

		private void OKBtn_Click(object sender, RoutedEventArgs e)
		{
			// These values are written before any check, so they stay on the channel even if a
			// dialog later clears CanRun and closes the window.
			channel.DCOffset = DCOffset;
			channel.UseDCOffset = UseDCOffset;

			double stepVoltage = 0;
			double offset = UseDCOffset ? DCOffset : 0;
			bool belowZero = false;
			bool aboveLimit = false;
			bool hasNegativeStep = false;
			LimitType limits = HelperMethods.GetSysLimitType(channel.masterController.charger);

			if (channel != null && channel.ProtocolNoLoops != null)
			{
				foreach (ProtocolStep step in channel.ProtocolNoLoops)
				{
					// Steps whose Voltage text does not parse are skipped and never trigger a
					// warning.
					if (double.TryParse(step.Voltage, out stepVoltage))
					{
						if (stepVoltage < 0)
							hasNegativeStep = true;

						// The test uses 0.0001 rather than 0, so a shifted voltage of exactly zero
						// still counts as below zero. For example, a step of -0.5 with an offset
						// of 0.5 gives 0 and triggers the warning.
						if (stepVoltage + offset < 0.0001)
							belowZero = true;

						// For example, a step of 4.5 with an offset of 0.8 gives 5.3, which
						// exceeds an upper value of 5.
						if (stepVoltage + offset > limits.VoltageSetPoint.UpperValue)
							aboveLimit = true;
					}
				}

				if (!belowZero && !aboveLimit)
					CanRun = true;
			}

			// Only one dialog is shown, in this priority: below zero, above the limit, a negative
			// step without the offset enabled, and then the Run or Bypass switch reminder.
			if (belowZero)
			{
				ModernDialog dialog = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping("Caution: You will be discharging the cell below 0V.  Please confirm that this is your intention and that you wish to use the DC offset module to shift the measured voltage above 0V.") };
				// With only an OK button, pressing OK leaves this window open for changes. Closing
				// the dialog any other way clears CanRun and closes the window.
				dialog.Buttons = new Button[] { dialog.OkButton };
				dialog.ShowDialog();
				if (dialog.DialogResult == null || !dialog.DialogResult.Value)
				{
					CanRun = false;
					this.Close();
				}
			}
			else if (aboveLimit)
			{
				ModernDialog dialog = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping("Caution: You will be discharging the cell above " + limits.VoltageSetPoint.UpperValue.ToString() + "V. Please confirm that this is your intention and that you wish to use the DC offset module to shift the measured voltage below " + limits.VoltageSetPoint.UpperValue.ToString() + "V.") };
				dialog.Buttons = new Button[] { dialog.OkButton };
				dialog.ShowDialog();
				if (dialog.DialogResult == null || !dialog.DialogResult.Value)
				{
					CanRun = false;
					this.Close();
				}
			}
			else if (hasNegativeStep && !channel.UseDCOffset)
			{
				ModernDialog dialog = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping("DC offset must be used for steps where the voltage discharges less than 0") };
				dialog.Buttons = new Button[] { dialog.OkButton, dialog.CancelButton };
				dialog.ShowDialog();
				if (dialog.DialogResult == null || !dialog.DialogResult.Value)
				{
					CanRun = false;
					this.Close();
				}
			}
			else if (UseDCOffset)
			{
				ModernDialog dialog = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping("Please check that the channel is switched to the 'Run' position on the DC Offset module") };
				dialog.Buttons = new Button[] { dialog.OkButton, dialog.CancelButton };
				dialog.ShowDialog();
				if (dialog.DialogResult == null || !dialog.DialogResult.Value)
				{
					CanRun = false;
					this.Close();
				}
				else
				{
					this.Close();
				}
			}
			else
			{
				ModernDialog dialog = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping("Please check that the channel is switched to the 'Bypass' position on the DC Offset module") };
				dialog.Buttons = new Button[] { dialog.OkButton, dialog.CancelButton };
				dialog.ShowDialog();
				if (dialog.DialogResult == null || !dialog.DialogResult.Value)
				{
					CanRun = false;
					this.Close();
				}
				else
				{
					this.Close();
				}
			}
		}

		private void CancelBtn_Click(object sender, RoutedEventArgs e)
		{
			CanRun = false;
			this.Close();
		}

		private void MeasureBtn_Click(object sender, RoutedEventArgs e)
		{
			// Measuring needs the module in its Meas position. Choosing Cancel here does nothing.
			ModernDialog dialog = new ModernDialog { Content = "Please switch to the 'Meas' position on the DC Offset module" };
			dialog.Buttons = new Button[] { dialog.OkButton, dialog.CancelButton };
			dialog.ShowDialog();
			if (dialog.DialogResult != null && dialog.DialogResult.Value)
			{
				// MeasureAverageVoltage clears this wait cursor on the UI thread once the average
				// is set, or when the readings stop and it reports the failure.
				Mouse.OverrideCursor = Cursors.Wait;
				try
				{
					// Sampling runs on a background thread so the window stays responsive while it
					// waits for readings. IsBackground lets the process exit while the thread is
					// still running.
					Thread t = new Thread(new ThreadStart(this.MeasureAverageVoltage));
					t.IsBackground = true;
					t.Start();
				}
				catch (System.Exception)
				{
					ModernDialog errorDial = new ModernDialog();
					errorDial.Content = HelperMethods.GetTextBlockWithWrapping("There was a problem measuring the DC oFfset value.  Please ensure the DC offset module is powered on and switched to the 'Meas' position.  Please try again or enter the value manually.");
					errorDial.Buttons = new Button[] { errorDial.OkButton };
					errorDial.ShowDialog();
				}
			}
		}

		public void MeasureAverageVoltage()
		{
			List<double> voltageList = new List<double>();
			// The channel's stored offset is zeroed before sampling. The measured value reaches
			// the channel only when OK is pressed.
			channel.DCOffset = 0;

			// Polls until ten readings flagged as new have been collected. Clearing the flag after
			// each one stops the same reading from being counted twice. No new reading for twice
			// the ping interval, the silence the controller connection allows, ends the wait.
			System.DateTime lastReading = System.DateTime.Now;
			while (voltageList.Count < 10)
			{
				if (channel.HasNewVoltage)
				{
					voltageList.Add(channel.VoltageValue);
					channel.HasNewVoltage = false;
					lastReading = System.DateTime.Now;
				}
				else if ((System.DateTime.Now - lastReading).TotalSeconds > 2 * ConfigurationModel.LoadedConfiguration.PingInterval)
				{
					Application.Current.Dispatcher.Invoke(() =>
					{
						Mouse.OverrideCursor = null;
						DialogUtils.showModernErrorDialog("There was a problem measuring the DC oFfset value.  Please ensure the DC offset module is powered on and switched to the 'Meas' position.  Please try again or enter the value manually.");
					});
					return;
				}
			}

			double average = 0;
			for (int i = 0; i < 10; i++)
			{
				average += voltageList[i];
			}
			// For example, readings that average 0.85 set DCOffset to 0.85. A mean outside 0 to
			// 1.2 is clamped by the setter.
			DCOffset = average / 10;

			// Remove the wait cursor
			Application.Current.Dispatcher.Invoke(() =>
			{
				Mouse.OverrideCursor = null;
			});
		}
	}
}
