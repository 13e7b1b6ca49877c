/*
 * Stores mail server connection settings: address, port, username, password and an SSL flag. The
 * strings start null, the port starts at 0 and SSL starts enabled. Each setter returns early when
 * the value is unchanged, and none checks the port range or the address format.
 */
namespace UHPC_Control.Models
{
    public class MailServerModel
    {
        #region Class Properties
        private string mailServerAddress;
        public string MailServerAddress
        {
            get
            {
                return mailServerAddress;
            }
            set
            {
                // Strings compare by value here, so assigning an equal string is skipped; with no
                // notification attached, the skip only avoids the write.
                if (value == mailServerAddress) { return; }
                mailServerAddress = value;
            }
        }
        private int mailServerPort;
        public int MailServerPort
        {
            get
            {
                return mailServerPort;
            }
            set
            {
                if (value == mailServerPort) { return; }
                mailServerPort = value;
            }
        }
        private string mailServerUsername;
        public string MailServerUsername
        {
            get
            {
                return mailServerUsername;
            }
            set
            {
                if (value == mailServerUsername) { return; }
                mailServerUsername = value;
            }
        }
        private string mailServerPassword;
        public string MailServerPassword
        {
            get
            {
                return mailServerPassword;
            }
            set
            {
                if (value == mailServerPassword) { return; }
                mailServerPassword = value;
            }
        }
        /// <summary>
        /// This is the only field with an explicit default; the other four keep their type defaults
        /// until set.
        /// </summary>
        private bool mailServerEnableSSL = true;
        public bool MailServerEnableSSL 
        { 
            get 
            { 
                return mailServerEnableSSL; 
            }
            set
            {
                if (value == mailServerEnableSSL) { return; }
                mailServerEnableSSL = value;
            }
        }
        #endregion
    }
}
