/*
 * Wraps common System.IO file operations so that callers get a tuple of a result and a
 * FileActionState instead of an exception, and writes failures to the error log through
 * LogService. Most wrappers work in the same order: they reject a null or empty path, then for
 * most of them ask Exists whether the file is there before calling the library, and finally map
 * UnauthorizedAccessException and any other exception to their own states. Exists is the shared
 * precheck, and callers read only its first item. Four helpers at the end step outside the
 * pattern: one returns a plain bool, one throws, one moves directory entries and one opens
 * Explorer.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

using UHPC_Control.Services;

namespace UHPC_Control
{
    class FileUtils
    {
        /// <summary>
        /// File.Exists returns false rather than throwing for a missing file, a malformed path or a
        /// denied directory, so a missing file normally yields (false, SUCCESS). The state only
        /// says the check ran, and the bool is the answer. A null or empty path returns
        /// NULL_OR_EMPTY_PATH without logging, while the other wrappers log that case themselves
        /// before they would reach this method.
        /// </summary>
        public static (bool FileAvaliability, FileActionState) Exists(string path)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    return (false, FileActionState.NULL_OR_EMPTY_PATH);
                }

                _ = File.Exists(path);
                return (File.Exists(path), FileActionState.SUCCESS);
            }
            catch (FileNotFoundException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Exists", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.FILE_NOT_FOUND);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Exists", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Exists", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// Every failure returns String.Empty, so an empty file and a failure both give an empty
        /// string, and callers tell them apart by the state. A missing file returns FILE_NOT_FOUND
        /// without a log entry, because Exists does not log a plain false result.
        /// </summary>
        public static (string, FileActionState) ReadAllText(string path)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "ReadAllText", $"File path is null or empty.", "");
                    return (String.Empty, FileActionState.NULL_OR_EMPTY_PATH);
                }

                if (Exists(path).Item1 == false)
                {
                    return (String.Empty, FileActionState.FILE_NOT_FOUND);
                }
                // If the file disappears between the Exists check and this read, the
                // FileNotFoundException lands in the general catch and is reported as
                // UNKNOWN_EXCEPTION rather than FILE_NOT_FOUND.
                return (File.ReadAllText(path), FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "ReadAllText", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (String.Empty, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "ReadAllText", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (String.Empty, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// There is no existence check, so File.WriteAllLines creates the file or replaces its
        /// whole content. A null lines array, or a parent folder that does not exist, throws inside
        /// the try and comes back as UNKNOWN_EXCEPTION, because nothing here creates folders.
        /// </summary>
        public static (bool, FileActionState) WriteAllLines(string path, string[] lines)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "WriteAllLines", $"File path is null or empty.", "");
                    return (false, FileActionState.NULL_OR_EMPTY_PATH);
                }
                File.WriteAllLines(path, lines);
                return (true, FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "WriteAllLines", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "WriteAllLines", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// The file must already exist, so this never creates one even though File.AppendAllText
        /// would: appending to a missing path returns (false, FILE_NOT_FOUND). A caller that needs
        /// a new file must write it with WriteAllText first.
        /// </summary>
        public static (bool, FileActionState) AppendAllText(string path, string text)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "AppendAllText", $"File path is null or empty.", "");
                    return (false, FileActionState.NULL_OR_EMPTY_PATH);
                }

                if (Exists(path).Item1 == false)
                {
                    return (false, FileActionState.FILE_NOT_FOUND);
                }

                File.AppendAllText(path, text);
                return (true, FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "AppendAllText", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "AppendAllText", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// Every failure returns a new empty array rather than null. Callers can read Length
        /// without a null check, but they must check the state to tell a failure from an empty
        /// file.
        /// </summary>
        public static (byte[], FileActionState) ReadAllBytes(string path)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "ReadAllBytes", $"File path is null or empty.", "");
                    return (new byte[0], FileActionState.NULL_OR_EMPTY_PATH);
                }

                if (Exists(path).Item1 == false)
                {
                    return (new byte[0], FileActionState.FILE_NOT_FOUND);
                }
                return (File.ReadAllBytes(path), FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "ReadAllBytes", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (new byte[0], FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "ReadAllBytes", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (new byte[0], FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// Like WriteAllLines, this skips the existence check, so it creates the file or overwrites
        /// it completely. A null text writes an empty file.
        /// </summary>
        public static (bool, FileActionState) WriteAllText(string path, string text)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "WriteAllText", $"File path is null or empty.", "");
                    return (false, FileActionState.NULL_OR_EMPTY_PATH);
                }

                File.WriteAllText(path, text);
                return (true, FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "WriteAllText", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "WriteAllText", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// Only the source is checked here. File.Replace also needs the destination to exist; if it
        /// does not, the resulting FileNotFoundException is reported as UNKNOWN_EXCEPTION. Passing
        /// no backup name keeps no copy of the old destination. The log messages name only the
        /// source path.
        /// </summary>
        public static (bool, FileActionState) Replace(string sourcePath, string destinationPath, string destinationBackupFileName = null)
        {
            try
            {
                if (String.IsNullOrEmpty(sourcePath) || String.IsNullOrEmpty(destinationPath))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Replace", $"File path is null or empty.", "");
                    return (false, FileActionState.NULL_OR_EMPTY_PATH);
                }

                if (Exists(sourcePath).Item1 == false)
                {
                    return (false, FileActionState.FILE_NOT_FOUND);
                }

                File.Replace(sourcePath, destinationPath, destinationBackupFileName);
                return (true, FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Replace", $"File path: {sourcePath} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Replace", $"File path: {sourcePath} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        public static (bool, FileActionState) Copy(string sourcePath, string destinationPath, bool overwrite = false)
        {
            try
            {
                if (String.IsNullOrEmpty(sourcePath) || String.IsNullOrEmpty(destinationPath))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Copy", $"File path is null or empty.", "");
                    return (false, FileActionState.NULL_OR_EMPTY_PATH);
                }

                if (Exists(sourcePath).Item1 == false)
                {
                    return (false, FileActionState.FILE_NOT_FOUND);
                }

                // The destination's parent folder is created first so that copying into a folder
                // that does not exist yet still works. For example, a destination of reports\a.txt
                // creates reports when it is missing. A bare file name gives an empty directory,
                // which means the current folder, and is skipped.
                string directory = Path.GetDirectoryName(destinationPath);
                if (!String.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // With overwrite false, an existing destination makes File.Copy throw an
                // IOException, which is reported as UNKNOWN_EXCEPTION.
                File.Copy(sourcePath, destinationPath, overwrite);
                return (true, FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Copy", $"File path: {sourcePath} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Copy", $"File path: {sourcePath} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// This overload of File.Move never overwrites, so an existing destination ends as
        /// UNKNOWN_EXCEPTION. Unlike Copy, this method does not create the destination folder.
        /// </summary>
        public static (bool, FileActionState) Move(string sourcePath, string destinationPath)
        {
            try
            {
                if (String.IsNullOrEmpty(sourcePath) || String.IsNullOrEmpty(destinationPath))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Move", $"File path is null or empty.", "");
                    return (false, FileActionState.NULL_OR_EMPTY_PATH);
                }

                if (Exists(sourcePath).Item1 == false)
                {
                    return (false, FileActionState.FILE_NOT_FOUND);
                }

                File.Move(sourcePath, destinationPath);
                return (true, FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Move", $"File path: {sourcePath} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Move", $"File path: {sourcePath} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// Deleting a missing file returns (false, FILE_NOT_FOUND), whereas File.Delete on its own
        /// would complete silently. A false result here therefore does not always mean something
        /// went wrong.
        /// </summary>
        public static (bool, FileActionState) Delete(string path)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Delete", $"File path is null or empty.", "");
                    return (false, FileActionState.NULL_OR_EMPTY_PATH);
                }

                if (Exists(path).Item1 == false)
                {
                    return (false, FileActionState.FILE_NOT_FOUND);
                }

                File.Delete(path);
                return (true, FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Delete", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Delete", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (false, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// This refuses to truncate: an existing file returns (null, ALREADY_EXISTS). On success
        /// the caller receives an open FileStream and owns it, so it must dispose the stream or the
        /// file stays open. Every other outcome returns a null stream.
        /// </summary>
        public static (FileStream, FileActionState) Create(string path)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Create", "File path is null or empty.", "");
                    return (null, FileActionState.NULL_OR_EMPTY_PATH);
                }

                if (Exists(path).Item1)
                {
                    return (null, FileActionState.ALREADY_EXISTS);
                }

                return (File.Create(path), FileActionState.SUCCESS);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Create", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (null, FileActionState.UNAUTHORIZED_ACCESS);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(FileUtils).ToString(), "Create", $"File path: {path} . Error Message: {ex.Message}", ex.StackTrace);
                return (null, FileActionState.UNKNOWN_EXCEPTION);
            }
        }

        /// <summary>
        /// The answer comes from actually opening the file for read and write with FileShare.None
        /// and disposing the stream at once. It returns false when the file is missing, when access
        /// is denied, or when any other handle to it is open, including one held by this process.
        /// No lock outlives the call, so the file can become busy again before the caller uses it.
        /// Nothing is logged, and the cause of a false result is lost.
        /// </summary>
        public static bool IsFileReadWriteAccessible(string filePath)
        {
            try
            {
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    // File exists and is read-write accessible
                    return true;
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Access denied
                return false;
            }
            catch (FileNotFoundException)
            {
                // File not found
                return false;
            }
            catch (IOException)
            {
                // File is in use or inaccessible
                return false;
            }
            catch (Exception)
            {
                // Other exceptions
                return false;
            }
        }

        /// <summary>
        /// Unlike the tuple wrappers, this reports problems by throwing a plain Exception. An empty
        /// name passes the null check, but File.Exists reports false for it, so it gets the
        /// not-found message. Errors raised by the read itself, such as a sharing violation,
        /// propagate unchanged.
        /// </summary>
        public static string[] getFileDataInLines(string filename)
        {
            if (filename == null)
            {
                throw new Exception("The file name is null");
            }
            else if (File.Exists(filename) == false)
            {
                throw new Exception("The given file doesnt exist in that path.");
            }
            else
            {
                return File.ReadAllLines(filename);
            }
        }

        /// <summary>
        /// Moves every top-level file, then every top-level folder, whose name contains pattern
        /// into targetDirectory. sourceDirectory is deleted only when nothing was left behind. The
        /// flag records any entry that did not match or failed to move. For example, with pattern
        /// ".log" and the files a.log and b.txt, a.log moves, b.txt sets the flag, and the source
        /// folder stays. Folders are moved whole, not searched. A source folder that does not exist
        /// makes the call do nothing.
        /// </summary>
        public static void migrateFiles(string sourceDirectory, string targetDirectory, string pattern)
        {
            bool flag = false;
            if (Directory.Exists(sourceDirectory))
            {
                var files = new DirectoryInfo(sourceDirectory).GetFiles();
                foreach (var file in files)
                {
                    try
                    {
                        // An empty pattern matches every name, because Contains("") is true. A
                        // null pattern throws inside the try for each entry, so nothing moves and
                        // the folder is kept.
                        if (file.Name.Contains(pattern))
                        {
                            // The target path is built by joining with a backslash. A missing
                            // target folder makes MoveTo throw, which is caught and counted as an
                            // entry left behind.
                            file.MoveTo(targetDirectory + "\\" + file.Name);
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                    catch (Exception)
                    {
                        flag = true;
                    }
                }

                var dirs = new DirectoryInfo(sourceDirectory).GetDirectories();
                foreach (var dir in dirs)
                {
                    try
                    {
                        if (dir.Name.Contains(pattern))
                        {
                            dir.MoveTo(targetDirectory + "\\" + dir.Name);
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                    catch (Exception)
                    {
                        flag = true;
                    }
                }

                if (!flag)
                {
                    // This delete is not recursive and sits outside any try. It removes the folder
                    // only if the folder is now empty; otherwise the exception reaches the caller.
                    Directory.Delete(sourceDirectory);
                }
            }
        }

        /// <summary>
        /// Opens folderLocation in Windows Explorer. When the location is empty, or the launch
        /// fails, it shows an error dialog that points the user to manualCheckLocation if one is
        /// given. Errors are logged under the HelperMethods name rather than this class's name.
        /// </summary>
        public static void ShowFolder(string folderLocation, string manualCheckLocation = null)
        {
            if (string.IsNullOrEmpty(folderLocation))
            {
                LogService.WriteToErrorLog("HelperMethods", "ShowFolder", "Folder location is empty", string.Empty);
                // The suffix naming the manual location is added only when one is given; without
                // it, the message ends after "location".
                DialogUtils.showModernErrorDialog($"Unable to open the folder location{(!String.IsNullOrEmpty(manualCheckLocation) ? ", check in " + manualCheckLocation : "")}");
                return;
            }

            try
            {
                // The path is passed to explorer.exe as an argument without being checked, so only
                // a failure to start explorer.exe itself reaches the catch.
                System.Diagnostics.Process.Start("explorer.exe", folderLocation);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog("HelperMethods", "ShowFolder", "Exception while trying to open folder: " + folderLocation + ", Error message: " + ex.Message, ex.StackTrace);
                // With no manual location, the dialog names folderLocation itself as the place to
                // check.
                DialogUtils.showModernErrorDialog("Unable to open the folder location, check in " +
                    (!String.IsNullOrEmpty(manualCheckLocation) ? manualCheckLocation : folderLocation));
            }
        }
    }
}
