/*
 * Shows a caller-owned collection of strings in a ListBox. The constructor stores the caller's
 * collection, builds the XAML, then makes the control its own DataContext so the StatusString
 * binding resolves. Items the caller adds to that collection later then appear in the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace UHPC_Control
{
	/// <summary>
	/// Interaction logic for StatusList.xaml
	/// </summary>
	public partial class StatusList : UserControl
	{
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private ObservableCollection<String> statusString = new ObservableCollection<string>();

		public ObservableCollection<string> StatusString
		{ get { return statusString; } set { if (value == statusString) return; statusString = value; NotifyPropertyChanged(); } }

		public StatusList(ObservableCollection<String> statusStr)
		{
			this.StatusString = statusStr;
			InitializeComponent();
			DataContext = this;
		}

	}
}
