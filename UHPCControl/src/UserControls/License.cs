/*
 * Holds a license's name and location as two settable strings.
 */
namespace UHPC_Control.UserControls
{
	public class License
	{
		public string LicenseName { get; set; }

		public string LicenseLocation { get; set; }
	}
}
