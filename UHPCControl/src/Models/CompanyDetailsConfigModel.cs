/*
 * Reads, writes and deletes the saved company name and email as an indented JSON file at
 * GlobalData.UHPCCompanyDetailsFilePath, through one shared instance. Every operation catches and
 * logs its exceptions, so callers never see a failure. A failed read yields an empty
 * CompanyDetailsModel instead.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using UHPC_Control.Services;

namespace UHPC_Control.Models
{
	internal class CompanyDetailsConfigModel
	{
		/// <summary>
		/// The constructor is private, so this is the only instance; the dialog uses it both to
		/// prefill the fields and to save them.
		/// </summary>
		public static CompanyDetailsConfigModel INSTANCE = new CompanyDetailsConfigModel();

		private CompanyDetailsConfigModel()
		{
		}

		public CompanyDetailsModel FetchCompanyDetails()
		{
			try
			{
				var (text, fileActionState) = FileUtils.ReadAllText(GlobalData.UHPCCompanyDetailsFilePath);
				// Any non-zero state from FileUtils.ReadAllText is treated as nothing saved.
				if (fileActionState != 0)
				{
					return new CompanyDetailsModel();
				}
				return JsonConvert.DeserializeObject<CompanyDetailsModel>(text);
			}
			catch (Exception ex)
			{
				LogService.WriteToErrorLog(GetType().ToString(), "FetchSavedDetails", ex.Message, ex.StackTrace);
				return new CompanyDetailsModel();
			}
		}

		public void SaveCompanyDetails(CompanyDetailsModel cdm)
		{
			try
			{
				// Creates the parent folder first, so a save does not fail when the directory does
				// not exist yet.
				if (!Directory.Exists(Path.GetDirectoryName(GlobalData.UHPCCompanyDetailsFilePath)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(GlobalData.UHPCCompanyDetailsFilePath));
				}
				string value = JsonConvert.SerializeObject(cdm, Formatting.Indented);
				FileUtils.WriteAllText(GlobalData.UHPCCompanyDetailsFilePath, value);
			}
			catch (Exception ex)
			{
				LogService.WriteToErrorLog(GetType().ToString(), "SaveCompanyDetails", ex.Message, ex.StackTrace);
			}
		}

		public void ForgetCompanyDetails()
		{
			try
			{
				FileUtils.Delete(GlobalData.UHPCCompanyDetailsFilePath);
			}
			catch (Exception ex)
			{
				LogService.WriteToErrorLog(GetType().ToString(), "ForgetCompanyDetails", ex.Message, ex.StackTrace);
			}
		}
	}
}
