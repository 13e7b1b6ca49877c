/*
 * Static helpers that build and show the application's dialogs: Win32 and Windows Forms file and
 * folder pickers, plus ModernUI message dialogs. The picker builders return an unshown dialog. Its
 * starting folder is the requested one only when HelperMethods.CheckNetworkDrive accepts it and it
 * exists; otherwise it is the user's Documents folder. The show methods display modally and turn
 * the user's choice into a bool, a path or a button index. CreateDialogButton and
 * ShowCustomModernDialog let callers build custom button rows and get back the index of the button
 * clicked.
 */
using FirstFloor.ModernUI.Windows.Controls;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using UHPC_Control.Services;
using UHPC_Control.UserControls;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxButton  = System.Windows.MessageBoxButton;
using MessageBoxResult = System.Windows.MessageBoxResult;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using DialogResult = System.Windows.Forms.DialogResult;

namespace UHPC_Control
{
    public class DialogUtils
    {
        /// <summary>
        /// A null directory leaves InitialDirectory unset, and an unreachable or missing one falls
        /// back to Documents. filename is preselected only when that file exists in the accepted
        /// directory.
        /// </summary>
        public static OpenFileDialog getOpenFileDialog(string filter, string directory, string filename = null)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (filter != null)
            {
                openFileDialog.Filter = filter;
            }

            if (directory != null)
            {
                if (HelperMethods.CheckNetworkDrive(directory) && Directory.Exists(directory))
                {
                    openFileDialog.InitialDirectory = directory;
                    if (filename != null && FileUtils.Exists(Path.Combine(directory, filename)).Item1)
                    {
                        openFileDialog.FileName = filename;
                    }
                }
                else
                {
                    openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }

            return openFileDialog;
        }

        /// <summary>
        /// Uses the same folder rule as getOpenFileDialog, with multiple selection on and no
        /// preselected name.
        /// </summary>
        public static OpenFileDialog getOpenFilesDialog(string filter, string directory)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (filter != null)
            {
                openFileDialog.Filter = filter;
            }

            if (directory != null)
            {
                if (HelperMethods.CheckNetworkDrive(directory) && Directory.Exists(directory))
                {
                    openFileDialog.InitialDirectory = directory;
                }
                else
                {
                    openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }

            openFileDialog.Multiselect = true;
            return openFileDialog;
        }

        /// <summary>
        /// Unlike the open dialogs, filename is preset even when no file of that name exists, and
        /// even when the directory falls back to Documents.
        /// </summary>
        public static SaveFileDialog getSaveFileDialog(string filter, string extension, string directory, string filename = null)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            if (directory != null)
            {
                if (HelperMethods.CheckNetworkDrive(directory) && Directory.Exists(directory))
                {
                    saveFileDialog.InitialDirectory = directory;
                }
                else
                {
                    saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }

            if (!string.IsNullOrEmpty(filename))
            {
                saveFileDialog.FileName = filename;
            }
            if (extension != null)
            {
                saveFileDialog.DefaultExt = extension;
            }
            if (filter != null)
            {
                saveFileDialog.Filter = filter;
            }

            return saveFileDialog;
        }

        /// <summary>
        /// Unlike the other pickers, a null or blank directory also falls back to Documents, so
        /// InitialDirectory is always set.
        /// </summary>
        public static CommonOpenFileDialog GetFolderDialog(string directory = null)
        {
            CommonOpenFileDialog folderDialog = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                EnsurePathExists = true,
                EnsureValidNames = true,
                Multiselect = false
            };
            if (!string.IsNullOrWhiteSpace(directory) && HelperMethods.CheckNetworkDrive(directory) && Directory.Exists(directory))
            {
                folderDialog.InitialDirectory = directory;
            }
            else
            {
                folderDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }

            return folderDialog;
        }

