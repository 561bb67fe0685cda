using CentralServer.Interop.Logic;
using NorraRa.Library;
using System;
using System.Reflection;

namespace CentralServer.Interop
{
    /// <summary>
    /// Licensing entry points; each call builds a fresh LicensingCore, and most log both the
    /// incoming arguments and the response.
    /// </summary>
    public static class CentralServerLicensing
    {
        public static string PRCInstall(string accountNumber, string productCode, string email, string appCertificate, string language)
        {
            Logger.Log(
                string.Format("PRCInstall => accountNumber: {0}  productCode: {1}  email: {2}  appCertificate: {3}  language: {4}",
                accountNumber, productCode, email, appCertificate, language));
            // The account number must parse as a 32-bit integer or Convert throws; "42" becomes
            // the six-digit form before it reaches the core, and a null input becomes 0.
            accountNumber = Convert.ToInt32(accountNumber).LeadingZeros(6);
            var lc = new LicensingCore();
            var response = lc.PRCInstall(accountNumber, productCode, email, appCertificate, language);
            Logger.Log(string.Format("PRCInstall <= {0}", response));
            return response;
        }

        public static string PRCUninstall(string accountNumber, string productCode, string email, string appCertificate, string language)
        {
            Logger.Log(
                string.Format("PRCIninstall => accountNumber: {0}  productCode: {1}  email: {2}  appCertificate: {3}  language: {4}",
                accountNumber, productCode, email, appCertificate, language));
            // Same normalisation as on install, so both calls send the account number in the same
            // padded form.
            accountNumber = Convert.ToInt32(accountNumber).LeadingZeros(6);
            var lc = new LicensingCore();
            var response = lc.PRCUninstall(accountNumber, productCode, email, appCertificate, language);
            Logger.Log(string.Format("PRCUninstall <= {0}", response));
            return response;
        }

        public static uint PRCDllKey()
        {
            var lc = new LicensingCore();
            uint response = lc.PRCDllKey();
            Logger.Log(string.Format("PRCDllKey <= {0}", response));
            return response;
        }

        /// <summary>
        /// The account number is optional here: an empty or null value is passed on unchanged
        /// instead of being converted.
        /// </summary>
        public static string GetMode(string productCode, string licenseKey, string userCode,
                    string lastValidated, string unlockCode, string accountNumber, string appCertificate, string language, string email)
        {
            Logger.Log(string.Format("GetMode => productCode: {0}  licenseKey: {1}  userCode: {2}  lastValidated: {3}  unlockCode: {4}  accountNumber: {5}  appCertificate: {6}  language: {7}  email: {8}",
                productCode, licenseKey, userCode, lastValidated, unlockCode, accountNumber, appCertificate, language, email));

            if (!String.IsNullOrEmpty(accountNumber))
                accountNumber = Convert.ToInt32(accountNumber).LeadingZeros(6);

            // The creation date of this assembly's file and the day count from the KeyCrypt data
            // are both handed to the core along with the caller's arguments.
            var computerInfo = new Utils.ComputerInfo.Folder();
            DateTime exeCreationDate = computerInfo.GetCreationDate(Assembly.GetExecutingAssembly().Location);
            // Stays 0 when the key data is not valid or its third entry does not parse, because
            // TryParse writes 0 on failure.
            var exeRemainingDays = 0;
            var d = new Utils.Encryption.KeyCrypt();
            if (d.IsValid())
            {
                var array = d.Decrypt();
                // Only the third element of the decrypted array is read; this relies on Decrypt
                // returning at least three entries.
                var days = array[2];
                Int32.TryParse(days, out exeRemainingDays);

            }

            var lc = new LicensingCore();
            var format = lc.GetMode(true, productCode, licenseKey, userCode, lastValidated, unlockCode, accountNumber, appCertificate, language, email, exeCreationDate, exeRemainingDays);
            Logger.Log(string.Format("GetMode <= {0}", format));
            return format;
        }


        /// <summary>
        /// Unlike the other licensing calls, this one and the next do not log and pass the account
        /// number through without padding.
        /// </summary>
        public static string PRCloudGetParentAccount(string accountNumber)
        {
            var logic = new LicensingCore();
            var returnedAccountNumber = logic.GetParentAccount(accountNumber);
            return returnedAccountNumber;
        }

        public static string PRCloudGetThirdPartyAccountNo(string accountNumber, string thirdPartyName, int year, string productCode)
        {
            var logic = new LicensingCore();
            string thirdPartyAccount = logic.GetThirdPartyAccount(accountNumber, thirdPartyName, year, productCode);
            return thirdPartyAccount;
        }

    }
}
