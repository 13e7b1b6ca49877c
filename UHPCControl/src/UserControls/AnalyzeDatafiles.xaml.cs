/*
 * Builds the export window's option lists and turns the user's choices into CSV files for each
 * data file it was given. The constructor builds three lists of checkable options, overlays saved
 * ticks from a defaults file, and then binds the window to itself. Generate Files asks for a
 * directory and a name prefix, then opens a progress dialog. GenerateFiles, written to run on a
 * BackgroundWorker, reads each data file and writes cycle summary, detailed VQ and preset files
 * from the ticked options. Each checkbox list is matched to its suffix list or preset writer
 * number only by position, so those orders must stay aligned. Saving defaults writes the current
 * ticks in the same text format the constructor reads back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;
using UHPC_Control.Models.PlotModels;
using UHPC_Control.Services;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for AnalyzeDatafiles.xaml
    /// </summary>
    public partial class AnalyzeDatafiles : ModernWindow, INotifyPropertyChanged
    {
        #region Class Defs
        // The display name and boolean value for a checkbox
        public class CheckBoxValues : INotifyPropertyChanged
        {            
            private string label;
            private bool theValue;

            #region ObservableProperty
            public event PropertyChangedEventHandler PropertyChanged;
            private void NotifyPropertyChanged([CallerMemberName] String propertyName = "") {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion

            public string Label {
                get => label;
                set {
                    // Returns early on an unchanged value so bound check boxes get no redundant
                    // change events.
                    if (value == label) return;
                    label = value;
                    NotifyPropertyChanged("Label");
                }
            }

            /// <summary>
            /// Bound two-way to each row's CheckBox. Select All, Unselect All and ReadDefaultSave
            /// also set it from code, and the notification keeps the boxes in step.
            /// </summary>
            public bool Checked  {
                get => theValue;
                set {
                    if (value == theValue) return;
                    theValue = value;
                    NotifyPropertyChanged("Checked");
                }
            }
        }
        #endregion

        #region ObservableProperty
        /// <summary>
        /// Needed because the window is its own DataContext, so the XAML bindings listen here for
        /// changes to the properties below.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "") {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region ObservableCollections
        /// <summary>
        /// Item i lines up with QcQdSuffixes[i]: ticking item i exports that suffix's value, so
        /// both lists must keep the same order.
        /// </summary>
        public ObservableCollection<CheckBoxValues> CycleSummarySelectedTraits {
			get => cycleSummarySelectedTraits;
			set {
				if (value == cycleSummarySelectedTraits) return;
				cycleSummarySelectedTraits = value;
				NotifyPropertyChanged("CycleSummarySelectedTraits");
			}
		}
        /// <summary>
        /// Item i lines up with VQSuffixes[i] in the same positional way as the cycle summary list.
        /// </summary>
        public ObservableCollection<CheckBoxValues> DetailedVQ {
			get => detailedVQ;
			set {
				if (value == detailedVQ) return;
				detailedVQ = value;
				NotifyPropertyChanged("DetailedVQ");
			}
		}
		/// <summary>
		/// An item's position is the preset number passed to WritePresetVQFiles, and it also picks
		/// the output file suffix in GenerateFiles.
		/// </summary>
		public ObservableCollection<CheckBoxValues> OnePresetFilePerCell {
			get => onePresetFilePerCell;
			set {
				if (value == onePresetFilePerCell) return;
				onePresetFilePerCell = value;
				NotifyPropertyChanged("OnePresetFilePerCell");
			}
		}
		/// <summary>
		/// The order of these names must match the cases in SetSelectedCapacityUnits, which reads
		/// the combo box's selected index, not its text.
		/// </summary>
		public ObservableCollection<string> SavedOutputUnits {
			get => savedOutputUnits;
			set {
				if (value == savedOutputUnits) return;
				savedOutputUnits = value;
				NotifyPropertyChanged("SavedOutputUnits");
			}
		}
        #endregion

        #region ObservableProperties
        /// <summary>
        /// A 1-based cycle number typed by the user, and GenerateFiles passes one less to
        /// CycleSummaryData. The text box admits only digits. Text that fails to convert, such as
        /// an empty box, leaves the last good value in place.
        /// </summary>
        public int CycleForPercent {
            get => cycleForPercent;
            set {
                if (value == cycleForPercent) return;
                cycleForPercent = value;
                NotifyPropertyChanged("CycleForPercent");
            }
        }        

        /// <summary>
        /// Decides whether cycle summary files get a Cycle column, a Time (hr) column, or both. In
        /// this class only ReadDefaultSave and this property change it, and no control in the
        /// window is bound to it.
        /// </summary>
        public ExportDataReferenceType ExportType {
            get => exportType;
            set {
                if (value == exportType) return;
                exportType = value;
                NotifyPropertyChanged("ExportType");
            }
        }

        /// <summary>
        /// When true, each ticked cycle summary value is written to its own file. It is bound
        /// two-way to SeparateTraitsCB, whose Checked and Unchecked events run SetDisplayString.
        /// </summary>
        public bool SeparateTraits {
            get => separateTraits;
            set {
                if (value == separateTraits) return;
                separateTraits = value;
                NotifyPropertyChanged("SeparateTraits");
            }
        }        

        /// <summary>
        /// Caption above the DetailedVQ list, rewritten by SetDisplayString.
        /// </summary>
        public string VQString {
            get => vqString;
            set {
                if (value == vqString) return;
                vqString = value;
                NotifyPropertyChanged("VQString");
            }
        }

        /// <summary>
        /// Caption above the cycle summary list, rewritten by SetDisplayString.
        /// </summary>
        public string TimeAndCycleString {
            get => timeAndCycleString;
            set {
                if (value == timeAndCycleString) return;
                timeAndCycleString = value;
                NotifyPropertyChanged("TimeAndCycleString");
            }
        }
		#endregion

		#region Variable Declarations
        /// <summary>
        /// The saved-defaults text file: the constructor reads it and Save Setup As Default
        /// replaces it.
        /// </summary>
        public const string PlotSaveDefaultsFileLocation = @"C:\Valtelin\PlotSaveDefaults.txt";

		private ObservableCollection<string> savedOutputUnits = new ObservableCollection<string> { "Ah", "mAh", "Ah/g", "mAh/g", "Ah/cm2", "mAh/cm2" };
		private ObservableCollection<CheckBoxValues> cycleSummarySelectedTraits;
        private ObservableCollection<CheckBoxValues> detailedVQ;
        private ObservableCollection<CheckBoxValues> onePresetFilePerCell;
        
        /// <summary>
        /// Reference cycle used when no other value is loaded or typed.
        /// </summary>
        private int cycleForPercent = 2;
        private ExportDataReferenceType exportType = ExportDataReferenceType.BOTH;
        private bool separateTraits = false;
		/// <summary>
		/// The starting captions describe the SeparateTraits false state, which is also the
		/// starting value of separateTraits.
		/// </summary>
		private string vqString = "One file per cell will be written containing all of the checked options (DetailedVQ)";
		private string timeAndCycleString = "One file per cell will be written containing all of the checked options (CycleSummary)";
		#endregion
		
		/// <summary>
		/// The data files to export. It stays empty when the constructor receives null, and then
		/// GenerateFiles writes nothing.
		/// </summary>
		List<string> FilePathsToProcess = new List<string>();

		/// <summary>
		/// Filled by CreateCycleSummaryList in the same order as CycleSummarySelectedTraits. Each
		/// label becomes a column header and, in separate-files mode, part of a file name.
		/// </summary>
		List<QcQdModel> QcQdSuffixes = new List<QcQdModel>();
		/// <summary>
		/// Filled by CreateDetailedVQList in the same order as DetailedVQ, and its labels become
		/// the DetailedVQ column headers.
		/// </summary>
		List<VQModel> VQSuffixes = new List<VQModel>();

		/// <summary>
		/// A unit suffix in parentheses, copied onto each data model before writing and appended to
		/// the Q header, so "Q" becomes "Q(mAh)".
		/// </summary>
		string SelectedCapacityUnits = "(Ah)";

		#region Constructor
		/// <summary>
		/// The steps run in order: the controls are created, the lists are built, saved ticks are
		/// overlaid on them, and only then is DataContext set, so the first binding pass sees the
		/// final values.
		/// </summary>
		public AnalyzeDatafiles(List<string> filePaths)
		{
			// A null argument keeps the empty list created at the field.
			if(filePaths != null) {
                FilePathsToProcess = filePaths;
            }
            InitializeComponent();
            CreateCycleSummaryList();
            CreateDetailedVQList();
			CreateOnePresetFilePerCellList();
            // Must follow the three list builders, because it writes Checked into their items by
            // index.
            ReadDefaultSave();
			this.DataContext = this;
        }
        #endregion

        #region Read Defaults
        /// <summary>
        /// Reads the defaults file line by line. A line such as "CycleSummary 3: True" is split on
        /// spaces into "CycleSummary", "3:" and "True". The colon is cut from "3:" to give index 3,
        /// and item 3 is ticked. Lines for SeparateTraits and ExportDataReferenceType set those
        /// settings. Lines that match no keyword are ignored.
        /// </summary>
        private bool ReadDefaultSave() {
            var returnValue = FileUtils.ReadAllText(@PlotSaveDefaultsFileLocation);
			if(returnValue.Item2 == FileActionState.SUCCESS) {
                var readLines = returnValue.Item1.Split('\n');
                foreach (string str in readLines) {
                    // Skips empty pieces, such as the one after a final newline.
                    if (str == "") continue;
                    if(str.Contains("CycleSummary")) {
                        var split = str.Split(' ');
                        // Drops the last character of the index token, which is the colon written
                        // by SaveSetupAsDefaultBtn_Click.
                        var index = int.Parse(split[1].Substring(0, split[1].Length-1));
                        // An index past the end of the current list is ignored rather than thrown
                        // on.
                        if(CycleSummarySelectedTraits.Count > index) {
                            CycleSummarySelectedTraits[index].Checked = Convert.ToBoolean(split[2]);
                        }
                    } else if(str.Contains("DetailedVQ")) {
						var split = str.Split(' ');
						var index = int.Parse(split[1].Substring(0, split[1].Length-1));
						if (DetailedVQ.Count > index) {
							DetailedVQ[index].Checked = Convert.ToBoolean(split[2]);
						}
					} else if(str.Contains("OnePresetFilePerCell")) {
						var split = str.Split(' ');
						var index = int.Parse(split[1].Substring(0, split[1].Length - 1));
						if (OnePresetFilePerCell.Count > index) {
							OnePresetFilePerCell[index].Checked = Convert.ToBoolean(split[2]);
						}
					} else if(str.Contains("SeparateTraits")) {
                        // Any SeparateTraits line containing "True" turns the mode on, and every
                        // other SeparateTraits line turns it off.
                        if(str.Contains("True")) {
                            SeparateTraits = true;
                        } else
                        {
                            SeparateTraits = false;
                        }
                    } else if(str.Contains("ExportDataReferenceType")) {
                        // Assigns the field directly, so no ExportType change notification is
                        // raised here.
                        if(str.Contains("TIME")) {
                            exportType = ExportDataReferenceType.TIME;
						} else if(str.Contains("CYCLE")) {
							exportType = ExportDataReferenceType.CYCLE;
						} else if(str.Contains("BOTH")) {
							exportType = ExportDataReferenceType.BOTH;
						}
                    }
                }
            }
			return false;
        }

		/// <summary>
		/// Rebuilds the summary suffixes and their checkboxes at matching positions, with every box
		/// ticked. Clearing first means repeated calls don't duplicate suffixes, and the checkbox
		/// collection is replaced with fresh items.
		/// </summary>
		public void CreateCycleSummaryList() {
            QcQdSuffixes.Clear();
			QcQdSuffixes.Add(new QcQdModel("QcPercent", QcQd.QcPercent));
			QcQdSuffixes.Add(new QcQdModel("EcPercent", QcQd.EcPercent));
			QcQdSuffixes.Add(new QcQdModel("QdPercent", QcQd.QdPercent));
			QcQdSuffixes.Add(new QcQdModel("EdPercent", QcQd.EdPercent));
			QcQdSuffixes.Add(new QcQdModel("AverageChargeVoltage", QcQd.VavgC));
			QcQdSuffixes.Add(new QcQdModel("AverageDischargeVoltage", QcQd.VAvgD));
			QcQdSuffixes.Add(new QcQdModel("Qc", QcQd.Qc));
            QcQdSuffixes.Add(new QcQdModel("SlipC", QcQd.SlipC));
            QcQdSuffixes.Add(new QcQdModel("CEndPt", QcQd.CEndPt));
			QcQdSuffixes.Add(new QcQdModel("Ec", QcQd.Ec));
			QcQdSuffixes.Add(new QcQdModel("CE", QcQd.CE));
			QcQdSuffixes.Add(new QcQdModel("CIE", QcQd.CIE));
			QcQdSuffixes.Add(new QcQdModel("CIEhr", QcQd.CIEHr));
			// This label appears as written in column headers and, in separate-files mode, in a
			// file name.
			QcQdSuffixes.Add(new QcQdModel("ΔV", QcQd.DeltaV));
			QcQdSuffixes.Add(new QcQdModel("Qd", QcQd.Qd));
            QcQdSuffixes.Add(new QcQdModel("SlipD", QcQd.SlipD));
            QcQdSuffixes.Add(new QcQdModel("DEndPt", QcQd.DEndPt));
            QcQdSuffixes.Add(new QcQdModel("Ed", QcQd.Ed));
			QcQdSuffixes.Add(new QcQdModel("EE", QcQd.EE));
			QcQdSuffixes.Add(new QcQdModel("Fade", QcQd.InterCycleFade));
            QcQdSuffixes.Add(new QcQdModel("SlipCPercent", QcQd.SlipCPercent));
            QcQdSuffixes.Add(new QcQdModel("CEndPtPercent", QcQd.CEndPtPercent));
            QcQdSuffixes.Add(new QcQdModel("SlipDPercent", QcQd.SlipDPercent));
            QcQdSuffixes.Add(new QcQdModel("DEndPtPercent", QcQd.DEndPtPercent));
            QcQdSuffixes.Add(new QcQdModel("ZeroedCendPt", QcQd.ZeroedCendPt));
            QcQdSuffixes.Add(new QcQdModel("ZeroedDendPt", QcQd.ZeroedDendPt));
            QcQdSuffixes.Add(new QcQdModel("CapacityFadePercent", QcQd.CapacityFadePercent));

            // Assigning a new collection raises the change notification, so a bound list picks up
            // the replacement.
            CycleSummarySelectedTraits = new ObservableCollection<CheckBoxValues>();
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "% Charge capacity ('Qcpercent')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "% Charge energy ('Ecpercent')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "% Discharge capacity ('QdPercent')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "% Discharge energy ('EdPercent')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Average charge voltage ('AvgVc')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Average discharge voltage ('AvgVd')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Charge capacity ('Qc')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Charge slippage ('SlipC')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Charge endpoint ('CendPt')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Charge energy ('Ec')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Coulombic efficiency ('CE')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Coulombic inefficiency ('CIE')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Coulombic inefficiency/hour ('CIEhr')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "DeltaV ('ΔV')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Discharge capacity ('Qd')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Discharge slippage ('SlipD')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Discharge endpoint ('DendPt')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Discharge energy ('Ed')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Energy efficiency ('EE')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Fade ('Fade')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Percent charge slippage ('SlipCpercent')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Percent charge endpoint ('CendPtPercent')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Percent discharge slippage ('SlipDpercent')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Percent discharge endpoint ('DendPtPercent')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Zeroed Percent charge endpoint ('ZeroedCendPt')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Zeroed Percent discharge endpoint ('ZeroedDendPt')", Checked = true });
            CycleSummarySelectedTraits.Add(new CheckBoxValues { Label = "Percent capacity fade ('CapacityFadePercent')", Checked = true });
		}

        /// <summary>
        /// Builds the detailed VQ suffixes and checkboxes at matching positions. Cycle and RunTime
        /// start unticked, and the other four start ticked.
        /// </summary>
        public void CreateDetailedVQList() {
			VQSuffixes.Clear();
			VQSuffixes.Add(new VQModel("Cycle #", VQ.Cycle));
			VQSuffixes.Add(new VQModel("Q", VQ.Q));
			VQSuffixes.Add(new VQModel("V", VQ.V));
			VQSuffixes.Add(new VQModel("dQdV", VQ.dQdV));
			VQSuffixes.Add(new VQModel("dVdQ", VQ.dVdQ));
			VQSuffixes.Add(new VQModel("RunTime (Hrs)", VQ.RunTime));

            DetailedVQ = new ObservableCollection<CheckBoxValues>();
            DetailedVQ.Add(new CheckBoxValues { Label = "Cycle ('Cycle #')", Checked = false });
            DetailedVQ.Add(new CheckBoxValues { Label = "Capacity ('Q')", Checked = true });
            DetailedVQ.Add(new CheckBoxValues { Label = "Voltage ('V')", Checked = true });
            DetailedVQ.Add(new CheckBoxValues { Label = "dQ/dV ('dQ/dV')", Checked = true });
            DetailedVQ.Add(new CheckBoxValues { Label = "dV/dQ ('dV/dQ')", Checked = true });
			DetailedVQ.Add(new CheckBoxValues { Label = "RunTimes ('RunTime (Hrs)')", Checked = false });
		}

        /// <summary>
        /// Positions 0 to 10 here are the preset numbers handled by WritePresetVQFiles. Only the
        /// voltage drop option, position 6, starts ticked.
        /// </summary>
        public void CreateOnePresetFilePerCellList() {
			OnePresetFilePerCell = new ObservableCollection<CheckBoxValues>();
            OnePresetFilePerCell.Add(new CheckBoxValues { Label = "Capacity vs Voltage (discharge) for each cycle (\"nnnn\"-Qd__V0.csv\")", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "dQ/dV vs. capacity for each cycle (\"nnnn-dQdV__Q-Cycle.csv\")", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "dQ/dV vs. capacity for each cycle, capacity zeroed (\"nnnn-dQdV__Q-Cycle__QcZero.csv\")", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "dQ/dV vs. voltage for each cycle (\"nnnn-dQdV__V-Cycle.csv\")", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "dV/dQ vs. capacity for each cycle (\"nnnn-dVdQ__Q-Cycle.csv\")", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "dV/dQ vs. capacity for each cycle, capacity zeroed (\"nnnn-dVdQ__Q-Cycle__QcZero.csv\")", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "Voltage drop during storage vs. time (\"nnnn-T__Vdrop.csv\")", Checked = true });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "dQ/dV vs. capacity (\"nnnn-dQdV__Q.csv\")", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "dQ/dV vs. voltage (\"nnnn-dQdV__V.csv\")", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "dV/dQ vs. capacity ('nnnn-dVdQ__Q.csv')", Checked = false });
			OnePresetFilePerCell.Add(new CheckBoxValues { Label = "Voltage vs. capacity ('nnnn-VQ.csv')", Checked = false });
		}

        #endregion

        #region File Generation function
        /// <summary>
        /// Asks for an output name, runs generation inside a modal progress dialog, and then
        /// reports success or the error text. Cancelling the save dialog returns without doing
        /// anything.
        /// </summary>
        private void GenerateFilesBtn_Click(object sender, RoutedEventArgs e)
		{
			try {
                // The dialog opens in the last used generation directory from the loaded
                // configuration.
                var saveFileDialog = DialogUtils.getSaveFileDialog(GlobalData.CSVFilesFilter, ".csv", ConfigurationModel.LoadedConfiguration.GenerateFilesDefaultPath);
                saveFileDialog.FileName = "PlotData";
                saveFileDialog.RestoreDirectory = true;

                var prefix = string.Empty;
                var fileDirectory = string.Empty;
                var errorMessage = string.Empty;

                if (saveFileDialog.ShowDialog() == true) {
                    // The chosen directory is stored as the next default before any file is
                    // written.
                    ConfigurationModel.LoadedConfiguration.WriteGenerateFilesDefaultPath(Path.GetDirectoryName(saveFileDialog.FileName));
                    // Removes the last four characters of the chosen name to get the prefix, so
                    // "PlotData.csv" gives "PlotData".
                    prefix = saveFileDialog.SafeFileName.Substring(0, saveFileDialog.SafeFileName.Length - 4);
                    fileDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                } else { return; }

                // The wait cursor is cleared in the finally block even if generation throws.
                Mouse.OverrideCursor = Cursors.Wait;
                try {
                    // The units are read from the combo box only at this point, so a change of
                    // units applies to the next run.
                    SetSelectedCapacityUnits(ScaleCombo.SelectedIndex);
                    var progDialog = new ModernDialog();
                    // The directory is passed with a separator already appended, because
                    // GenerateFiles joins paths by plain concatenation.
                    var progressBar = new ProgressBar(this, FilePathsToProcess, progDialog, fileDirectory + "//", prefix);
                    progDialog.Content = progressBar;
                    // No buttons are added, so the dialog offers no OK or Cancel button.
                    progDialog.Buttons = null;
                    progDialog.ShowDialog();
                    // Read only after the modal dialog has closed, and an empty string counts as
                    // success.
                    errorMessage = progressBar.fileGenerationErrorString;
                } catch (Exception ex) {
                    // Logs the stack trace of a failure while the progress dialog is being set up
                    // or run.
                    LogService.WriteToErrorLog(this.GetType().ToString(), "GenerateFilesBtn_Click", "Generate Export Data Error", ex.StackTrace);
                    errorMessage = ex.Message;
                }
                finally {
                    Mouse.OverrideCursor = null;
                }

                if (errorMessage.Equals(string.Empty)) {
                    var popupOptions = new List<string>();
                    popupOptions.Add("OK");
                    DialogUtils.ShowInFolderPopup("File generation complete.", fileDirectory, string.Empty, popupOptions);
                } else {
                    DialogUtils.showModernErrorDialog("Error generating files, check logs for more details: " + errorMessage);
                }
            }
			catch(Exception changeText) {
                // Catches failures in the dialog or configuration steps above, logs them and
                // returns with no message shown.
                LogService.WriteToErrorLog(this.GetType().ToString(), "GenerateFilesBtn_Click", changeText.Message, changeText.StackTrace);
                return;
            }
        }

        /// <summary>
        /// Maps the combo box index to a parenthesised unit suffix in the same order as
        /// savedOutputUnits. Any other index, such as -1 when nothing is selected, leaves the
        /// previous suffix unchanged.
        /// </summary>
        public void SetSelectedCapacityUnits(int selectedUnitsIndex) {
            switch (selectedUnitsIndex) {
                case 0:
                    SelectedCapacityUnits = "(Ah)";
                    break;
                case 1:
                    SelectedCapacityUnits = "(mAh)";
                    break;
                case 2:
                    SelectedCapacityUnits = "(Ah/g)";
                    break;
                case 3:
                    SelectedCapacityUnits = "(mAh/g)";
                    break;
                case 4:
                    SelectedCapacityUnits = "(Ah/cm2)";
                    break;
                case 5:
                    SelectedCapacityUnits = "(mAh/cm2)";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Runs on a BackgroundWorker. For each data file it reports progress, reads the file,
        /// builds the cycle summary and VQ data, and then writes the ticked outputs. It returns
        /// true after the last file. Cancellation, checked once before each file, returns false and
        /// leaves errorString unchanged.
        /// </summary>
        public bool GenerateFiles(string fileDirectory, string chosenFilePrefix, ref string errorString, System.ComponentModel.BackgroundWorker backgroundWorker, ref string activeFile) {
            try
			{
                var wp = 0;
                int count = 0;
                foreach (string FilePath in FilePathsToProcess) {
                    if (backgroundWorker.CancellationPending) return false;
                    var fileCount = FilePathsToProcess.Count;
                    // Progress is the share of files already started. With 4 files it reports 0,
                    // 25, 50 and 75 per cent, and the first 0 is replaced below.
                    wp = (int)(((float)count++ / fileCount) * 100);
                    // A first report of 0 becomes half of one file's share: with 4 files,
                    // (1/4)/2*100 = 12.5, which truncates to 12.
                    if (wp == 0) wp = (int)((1f/fileCount)/2 * 100);
                    backgroundWorker.ReportProgress(wp);
                    // Passed back by ref so the caller can show which file is being processed.
                    activeFile = Path.GetFileNameWithoutExtension(FilePath);

                    var UHPCData = new UHPCFileDataModel();
                    // The worker is handed on so reading can use it as well.
                    if (UHPCData.ReadUHPCFile(FilePath, backgroundWorker) != UHPCFileDataModel.FileLoadStatus.OK) {
                        // A cancelled read ends the run; a file that cannot be read gets no output files.
                        if (backgroundWorker.CancellationPending) return false;
                        LogService.WriteToErrorLog(this.GetType().ToString(), "GenerateFiles", "Unable to read data file, no files written for it", FilePath);
                        errorString += (errorString == string.Empty ? "Unable to read " : ", ") + Path.GetFileName(FilePath);
                        continue;
                    }
                    // Each output begins with the data file's name and the prefix. With prefix
                    // "PlotData", a file named cell7 gives outputs starting "cell7-PlotData".
                    var newFilePath = fileDirectory + UHPCData.getFileName() + "-" + chosenFilePrefix;
                    // Must be set before the VQ file is written, because WriteVQFile reads
                    // CapacityUnits from this model for the Q header.
                    UHPCData.CapacityUnits = SelectedCapacityUnits;                    
                    // The number of cycles is the length of CycleList, and cycle summary rows run
                    // from 1 to this value.
                    var maxcycle = UHPCData.CycleList.Count;

                    // The 1-based reference cycle becomes one less here, so the default 2 is
                    // passed as 1.
                    var CycleSummary = new CycleSummaryData(UHPCData, maxcycle, CycleForPercent - 1);
                    var VQCellData = new VQCellData(UHPCData);

	                // The field is read directly, and its value matches the SeparateTraits
	                // property.
	                if(separateTraits) {
                        // Write one file per selected trait
		                for (int i = 0; i < CycleSummarySelectedTraits.Count; i++) {
							if (CycleSummarySelectedTraits[i].Checked) {
								// A one-item list lets the same writer make a single-column file.
								var SingleTraitList = new List<QcQdModel> { QcQdSuffixes[i] };
                                // For example "cell7-PlotData-CycleSummary-Qc.csv", one file for
                                // each ticked value.
                                WriteQcQdFile(newFilePath + "-CycleSummary-" + QcQdSuffixes[i].label + ".csv", maxcycle, SingleTraitList, CycleSummary, UHPCData);
							}
		                }
						
	                } else {
						// Collects the ticked suffixes in list order, and the columns follow that
						// order.
						var SelectedQcQdList = new List<QcQdModel>();
        				for (int i = 0; i < CycleSummarySelectedTraits.Count; i++) {
			                if (CycleSummarySelectedTraits[i].Checked) {
								SelectedQcQdList.Add(QcQdSuffixes[i]);
                            }
		                }
            			//Write CycleSummary
            			WriteQcQdFile(newFilePath + "-CycleSummary.csv", maxcycle, SelectedQcQdList, CycleSummary, UHPCData);
	                }

                    // Write VQ
                    var selectedVQ = new List<VQModel>();
					// Selects VQ columns by the same positional match as the summary list.
					for (int i = 0; i < DetailedVQ.Count; i++) {
						if (DetailedVQ[i].Checked) {
							selectedVQ.Add(VQSuffixes[i]);
						}
					}
                    //write VQ, if no vq items chosen return
					WriteVQFile(newFilePath + "-DetailedVQ.csv", VQCellData.maxIndex, selectedVQ, VQCellData, UHPCData);
                    
                    // Write OnePresetFilePerCell
                    var countOptions = 0;
                    // Writes one file for each ticked preset, and the position counter picks both
                    // the preset number and the file name suffix.
                    foreach(var item in OnePresetFilePerCell) {
                        if(item.Checked) {
                            if (countOptions == 0)      WritePresetVQFiles(0, newFilePath + "-Qd-V0.csv", UHPCData);
                            else if (countOptions == 1) WritePresetVQFiles(1, newFilePath + "-dQdV_Q-Cycle.csv", UHPCData);
                            else if (countOptions == 2) WritePresetVQFiles(2, newFilePath + "-dQdV_Q-Cycle_QcZero.csv", UHPCData);
                            else if (countOptions == 3) WritePresetVQFiles(3, newFilePath + "-dQdV_V-Cycle.csv", UHPCData);
                            else if (countOptions == 4) WritePresetVQFiles(4, newFilePath + "-dVdQ_Q-Cycle.csv", UHPCData);
                            else if (countOptions == 5) WritePresetVQFiles(5, newFilePath + "-dVdQ_Q-Cycle_QcZero.csv", UHPCData);
                            else if (countOptions == 6) WritePresetVQFiles(6, newFilePath + "-T_Vdrop.csv", UHPCData);
                            else if (countOptions == 7) WritePresetVQFiles(7, newFilePath + "-dQdV_Q.csv", UHPCData);
                            else if (countOptions == 8) WritePresetVQFiles(8, newFilePath + "-dQdV_V.csv", UHPCData);
                            else if (countOptions == 9) WritePresetVQFiles(9, newFilePath + "-dVdQ_Q.csv", UHPCData);
                            else if (countOptions == 10) WritePresetVQFiles(10, newFilePath + "-VQ.csv", UHPCData);
                        }
                        // Counts every item, ticked or not, so the counter always equals the
                        // item's position.
                        countOptions++;
                    }
                }
                return true;
            }
			catch (Exception ex) {
				// Any exception ends the whole run, so the remaining data files are skipped. It is
				// logged, and a message is returned for the caller to show.
				LogService.WriteToErrorLog(this.GetType().ToString(), "GenerateFiles", "Generate export Data exception: " + ex.Message, ex.StackTrace);
				errorString = "Error occured while generating files. See logs for more details.";
				return false;
			}
		}


        /// <summary>
        /// Compares a file of the same name in two fixed test directories line by line, reading
        /// until the second directory's copy ends. It writes "Issue" and the file name to the
        /// console for each line that differs. It does nothing unless both copies exist.
        /// </summary>
        public static void CompareWithOld(string FileName) {
			if (FileUtils.Exists(@"C:\Valtelin\UHPC Data\TestPlotData\" + FileName).Item1 && FileUtils.Exists(@"C:\Valtelin\UHPC Data\TestPlotData - Reg\" + FileName).Item1) {
				using (var NewFile = new FileStream(@"C:\Valtelin\UHPC Data\TestPlotData\" + FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (var OldFile = new FileStream(@"C:\Valtelin\UHPC Data\TestPlotData - Reg\" + FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
					var oldSR = new StreamReader(OldFile);
					var newSR = new StreamReader(NewFile);
					while (!oldSR.EndOfStream) {

						var oldStr = oldSR.ReadLine();
						var newStr = newSR.ReadLine();
						// Two lines that each contain the other are identical, so any difference
						// in a line is reported.
						if (newStr == null || !oldStr.Contains(newStr) || !newStr.Contains(oldStr)) {
							Console.WriteLine("Issue" + FileName);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns one cycle's value for the chosen column as text. Cycle is 1-based while the
		/// arrays are read at cycle-1. Only absolute capacities, energies, slippages and endpoints
		/// are multiplied by scaleFactor. Percentages, efficiencies, voltages, ΔV, fade and zeroed
		/// endpoints pass through unscaled.
		/// </summary>
		private string GetQcQdValue(int cycle, CycleSummaryData ThisSummary, QcQd enumVal, double scaleFactor) {
			switch (enumVal) {
				case QcQd.Qc: return (ThisSummary.ChargeCapacities[cycle-1] * scaleFactor).ToString();
				case QcQd.Qd: return (ThisSummary.DischargeCapacities[cycle-1] * scaleFactor).ToString();
				case QcQd.QcPercent: return (ThisSummary.PercentChargeCapacities[cycle - 1]).ToString();
				case QcQd.QdPercent: return (ThisSummary.PercentDischargeCapacities[cycle - 1]).ToString();
				case QcQd.CE: return (ThisSummary.CEs[cycle-1]).ToString();
				case QcQd.CIE: return (ThisSummary.CIEs[cycle - 1]).ToString();
				// CIE is divided by the cycle time, so a CIE of 0.002 over a cycle time of 10
				// gives 0.0002. A cycle time of zero or less writes "0" instead of dividing.
				case QcQd.CIEHr: if (ThisSummary.CycleTimes[cycle - 1] > 0) return (ThisSummary.CIEs[cycle-1]/ThisSummary.CycleTimes[cycle-1]).ToString(); return "0";
				case QcQd.SlipC: return (ThisSummary.ChargeSlippages[cycle - 1] * scaleFactor).ToString();
				case QcQd.CEndPt: return (ThisSummary.ChargeEndPoints[cycle - 1] * scaleFactor).ToString();
				case QcQd.SlipCPercent: return (ThisSummary.PercentChargeSlippages[cycle - 1]).ToString();
				case QcQd.CEndPtPercent: return (ThisSummary.PercentChargeEndPoints[cycle - 1]).ToString();
				case QcQd.SlipD: return (ThisSummary.DischargeSlippages[cycle - 1] * scaleFactor).ToString();
				case QcQd.DEndPt: return (ThisSummary.DischargeEndPoints[cycle - 1] * scaleFactor).ToString();
				case QcQd.SlipDPercent: return (ThisSummary.PercentDischargeSlippages[cycle - 1]).ToString();
				case QcQd.DEndPtPercent: return (ThisSummary.PercentDischargeEndPoints[cycle - 1]).ToString();
				case QcQd.DeltaV: return (ThisSummary.DeltaVs[cycle-1]).ToString();
				case QcQd.VavgC: return (ThisSummary.AverageChargeVoltages[cycle-1]).ToString();
				case QcQd.VAvgD: return (ThisSummary.AverageDischargeVoltages[cycle-1]).ToString();
				case QcQd.Ec: return (ThisSummary.ChargeEnergies[cycle-1] * scaleFactor).ToString();
				case QcQd.Ed: return (ThisSummary.DischargeEnergies[cycle-1] * scaleFactor).ToString();
				case QcQd.EcPercent: return (ThisSummary.PercentChargeEnergies[cycle - 1]).ToString();
				case QcQd.EdPercent: return (ThisSummary.PercentDischargeEnergies[cycle - 1]).ToString();
				case QcQd.EE: return (ThisSummary.EEs[cycle-1]).ToString();
                case QcQd.InterCycleFade: return (ThisSummary.InterCycleFadePoints[cycle-1]).ToString();
				case QcQd.CapacityFadePercent: return (ThisSummary.PercentCapacityFades[cycle - 1]).ToString();
				case QcQd.ZeroedCendPt: return (ThisSummary.ZeroedCendPtPoints[cycle - 1]).ToString();
				case QcQd.ZeroedDendPt: return (ThisSummary.ZeroedDendPtPoints[cycle - 1]).ToString();
				default:
					// An enum value with no case is logged with its cycle, and "NaN" is written to
					// the cell.
					LogService.WriteToErrorLog(this.GetType().ToString(), "GetQcQdValue", "Error with GetQcQdValue, NaN value found", "Cycle: " + cycle.ToString() + " enum: " + enumVal.ToString());
					return "NaN";
			}
		}

		/// <summary>
		/// Returns one data point's value as text. A point past maxIndex gives an empty cell.
		/// </summary>
		private string GetVQValue(int datapoint, VQCellData data, VQ enumVal) {
			if(data.maxIndex < datapoint) {
				return "";
			}
			switch (enumVal) {
				case VQ.Cycle: return data.CycleNumber[datapoint].ToString();
				case VQ.V: return data.V[datapoint].ToString(); ;
				case VQ.Q: return (data.Q[datapoint]).ToString();
				case VQ.dVdQ: return (data.dVdQ[datapoint]).ToString();
				case VQ.dQdV: return (data.dQdV[datapoint]).ToString();
				case VQ.RunTime: return (data.Runtimes[datapoint]).ToString();
				default:
					LogService.WriteToErrorLog(this.GetType().ToString(), "GetVQValue", "Error with GetVQValue, NaN value found", "datapoint: " + datapoint.ToString() + " enum: " + enumVal.ToString());
					return "NaN";
			}
		}

		/// <summary>
		/// Writes a cycle summary CSV with a file-name row, a header row, and one row for each
		/// cycle from 1 to maxCycle. No file is created when nothing is selected. The optional
		/// Cycle and Time columns follow exportType, and the first row is padded so it has as many
		/// cells as the header row.
		/// </summary>
		public void WriteQcQdFile(string fName, int maxCycle, List<QcQdModel> selectedItems, CycleSummaryData CycleSummary, UHPCFileDataModel UHPCFile) {
			if(selectedItems.Count == 0) {
				return;
            }
			var line = new List<string>();
			using (StreamWriter qcqdFile = new StreamWriter(fName)) {
				//Do Asked Line first Filename,,,,,,,,,
				if(exportType.Equals(ExportDataReferenceType.BOTH) || exportType.Equals(ExportDataReferenceType.CYCLE)) {
					// Adds an empty cell for the Cycle column when that column is written.
					line.Add("");
				}
				if(exportType.Equals(ExportDataReferenceType.BOTH) || exportType.Equals(ExportDataReferenceType.TIME)) {
					// Adds an empty cell for the Time column when that column is written.
					line.Add("");
				}
				for (int i = 0; i < selectedItems.Count; i++) {
					if(i == 0) {
						// The data file's name without extension goes in the first cell of the
						// value block.
						line.Add(Path.GetFileNameWithoutExtension(UHPCFile.getFileName()));
					} else {
						line.Add("");
					}
				}
				qcqdFile.WriteLine(string.Join(",", line.ToArray()));
				line.Clear();

				//Do Line with Cycle,Qc(Ah),....
				if (exportType.Equals(ExportDataReferenceType.BOTH) || exportType.Equals(ExportDataReferenceType.CYCLE)) {
					line.Add("Cycle");
				}
				if (exportType.Equals(ExportDataReferenceType.BOTH) || exportType.Equals(ExportDataReferenceType.TIME)) {
					line.Add("Time (hr)");
				}
				foreach(var item in selectedItems) {
					line.Add(item.label);
				}
				qcqdFile.WriteLine(string.Join(",", line.ToArray()));
				line.Clear();
				for (int cycle = 1; cycle <= maxCycle; cycle++) {
					if (exportType.Equals(ExportDataReferenceType.BOTH) || exportType.Equals(ExportDataReferenceType.CYCLE)) {
						line.Add(cycle.ToString());
					}
					if (exportType.Equals(ExportDataReferenceType.BOTH) || exportType.Equals(ExportDataReferenceType.TIME)) {
						// The Time column holds each cycle's discharge end time.
						line.Add(CycleSummary.DischargeEndTimes[cycle - 1].ToString());
					}
					foreach (var item in selectedItems) {
						// The model's CapacityScaleFactor is passed in, and GetQcQdValue applies
						// it only to absolute quantities.
						line.Add(GetQcQdValue(cycle, CycleSummary, item.val, UHPCFile.CapacityScaleFactor));
					}
					qcqdFile.WriteLine(string.Join(",", line.ToArray()));
					line.Clear();
				}
			}
		}

		/// <summary>
		/// Writes the detailed VQ CSV: a row holding the file name, a header row, and one row for
		/// each data index from 0 up to and including maxDataindex. No file is created when no
		/// column is ticked.
		/// </summary>
		public void WriteVQFile(string fName, int maxDataindex, List<VQModel> selectedItems, VQCellData VQCellData, UHPCFileDataModel UHPCFile) {
			if (selectedItems.Count == 0) {
				return;
			}
			var line = new List<string>();
			using (StreamWriter qcqdFile = new StreamWriter(fName)) {
				//Do Asked Line first Filename,,,,,,,,,
				for (int i = 0; i < selectedItems.Count; i++) {
					if (i == 0) {
						line.Add(Path.GetFileNameWithoutExtension(UHPCFile.getFileName()));
					} else {
						line.Add("");
					}
				}
				qcqdFile.WriteLine(string.Join(",", line.ToArray()));
				line.Clear();

                //Do Line with V(V),....
                foreach (var item in selectedItems) {
					// Only the Q header gets the unit suffix, so with mAh it reads "Q(mAh)".
					if (item.val == VQ.Q) {
						line.Add(item.label + UHPCFile.CapacityUnits);
					} else {
						line.Add(item.label);
					}
				}
				qcqdFile.WriteLine(string.Join(",", line.ToArray()));
				line.Clear();
				// The bound is inclusive, so maxDataindex + 1 data rows are written.
				for (int i = 0; i <= maxDataindex; i++) {
					foreach (var item in selectedItems) {
						line.Add(GetVQValue(i, VQCellData, item.val));
					}
					qcqdFile.WriteLine(string.Join(",", line.ToArray()));
					line.Clear();
				}
			}
		}

		/// <summary>
		/// Maps a preset number, which is its position in OnePresetFilePerCell, to a
		/// UHPCFileDataModel writer with a fixed set of flags. A number with no case writes
		/// nothing.
		/// </summary>
		internal void WritePresetVQFiles(int VQType, string filePath, UHPCFileDataModel UHPCFile) {
			switch (VQType) {
				case 10:
					UHPCFile.WriteVQFile(filePath, true, true, false, false);
					break;
				case 0:
					UHPCFile.WriteDischargeCapacities(filePath);
					break;
				case 9:
					UHPCFile.WriteVQFile(filePath, true, false, true, false);
					break;
				case 4:
					UHPCFile.WriteVQCycleFile(filePath, true, false, true, false, false, false);
					break;
				case 5:
					UHPCFile.WriteVQCycleFile(filePath, true, false, true, false, true, false);
					break;
				case 8:
					UHPCFile.WriteVQFile(filePath, false, true, false, true);
					break;
				case 7:
					UHPCFile.WriteVQFile(filePath, true, false, false, true);
					break;
				case 3:
					UHPCFile.WriteVQCycleFile(filePath, false, true, false, true, false, false);
					break;
				case 1:
					UHPCFile.WriteVQCycleFile(filePath, true, false, false, true, false, false);
					break;
				case 2:
					UHPCFile.WriteVQCycleFile(filePath, true, false, false, true, true, false);
					break;
				case 6:
					UHPCFile.WriteVDrop(filePath);
					break;

				default:
					break;
			}
		}
		#endregion
		/// <summary>
		/// Replaces the defaults file with the current SeparateTraits value, the export type and
		/// every checkbox state, in the format ReadDefaultSave parses. The capacity units and the
		/// reference cycle are not written.
		/// </summary>
		private void SaveSetupAsDefaultBtn_Click(object sender, RoutedEventArgs e) {
			var fName = @PlotSaveDefaultsFileLocation;
			FileUtils.Delete(fName);
			using (var qcqdFile = new StreamWriter(FileUtils.Create(@fName).Item1)) {
                // Written as "SeparateTraits True" or "SeparateTraits False", which
                // ReadDefaultSave checks for the word True.
                qcqdFile.WriteLine("SeparateTraits " + SeparateTraits.ToString().Trim());
                if(exportType == ExportDataReferenceType.TIME) {
                    qcqdFile.WriteLine("ExportDataReferenceType TIME");
				} else if(exportType == ExportDataReferenceType.CYCLE)  {
					qcqdFile.WriteLine("ExportDataReferenceType CYCLE");
				} else if(exportType == ExportDataReferenceType.BOTH)  {
					qcqdFile.WriteLine("ExportDataReferenceType BOTH");
				}

				for (int i = 0; i < CycleSummarySelectedTraits.Count; i++) {
					// Produces lines such as "CycleSummary 3: False". The colon after the index is
					// the character ReadDefaultSave removes.
					qcqdFile.WriteLine("CycleSummary " + i.ToString() + ": " + CycleSummarySelectedTraits[i].Checked.ToString().Trim());
				}
				for (int i = 0; i < DetailedVQ.Count; i++) {
					qcqdFile.WriteLine("DetailedVQ " + i.ToString() + ": " + DetailedVQ[i].Checked.ToString().Trim());
				}
				for (int i = 0; i < OnePresetFilePerCell.Count; i++) {
					qcqdFile.WriteLine("OnePresetFilePerCell " + i.ToString() + ": " + OnePresetFilePerCell[i].Checked.ToString().Trim());
				}
			}
		}

		/// <summary>
		/// Ticks every item in all three lists. SeparateTraits and the other settings are left as
		/// they are.
		/// </summary>
		private void SelectAllCB_Checked(object sender, RoutedEventArgs e) {
			foreach(CheckBoxValues box in CycleSummarySelectedTraits) {
				box.Checked = true;
			}
			foreach(CheckBoxValues box in DetailedVQ) {
				box.Checked = true;
			}
			foreach(CheckBoxValues box in OnePresetFilePerCell) {
				box.Checked = true;
			}
		}

		/// <summary>
		/// Unticks every item in all three lists and leaves the other settings as they are.
		/// </summary>
		private void UnSelectAllCB_Checked(object sender, RoutedEventArgs e) {
			foreach(CheckBoxValues box in CycleSummarySelectedTraits) {
				box.Checked = false;
			}
			foreach(CheckBoxValues box in DetailedVQ) {
				box.Checked = false;
			}
			foreach(CheckBoxValues box in OnePresetFilePerCell) {
				box.Checked = false;
			}
		}

		/// <summary>
		/// Selects the row under the pointer on any mouse press, including one on the row's
		/// CheckBox.
		/// </summary>
		private void ItemOnPreviewMouseDown(object sender, MouseButtonEventArgs e) {
			((ListBoxItem)sender).IsSelected = true;
		}

		/// <summary>
		/// Blocks typed input when it contains any non-digit, so minus signs and decimal points are
		/// refused.
		/// </summary>
		private void CycleTB_PreviewTextInput(object sender, TextCompositionEventArgs e) {
			Regex regex = new Regex("([^0-9])+");
			e.Handled = regex.IsMatch(e.Text);
		}

		/// <summary>
		/// Cancels a paste when the pasted text contains any non-digit, which matches the typing
		/// rule.
		/// </summary>
		private void NoAlpha_Pasting(object sender, DataObjectPastingEventArgs e) {
			string text = (String)e.DataObject.GetData(typeof(String));
			Regex regex = new Regex("[^0-9]+");
			if(regex.IsMatch(text)) {
				e.CancelCommand();
			}
		}

		/// <summary>
		/// Only the cycle summary caption changes with the mode, because separate-files mode splits
		/// only cycle summary output. The DetailedVQ caption says the same in both branches.
		/// </summary>
		private void SetDisplayString(object sender, RoutedEventArgs e) {
			if (SeparateTraits) {
				TimeAndCycleString = "One file per cell will be written for each of the checked options (CycleSummary)";
				VQString = "One file per cell will be written containing all of the checked options (DetailedVQ)";
			} else if(!SeparateTraits) {
				TimeAndCycleString = "One file per cell will be written containing all of the checked options (CycleSummary)";
				VQString = "One file per cell will be written containing all of the checked options (DetailedVQ)";
			}
		}
	}
}
