/*
 * Makes sure a snapshot root directory exists and lists what lies under it: the constructor
 * creates the root, and the month helpers gather files from the current and previous "yyyy-MM"
 * subfolders.
 */
using System;
using System.IO;
using System.Linq;

namespace UHPC_Control.DataSnapShot
{
	public class DirectoryHelper
	{
		public string directoryPath = "";
		public DirectoryHelper(string snapshotFilePath)
		{
			directoryPath = snapshotFilePath;
			this.CreateSnapShotDirectoryIfNeedBe();
		}
		public void CreateSnapShotDirectoryIfNeedBe()
		{
			if (!Directory.Exists(directoryPath))
				Directory.CreateDirectory(directoryPath);
		}
		public bool DoesSnapShotDirExist()
		{
			if (Directory.Exists(directoryPath))
				return true;

			return false;
		}
		/// <summary>
		/// The root and the month name are joined without a separator, so the argument must already
		/// end in one; last month's files come before this month's, and null is returned if neither
		/// folder exists.
		/// </summary>
		public string[] GetAllChannelStateSnapShotFullPathFileNames(string snapShotDirectory)
		{
			var monthNames = GetLastTwoMonthDirectoryNames();

			string directoryName = snapShotDirectory;
			string[] files = null;
			for (int i = monthNames.Length - 1; i >= 0; i--)
			{
				if (Directory.Exists(directoryName + monthNames[i]))
				{
					if (files == null)
						files = Directory.GetFiles(directoryName + monthNames[i]);
					else files = files.Concat(Directory.GetFiles(directoryName + monthNames[i])).ToArray();
				}
			}
			return files;
		}
		public string[] GetLastTwoMonthDirectoryNames()
		{
			DateTime current = DateTime.Now;
			string[] directoryNames = new string[2];
			for (int i = 0; i < directoryNames.Length; i++)
			{
				current = current.AddMonths(-i);
				directoryNames[i] = current.ToString("yyyy-MM");
			}
			return directoryNames;
		}
		public string[] GetAllDirectories()
		{
			if (DoesSnapShotDirExist())
				return Directory.GetDirectories(directoryPath);

			// Returns null, not an empty array, when the root is missing.
			return null;
		}
	}
}
