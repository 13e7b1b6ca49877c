/*
 * Keeps the snapshot root of each connected master controller trimmed to recent month folders.
 * Initialize is guarded so it runs once; it deletes old folders at once and then starts a timer
 * that repeats the sweep every 24 hours on a timer thread. A sweep lists the subfolders of every
 * controller's root and reads each folder name as "yyyy-MM". It deletes the whole folder when the
 * first day of that month lies more than two months before now, so only the current and previous
 * month folders survive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using UHPC_Control.Services;

namespace UHPC_Control.DataSnapShot
{
	public class MonthlyDirectories
	{
		private bool IsInitialized;
		private Timer directoryCleanupTimer;
		#region Singleton and constructors
		public static MonthlyDirectories INSTANCE { get; } = new MonthlyDirectories();
		private MonthlyDirectories() { }
		#endregion

		public void Initialize()
		{
			if (IsInitialized)
				return;

			DeleteOldMonthlyDirectories();
			directoryCleanupTimer = new Timer(24 * 60 * 60 * 1000);
			directoryCleanupTimer.Elapsed += CleanUpDirectoriesEvent;
			directoryCleanupTimer.Start();
			IsInitialized = true;
		}
		private void CleanUpDirectoriesEvent(object sender, ElapsedEventArgs e)
		{
			DeleteOldMonthlyDirectories();
		}
		/// <summary>
		/// Any exception while listing is logged and yields an empty list, so that sweep deletes
		/// nothing.
		/// </summary>
		private List<string> FindDirectoriesOldThan2Months()
		{
			try
			{
				List<string> oldDirectories = new List<string>();
				foreach (var master in MasterControllerService.INSTANCE.ConnectedMasterControllers)
				{
					var helper = new DirectoryHelper(master.snapShotDirectory);
					var paths = helper.GetAllDirectories();
					for (var i = 0; i < paths.Length; i++)
					{
						var date = GetDateFromPath(paths[i]);
						if (IsDateOlderThan2Months(date))
						{
							oldDirectories.Add(paths[i]);
						}
					}
				}
				return oldDirectories;
			}
			catch (Exception e)
			{
				LogService.WriteToErrorLog(GetType().ToString(), "FindDirectoriesOldThan2Months",
					"Exception occurred while finding directories of snapshots. Error Message : " + e.Message, e.StackTrace);

				return new List<string>();
			}
		}
		private void DeleteOldMonthlyDirectories()
		{
			var oldDirectories = FindDirectoriesOldThan2Months();
			foreach (var path in oldDirectories)
			{
				DeleteAllDirectoryContents(path);
			}
		}
		private void DeleteAllDirectoryContents(string path)
		{
			DirectoryInfo directory = new DirectoryInfo(path);
			// Files and subfolders are removed first because the final non-recursive
			// Directory.Delete only succeeds on an empty folder.
			foreach (FileInfo file in directory.EnumerateFiles()) file.Delete();
			foreach (DirectoryInfo subDirectory in directory.EnumerateDirectories()) subDirectory.Delete(true);
			Directory.Delete(path);
		}
		private DateTime GetDateFromPath(string path)
		{
			path = path.Replace('\\', '/');
			var arr1 = path.Split('/');
			var LastPathPortion = arr1[arr1.Length - 1];
			var arr = LastPathPortion.Split('-');
			DateTime date = DateTime.Now;
			try
			{
				// A name that is not two numeric parts with a valid month throws here and leaves
				// the date at now, which never counts as old, so such folders are kept.
				date = new DateTime(int.Parse(arr[0]), int.Parse(arr[1]), 1);
			}
			catch (Exception)
			{

			}
			return date;
		}
		private bool IsDateOlderThan2Months(DateTime date)
		{
			if (date < DateTime.Now.AddMonths(-2))
				return true;

			return false;
		}
	}
}
