/*
 * Exposes product licensing to the host: install, uninstall, a numeric key, the licensing mode and
 * account lookups, each served by a new LicensingCore created for that call. Install, uninstall
 * and GetMode first normalise the account number by parsing it as an Int32 and passing it through
 * LeadingZeros(6), so "42" and "000042" reach LicensingCore as the same string. GetMode also
 * gathers a creation date for this assembly's file and a build number from KeyCrypt before it
 * calls LicensingCore. Most calls log their inputs and results, but the account lookups at the end
 * are unlogged.
 */
using System;
using System.Reflection;

using CentralServer.Utils.ComputerInfo;
using CentralServer.Utils.Encryption;

using NorraRa.Library;

namespace CentralServer.Interop
{
    using Logic;

    public static class CentralServerLicensing
    {
        public static string PRCInstall(string accountNumber, string productCode, string email, string appCertificate, string language)
        {
            Logger.Log(String.Format("PRCInstall => accountNumber: {0}  productCode: {1}  email: {2}  appCertificate: {3}  language: {4}", accountNumber, productCode, email, appCertificate, language));
            // Convert.ToInt32 returns 0 for null, so a null account becomes LeadingZeros(6) of 0.
            // An empty or non-numeric string throws FormatException, and a value beyond Int32
            // throws OverflowException, in both cases before LicensingCore is reached.
            accountNumber = Convert.ToInt32(accountNumber).LeadingZeros(6);
            LicensingCore licensingCore = new LicensingCore();
            var response = licensingCore.PRCInstall(accountNumber, productCode, email, appCertificate, language);
            Logger.Log(String.Format("PRCInstall <= {0}", response));
            return response;
        }

        public static string PRCUninstall(string accountNumber, string productCode, string email, string appCertificate, string language)
        {
            Logger.Log(String.Format("PRCUninstall => accountNumber: {0}  productCode: {1}  email: {2}  appCertificate: {3}  language: {4}", accountNumber, productCode, email, appCertificate, language));
            // Same normalisation as PRCInstall, with the same exceptions on empty, non-numeric or
            // out-of-range input.
            accountNumber = Convert.ToInt32(accountNumber).LeadingZeros(6);
            LicensingCore licensingCore = new LicensingCore();
            var response = licensingCore.PRCUninstall(accountNumber, productCode, email, appCertificate, language);
            Logger.Log(String.Format("PRCUninstall <= {0}", response));
            return response;
        }

        public static uint PRCDllKey()
        {
            // Only the result is logged, and the uint comes straight from a fresh LicensingCore.
            LicensingCore licensingCore = new LicensingCore();
            var response = licensingCore.PRCDllKey();
            Logger.Log(String.Format("PRCDllKey <= {0}", response));
            return response;
        }

        public static string GetMode(string productCode, string licenseKey, string userCode, string lastValidated, string unlockCode, string accountNumber, string appCertificate, string language, string email)
        {
            Logger.Log(String.Format("GetMode => productCode: {0}  licenseKey: {1}  userCode: {2}  lastValidated: {3}  unlockCode: {4}  accountNumber: {5}  appCertificate: {6}  language: {7}  email: {8}", productCode, licenseKey, userCode, lastValidated, unlockCode, accountNumber, appCertificate, language, email));
            // Unlike install and uninstall, a null or empty account number reaches LicensingCore
            // unchanged here instead of throwing during parsing.
            if (! string.IsNullOrEmpty(accountNumber) ) //Do nothing when accountNumber is empty
            {
                accountNumber = Convert.ToInt32(accountNumber).LeadingZeros(6);
            }
            Folder folder = new Folder();
            // The date is whatever Folder.GetCreationDate reports for the file at this assembly's
            // location.
            var buildDate = folder.GetCreationDate(Assembly.GetExecutingAssembly().Location);
            // Stays 0 when the key is not valid. Int32.TryParse also sets it to 0 when element 2
            // is not an integer, for example "12a" gives 0.
            Int32 buildNumber = 0;
            var key = new KeyCrypt();
            if (key.IsValid())
            {
                // Element 2 is read, so Decrypt must return at least three elements or the index
                // access throws.
                var buildNumberStr = key.Decrypt()[2];
                Int32.TryParse(buildNumberStr, out buildNumber);
            }
            LicensingCore licensingCore = new LicensingCore();
            // The first argument is fixed at true for this entry point, and the build date and
            // build number gathered above are passed last.
            var response = licensingCore.GetMode(true, productCode, licenseKey, userCode, lastValidated, unlockCode, accountNumber, appCertificate, language, email, buildDate, buildNumber);
            Logger.Log(String.Format("GetMode <= {0}", response));
            return response;
        }

        /// <summary>
        /// This lookup and the two below skip both logging and account-number normalisation, so the
        /// account number reaches LicensingCore exactly as given.
        /// </summary>
        public static string PRCloudGetParentAccount(string accountNumber)
        {
            var licensingCore = new LicensingCore();
            return licensingCore.GetParentAccount(accountNumber);
        }

        public static string PRCloudGetInternalReferenceNumber(string accountNumber)
        {
            var licensingCore = new LicensingCore();
            return licensingCore.GetInternalReferenceNumberForAccount(accountNumber);
        }
        public static string PRCloudGetThirdPartyAccountNo(string accountNumber, string thirdPartyName, int year, string productCode)
        {
            var licensingCore = new LicensingCore();
            return licensingCore.GetThirdPartyAccount(accountNumber, thirdPartyName, year, productCode);
        }
    }
}
