/*
 * Shows a DataGrid of column settings, filled with the result of Copy() on each given column, and
 * lets the user replace them with the defaults. The grid's ItemsSource is the exact collection
 * held in Cols, so any change must happen inside that collection. The reset handler empties and
 * refills it and raises a flag the caller can read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;

namespace UHPC_Control {
    /// <summary>
    /// Interaction logic for ConfigureColumns.xaml
    /// </summary>
    public partial class ConfigureColumns : UserControl, INotifyPropertyChanged{
        public bool WasResetCalled = false;
        public event PropertyChangedEventHandler PropertyChanged;
        void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private ObservableCollection<ColumnModel> cols;
        public ObservableCollection<ColumnModel> Cols {
            get => cols;
            set {
                // The same instance is ignored, so no change notification is raised.
                if (value == cols) return;
                cols = value;
                NotifyPropertyChanged();
            }
        }
        public ConfigureColumns(List<ColumnModel> c) {
            Cols = new ObservableCollection<ColumnModel>();
            foreach(ColumnModel col in c) {
                Cols.Add(col.Copy());
            }
            InitializeComponent();
            // The grid exists only after InitializeComponent, so this must come after it.
            this.ChannelConfigGrid.ItemsSource = Cols;
            this.DataContext = this;
        }

        private void Reset_Click(object sender, RoutedEventArgs e) {
            // Emptying and refilling in place keeps the grid showing this collection. Assigning a
            // new collection to Cols would not update the grid, because ItemsSource was set
            // directly rather than through a binding.
            this.cols.Clear();
            // Nothing sets this back to false, so it stays true once any reset happens.
            WasResetCalled = true;
            var defaultCols = HelperMethods.getDefaultCols();
            foreach (ColumnModel c in defaultCols) {
                this.cols.Add(c);
            }
        }
    }
}
