using CentralServer.Interop.Logic;
using CentralServer.Utils.Encryption;

namespace CentralServer.Interop
{
    public static class CentralServerUtils
    {
        /// <summary>
        /// Key handed to Crypt.DecryptStringAES; text decrypted here only round-trips with data
        /// encrypted under the same key.
        /// </summary>
        private const string Secret = "SECRET_PLACEHOLDER";

        public static string EncryptString(string plainText)
        {
            return null;
        }

        /// <summary>
        /// Decrypt the given text (AES symmetric algorithm)
        /// </summary>
        /// <param name="encryptedText">Encrypted text</param>
        /// <returns>Plain text</returns>
        public static string DecryptString(string encryptedText)
        {
            return Crypt.DecryptStringAES(encryptedText, Secret);
        }

        public static bool DownloadFile(int hwnd, string url, string filepath, bool showWindow, string lang)
        {
            // Heading
            Logger.Log(string.Format("DownloadFile => {0} {1}", url, filepath));

            var ret = Logic.DownloadFile.Do(hwnd, url, filepath, showWindow, lang);

            Logger.Log(string.Format("DownloadFile <= {0}", ret));
            return ret;
        }
        
        public static string GetVersion(string applicationName)
        {
            // Heading
            Logger.Log(string.Format("GetVersion => {0}", applicationName));

            var ret = Logic.Utils.GetVersion(applicationName);

            Logger.Log(string.Format("GetVersion <= {0}", ret));
            return ret;
        }


        /// <summary>
        /// Wrapping the pattern in ^ and $ makes it match the whole value, so "\d+" rejects "12a"
        /// instead of matching the "12" prefix.
        /// </summary>
        public static bool ValidateRegex(string regex, string value)
        {
            // Enforce string matching all of the expression
            return Logic.Utils.ValidateRegex(string.Format("^{0}$", regex), value);
        }
       
        /// <summary>
        /// Reports only whether an internet connection is available, as decided by
        /// Utils.IsConnectedToInternet.
        /// </summary>
        public static bool IsPRCloudOnline()
        {
            var response = Logic.Utils.IsConnectedToInternet();
            Logger.Log(string.Format("IsPRCloudOnline <= {0}", response));
            return response;
        }

        public static bool PRCloudSendEmailWithFormat(string accountNumber, string licenseKey, string emailFormat)
        {
            var logic = new LicensingCore();
            var b = logic.SendTaxwiseEmail(accountNumber, licenseKey, emailFormat);
            return b;
        }
    }
}
