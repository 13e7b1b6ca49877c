/*
 * Lists the channel snapshots of one master controller: the latest running snapshot of each
 * channel, or an archived snapshot file chosen with SnapshotListView. The user selects rows and
 * runs them (SnapShot.RunSnapShotChannels), continuing the existing data files, starting new ones
 * (the name gains the time of the restart) or overwriting them; or deletes latest snapshots.
 * SnapShot.OpenSnapShotView opens this window and keeps snapShotViewOpen set while it is open.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using UHPC_Control.Services;

namespace UHPC_Control.DataSnapShot
{
    /// <summary>
    /// Interaction logic for SnapShotView.xaml
    /// </summary>
    public partial class SnapShotView : Window, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Bound controls listen to this event, which is raised through NotifyPropertyChanged.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        private SnapShot snapShot;

        private ObservableCollection<SnapShotModel> snapShots;
        public ObservableCollection<SnapShotModel> SnapShots
        {
            get { return snapShots; }
            set
            {
                // Assigning the same collection instance again raises no notification.
                if (value == snapShots) return;
                snapShots = value;
                NotifyPropertyChanged();
            }
        }

        private string snapShotSource;
        /// <summary>
        /// GlobalData.LatestSnapShotLabel, or the name of the archived snapshot file shown.
        /// </summary>
        public string SnapShotSource
        {
            get { return snapShotSource; }
            set
            {
                if (value == snapShotSource) return;
                snapShotSource = value;
                NotifyPropertyChanged();
                // IsLatestSnapShot has no setter and is computed from SnapShotSource, so its
                // bindings must be told to re-read it here.
                NotifyPropertyChanged("IsLatestSnapShot");
            }
        }

        public bool IsLatestSnapShot
        {
            // True while the latest running snapshots are shown, and false for an archived file.
            get { return SnapShotSource == GlobalData.LatestSnapShotLabel; }
        }

        public SnapShotView(SnapShot snapShot)
        {
            this.snapShot = snapShot;
            // Fills SnapShots and SnapShotSource before the XAML loads; setting DataContext
            // afterwards makes the bindings read these values when they attach.
            ShowSnapShots(snapShot.LatestRunningSnapshots, GlobalData.LatestSnapShotLabel);
            InitializeComponent();
            DataContext = this;
        }

        private void ShowSnapShots(Dictionary<int, SnapShotModel> snapShotMap, string source)
        {
            // Rows follow the dictionary key order, so keys 3, 1, 2 show as 1, 2, 3; a new
            // collection replaces the old one rather than being edited in place.
            SnapShots = new ObservableCollection<SnapShotModel>(snapShotMap.OrderBy(s => s.Key).Select(s => s.Value));
            SnapShotSource = source;
        }

        private void ChooseSnapShotBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SnapshotListView closes this window as soon as an entry is picked
                SnapshotListView snapshotListView = new SnapshotListView(snapShot.GetListOfAllChannelSnapShots());
                Window dialog = new Window
                {
                    Title = "Choose Snapshot",
                    Content = snapshotListView,
                    Height = 400,
                    Width = 500,
                    Owner = this,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                // ShowDialog blocks until the dialog closes, so the selection below is read only
                // after the user has finished.
                dialog.ShowDialog();

                string chosen = snapshotListView.SelectedAllChannelSnapShot;
                // No entry was picked, for example when the dialog was closed, so the current list
                // stays as it is.
                if (chosen == null)
                {
                    return;
                }
                if (chosen == GlobalData.LatestSnapShotLabel)
                {
                    ShowSnapShots(snapShot.LatestRunningSnapshots, GlobalData.LatestSnapShotLabel);
                    return;
                }
                // the list holds the files of this month's and last month's folders
                string path = snapShot.GetSnapshotFullFilePath(DateTime.Now, chosen);
                // Item1 of the returned tuple is the existence flag; if the file is not in this
                // month's folder, the previous month's path is used without a second check.
                if (!FileUtils.Exists(path).Item1)
                {
                    path = snapShot.GetSnapshotFullFilePath(DateTime.Now.AddMonths(-1), chosen);
                }
                ShowSnapShots(snapShot.fetchSnapShotsFromFile(path), chosen);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ChooseSnapShotBtn_Click", ex.Message, ex.StackTrace);
            }
        }

        private void RunBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The selection is copied into a list, so later grid changes do not affect the
                // loop.
                List<SnapShotModel> selected = SnapShotDG.SelectedItems.Cast<SnapShotModel>().ToList();
                if (selected.Count == 0)
                {
                    DialogUtils.showModernErrorDialog("Select the channels to run.", this);
                    return;
                }

                // If neither the new nor the overwrite option is checked, the existing data files
                // are continued.
                WhichSnapShotDataFile whichDataFile = WhichSnapShotDataFile.EXISTING;
                if (NewDataFileRB.IsChecked == true)
                {
                    whichDataFile = WhichSnapShotDataFile.NEW;
                }
                else if (OverwriteDataFileRB.IsChecked == true)
                {
                    whichDataFile = WhichSnapShotDataFile.NEWOVERWRITE;
                }

                // One suffix is built for the whole run, so every selected channel gets the same
                // timestamp in the form "_yyyy-MM-dd_HHmmss".
                string newDataFileString = "_" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss");
                foreach (SnapShotModel snap in selected)
                {
                    // The checkbox value is copied onto every selected snapshot before the run.
                    snap.UseRunTimeFromDataFile = UseRunTimeFromDataFileCB.IsChecked == true;
                    if (whichDataFile == WhichSnapShotDataFile.NEW)
                    {
                        // Only the NEW choice renames the files; NEWOVERWRITE keeps the current
                        // names and passes true below, as NEW does.
                        snap.DataFileName = snap.GetDataFileNameWithAppendedString(newDataFileString);
                        snap.DataFileNameNoPath = snap.GetDataFileNameNoPathWithAppendedString(newDataFileString);
                    }
                }

                // The second argument is false only when the existing data files are continued.
                snapShot.RunSnapShotChannels(selected, whichDataFile != WhichSnapShotDataFile.EXISTING);
                // The window closes only after the run call returns; if anything throws, it stays
                // open and the error is only logged.
                Close();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "RunBtn_Click", ex.Message, ex.StackTrace);
            }
        }

        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<SnapShotModel> selected = SnapShotDG.SelectedItems.Cast<SnapShotModel>().ToList();
                // With nothing selected, or if the user answers No, nothing is deleted and no
                // message is shown.
                if (selected.Count == 0 || !DialogUtils.ShowModernDialogWithYesAndNo("Delete the latest snapshots of the selected channels?", this))
                {
                    return;
                }
                foreach (SnapShotModel snap in selected)
                {
                    // ChannelNumber is a string that must parse to an int; if it does not, the
                    // exception falls through to the handler below.
                    snapShot.RemoveLatestRunningSnapShot(int.Parse(snap.ChannelNumber));
                    // Removing the row from the bound collection updates the grid right away.
                    SnapShots.Remove(snap);
                }
                // UpdateAndSaveRunningSnapShots writes nothing while no channel runs, so the file
                // and its backup are written here.
                snapShot.SaveRunningSnapshotsToFile(snapShot.latestRunningSnapShotFilePath, snapShot.latestRunningSnapShotBackupFilePath, snapShot.getLatestRunningSnapshotJson());
            }
            catch (Exception ex)
            {
                // Errors are logged only, and the user sees no dialog.
                LogService.WriteToErrorLog(GetType().ToString(), "DeleteBtn_Click", ex.Message, ex.StackTrace);
            }
        }
    }
}
