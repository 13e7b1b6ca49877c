using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using UHPC_Control.Models;

namespace UHPC_Control
{
    public partial class MainWindow : ModernWindow, INotifyPropertyChanged
    {
        #region MainWindow Instance Variables

        #region MainWindow Instance Constants

        /// A list of the header columns of the ChannelGrid
        public static List<FirstFloor.ModernUI.Windows.Controls.DataGridTextColumn> ChannelGridColList = new List<FirstFloor.ModernUI.Windows.Controls.DataGridTextColumn>();

        public static List<Channel> selectedItems = new List<Channel>();

        public static int numParentLoops = 0; // Keeps track of # of Loop Opening Steps for Legend and such

        public static int ActiveStepNumber = 0; // Keeps track of which step we're in, if stepping through a protocol

        public static List<int> LoopNumList = new List<int>(); // List of Loop IDs per step (used for legend functions)

        public static int LoopNumListCount = 0; // Number of Loop Indices in the previous list (used for global assignment)

        public static int controlStepHitCounter = 0; // Used to add verbosity to controlStep responses

        public static bool PausePeriodicSafetyCommands = false;  // Used to prevent periodic safety limit commands (Safety Limit Headroom Checker) from hang the UI

        private static bool MainWindowInitialized = false;

        public static bool ExceptionHasOccurred = false;

        public static ChargerToLimitsMap SystemLimitsMap = new ChargerToLimitsMap(LimitLevel.SYSTEM);

        public static ChargerToLimitsMap GlobalLimitsMap = new ChargerToLimitsMap(LimitLevel.GLOBAL);

        public static int compareFileLinesIndex = 0;

        public static int LineFrequency = -1;

        private static bool fileWriteErrorDialogOpen = false;

        #endregion

        #endregion MainWindow Instance Variables
    }
}