        /// <summary>
        /// Returns the OK/Cancel dialog without showing it; the caller shows it and reads
        /// DialogResult.
        /// </summary>
        public static ModernDialog getModernDialogWithCancel(object obj)
        {
            var myContainer = new ModernDialog { Content = obj };
            myContainer.Buttons = new Button[] { myContainer.OkButton, myContainer.CancelButton };
            return myContainer;
        }

        /// <summary>
        /// Returns true only when the dialog ends with a true DialogResult. No, or closing without
        /// a result, gives false. owner is applied only when it is a Window.
        /// </summary>
        public static bool ShowModernDialogWithYesAndNo(string obj, Object owner)
        {
            var myContainer = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping(obj) };
            myContainer.Buttons = new Button[] { myContainer.YesButton, myContainer.NoButton };
            Window win = owner as Window;
            if(win != null)
            {
                myContainer.Owner = win;
            }
            myContainer.ShowDialog();
            if (myContainer.DialogResult.HasValue)
            {
                return myContainer.DialogResult.Value;
            }
            return false;
        }
        public static bool ShowModernDialogWithYesAndNo(string obj)
        {
            var myContainer = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping(obj) };
            myContainer.Buttons = new Button[] { myContainer.YesButton, myContainer.NoButton };
            myContainer.ShowDialog();
            if (myContainer.DialogResult.HasValue)
            {
                return myContainer.DialogResult.Value;
            }
            return false;
        }

        /// <summary>
        /// Returns the chosen path with GlobalData.FILE_PATH_SEPERATOR added when it is missing, so
        /// a folder ending in 'Logs' comes back as 'Logs' plus the separator. Cancel or a blank
        /// selection gives an empty string. A missing directory only skips the preselection.
        /// </summary>
        public static string getFolderBrowserDialogSelectedPath(string directory, string description)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (Directory.Exists(directory))
            {
                folderBrowserDialog.SelectedPath = directory;
            }
            if (!string.IsNullOrEmpty(description))
            {
                folderBrowserDialog.Description = description;
            }

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
            {
                if (!folderBrowserDialog.SelectedPath.EndsWith(GlobalData.FILE_PATH_SEPERATOR))
                {
                    return folderBrowserDialog.SelectedPath + GlobalData.FILE_PATH_SEPERATOR;
                }
                return folderBrowserDialog.SelectedPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the zero-based index of the last button clicked, or -1 when the window is closed
        /// without a click. Every button closes the dialog. Because the index comes from IndexOf on
        /// the label, duplicate labels all report the position of the first occurrence.
        /// </summary>
        public static int ShowCustomModernDialog(string text, List<string> buttonsList)
        {
            int result = -1;

            ModernDialog dlg = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping(text) };
            Button[] buttons = new Button[buttonsList.Count];
            int i = 0;
            foreach (string buttonContent in buttonsList)
            {
                buttons[i] = CreateDialogButton(dlg, buttonContent, true);
                buttons[i].Click += (ss, ee) => { result = buttonsList.IndexOf(buttonContent); };
                i++;
            }
            dlg.Buttons = buttons;
            dlg.ShowDialog();
            return result;
        }

        /// <summary>
        /// Hooks a Click handler onto each of the caller's buttons to record its list position.
        /// Whether a click also closes the dialog depends on how that button was made.
        /// </summary>
        public static int ShowCustomModernDialog(ModernDialog dlg, List<Button> buttonsList)
        {
            int result = -1;
            Button[] buttons = new Button[buttonsList.Count];
            int i = 0;
            foreach (Button button in buttonsList)
            {
                buttons[i] = button;
                buttons[i].Click += (ss, ee) => { result = buttonsList.IndexOf(button); };
                i++;
            }
            dlg.Buttons = buttons;
            dlg.ShowDialog();
            return result;
        }

        /// <summary>
        /// With isCancelButton, the button runs the dialog's CloseCommand and closes it. Without
        /// it, a click leaves the dialog open, which ShowInFolderPopup relies on for its folder
        /// button.
        /// </summary>
        public static Button CreateDialogButton(ModernDialog dlg, string content, bool isCancelButton = false)
        {
            Button button = new Button
            {
                Content = content,
                MinHeight = 21,
                MinWidth = 65,
                Margin = new Thickness(4, 0, 0, 0)
            };
            if (isCancelButton)
            {
                button.Command = dlg.CloseCommand;
            }
            return button;
        }

        public static ModernDialog getModernDialogWithCancel(string text)
        {
            var myContainer = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping(text) };
            myContainer.Buttons = new Button[] { myContainer.OkButton, myContainer.CancelButton };
            return myContainer;
        }

        public static void showModernErrorDialog(string errorText)
        {
            var myContainer = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping(errorText) };
            myContainer.Buttons = new Button[] { myContainer.OkButton };
            myContainer.ShowDialog();
        }

        public static void showModernErrorDialog(string errorText, Object owner)
        {
            var myContainer = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping(errorText) };
            Window win = owner as Window;
            if (win != null)
            {
                myContainer.Owner = win;
            }
            myContainer.Buttons = new Button[] { myContainer.OkButton };
            myContainer.ShowDialog();
        }

        /// <summary>
        /// Returns false when the do-not-remind button is clicked, since that handler sets
        /// DialogResult to false before closing. Otherwise it returns the DialogResult left by OK,
        /// or true when none was set.
        /// </summary>
        public static bool getModernErrorDialogWithRemindMeAgain(string errorText, string doNotRemindMeText )
        {
            var myContainer = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping(errorText) };
            Button DoNotRemindMeButton = new Button { Content = doNotRemindMeText, IsDefault = true, IsCancel = false };
            DoNotRemindMeButton.Click += (ss, ee) => { myContainer.DialogResult = false; myContainer.Close(); };
            myContainer.Buttons = new Button[] { DoNotRemindMeButton, myContainer.OkButton };
            myContainer.ShowDialog();
            if (myContainer.DialogResult.HasValue)
            {
                return myContainer.DialogResult.Value;
            }
            return true;
        }


        public static void showModernErrorDialog(object obj)
        {
            var myContainer = new ModernDialog { Content = obj };
            myContainer.Buttons = new Button[] { myContainer.OkButton };
            myContainer.ShowDialog();
        }

        /// <summary>
        /// Shows the dialog modally and then returns it, so the caller can read the choice and the
        /// check box after it closes.
        /// </summary>
        public static DontShowAgainDialog getModernDialogWithDoNotShowAgainCheckBox(string content, 
            DontShowAgainDialog.ButtonType buttonType = DontShowAgainDialog.ButtonType.OkayOrCancel)
        {
            DontShowAgainDialog dialog = new DontShowAgainDialog(content, buttonType);
            dialog.ShowDialog();
            return dialog;
        }

        /// <summary>
        /// 'Show in folder' is made without close, so clicking it opens the folder through
        /// FileUtils.ShowFolder and leaves the dialog up. The remaining buttons close the dialog.
        /// </summary>
        public static int ShowInFolderPopup(string dialogContent, string folderLocation, string backupFolderLocation, List<string> buttonsContent)
        {
            ModernDialog dlg = new ModernDialog { Content = HelperMethods.GetTextBlockWithWrapping(dialogContent) };
            List<Button> buttonsList = new List<Button>();
            buttonsList.Add(DialogUtils.CreateDialogButton(dlg, "Show in folder", false));
            foreach (string buttonText in buttonsContent)
            {
                buttonsList.Add(DialogUtils.CreateDialogButton(dlg, buttonText, true));
            }
            buttonsList[0].Click += (ss, ee) =>
            {
                FileUtils.ShowFolder(folderLocation, backupFolderLocation);
            };
            // Subtracting 1 makes the result an index into buttonsContent. With ['Yes','No'],
            // clicking No gives dialog index 2 and returns 1. Closing without any click returns
            // -2, and a folder click followed by closing the window returns -1.
            return ShowCustomModernDialog(dlg, buttonsList) - 1;
        }
    }
}
