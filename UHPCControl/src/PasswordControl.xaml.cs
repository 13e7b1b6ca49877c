/*
 * Asks for a password and grants the role that password belongs to; isUserAuthorized then checks
 * that role against the role list of the permission asked for (GlobalData.valid...Roles). The
 * only role password this program holds is the negative-voltages one (GlobalData); any other
 * password grants no role, and every permission of role None is refused.
 */
using System.Collections.Generic;
using System.Windows;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for PasswordControl.xaml
    /// </summary>
    public partial class PasswordControl : Window
    {
        private static readonly Dictionary<string, UserRole> rolePasswords = new Dictionary<string, UserRole>
        {
            { GlobalData.negativeVoltagesPassword, UserRole.NegativeVoltages }
        };

        private UserRole userRole = UserRole.None;

        public PasswordControl()
        {
            InitializeComponent();
        }

        public bool isUserAuthorized(Permission permission)
        {
            switch (permission)
            {
                case Permission.AdvancedDiagnostics:
                    return GlobalData.validAdvancedDiagnosticRoles.Contains(userRole);
                case Permission.GlobalSafetyLimits:
                    return GlobalData.validGlobalSafetyLimitsRoles.Contains(userRole);
                case Permission.SystemSafetyLimits:
                    return GlobalData.validSystemSafetyLimitsRoles.Contains(userRole);
                case Permission.AdvancedConfiguration:
                    return GlobalData.validAdvancedConfigurationRoles.Contains(userRole);
                case Permission.DebugConfiguration:
                    return GlobalData.validDebugConfigurationRoles.Contains(userRole);
                case Permission.DiagnosticCalibration:
                    return GlobalData.validDiagnosticCalibrationRoles.Contains(userRole);
                case Permission.NegativeVoltages:
                    return GlobalData.validNegativeVoltagesRoles.Contains(userRole);
                default:
                    return false;
            }
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!rolePasswords.TryGetValue(PasswordPB.Password, out userRole))
            {
                DialogUtils.showModernErrorDialog("Incorrect password.");
            }
            DialogResult = true;
        }
    }
}
