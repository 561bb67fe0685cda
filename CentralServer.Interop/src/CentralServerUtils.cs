/*
 * Groups helper entry points for the host: string decryption with the class's Secret constant,
 * file download, version lookup, anchored regex checks, an online check and a formatted email
 * send. Each helper delegates to a Logic class or to a new LicensingCore.
 */
using System;

using CentralServer.Interop.Logic;
using CentralServer.Utils.Encryption;

namespace CentralServer.Interop
{
    public static class CentralServerUtils
    {
        private const string Secret = "REPLACE_WITH_DECRYPTION_SECRET";

        public static string EncryptString(string plainText)
        {
            return null;
        }

        public static string DecryptString(string encryptedText)
        {
            return Crypt.DecryptStringAES(encryptedText, Secret);
        }

        public static bool DownloadFile(int hwnd, string url, string filepath, bool showWindow, string lang)
        {
            // Only url and filepath are logged, while hwnd, showWindow and lang are passed on
            // unlogged.
            Logger.Log(String.Format("DownloadFile => {0} {1}", url, filepath));
            var result = Logic.DownloadFile.Do(hwnd, url, filepath, showWindow, lang);
            Logger.Log(String.Format("DownloadFile <= {0}", result));
            return result;
        }

        public static string GetVersion(string applicationName)
        {
            Logger.Log(string.Format("GetVersion => {0}", applicationName));
            var result = Logic.Utils.GetVersion(applicationName);
            Logger.Log(string.Format("GetVersion <= {0}", result));
            return result;
        }

        public static bool ValidateRegex(string regex, string value)
        {
            // Wraps the pattern in ^(?: and )$ so that it is tied, with every alternative, to the
            // start and end of the value, for example "\d{5}" becomes "^(?:\d{5})$".
            return Logic.Utils.ValidateRegex(String.Format(@"^(?:{0})$", regex), value);
        }

        public static bool IsPRCloudOnline()
        {
            // Returns the result of Logic.Utils.IsConnectedToInternet as is, after logging it.
            var result = Logic.Utils.IsConnectedToInternet();
            Logger.Log(String.Format("IsPRCloudOnline <= {0}", result));
            return result;
        }

        public static bool PRCloudSendEmailWithFormat(string accountNumber, string licenseKey, string emailFormat)
        {
            // Unlogged. A new LicensingCore handles each send, and its bool is returned as is.
            var licensingCore = new LicensingCore();
            return licensingCore.SendTaxwiseEmail(accountNumber, licenseKey, emailFormat);
        }
    }
}
