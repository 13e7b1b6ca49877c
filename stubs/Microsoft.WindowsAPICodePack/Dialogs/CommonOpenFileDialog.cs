// Stand-in for the outside library Microsoft.WindowsAPICodePack, written from the callers in this program.
// DialogUtils.GetFolderDialog builds a folder picker (IsFolderPicker, EnsurePathExists,
// EnsureValidNames, Multiselect false, InitialDirectory); ShowDialog hands on to WinForms'
// FolderBrowserDialog, which returns one existing folder, and FileName is that folder.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    public class CommonOpenFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public bool EnsurePathExists { get; set; }

        public bool EnsureValidNames { get; set; }

        public bool Multiselect { get; set; }

        public string InitialDirectory { get; set; }

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (!IsFolderPicker || Multiselect)
            {
                throw new NotSupportedException("This stand-in picks a single folder only.");
            }
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog { SelectedPath = InitialDirectory })
            {
                if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }
                FileName = folderBrowserDialog.SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
