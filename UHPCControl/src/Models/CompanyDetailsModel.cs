/*
 * Carries the company name and email that are stored as JSON and shown in the dialog. Both default
 * to empty strings.
 */
namespace UHPC_Control.Models
{
	internal class CompanyDetailsModel
	{
		private string companyName = string.Empty;

		private string companyEmail = string.Empty;

		public string CompanyName
		{
			get
			{
				return this.companyName;
			}
			set
			{
				if (!(this.companyName == value))
				{
					this.companyName = value;
				}
			}
		}

		public string CompanyEmail
		{
			get
			{
				return this.companyEmail;
			}
			set
			{
				if (!(this.companyEmail == value))
				{
					this.companyEmail = value;
				}
			}
		}

		/// <summary>
		/// True when both values are null or empty. It reads the CompanyName property and the
		/// companyEmail field, which hold the same kind of value.
		/// </summary>
		public bool IsEmpty => string.IsNullOrEmpty(this.CompanyName) && string.IsNullOrEmpty(this.companyEmail);

		/// <summary>
		/// Used by JsonConvert when reading the file and as the empty fallback.
		/// </summary>
		public CompanyDetailsModel()
		{
		}

		/// <summary>
		/// Stores the values directly, so null arguments stay null instead of becoming empty
		/// strings.
		/// </summary>
		public CompanyDetailsModel(string companyName, string email)
		{
			this.companyName = companyName;
			this.companyEmail = email;
		}
	}
}
