/*
 * Licensing and account calls to the central server; each returns the server's answer.
 */
using System;
using System.Globalization;

namespace CentralServer.Interop.Logic
{
    public class LicensingCore
    {
        /// <summary>
        /// The anonymous object's property names become the form field names, so renaming a
        /// parameter here also renames the field the server reads.
        /// </summary>
        public string PRCInstall(string accountNumber, string productCode, string email, string appCertificate, string language)
        {
            return CentralServerConnection.Post("install", new { accountNumber, productCode, email, appCertificate, language });
        }

        public string PRCUninstall(string accountNumber, string productCode, string email, string appCertificate, string language)
        {
            return CentralServerConnection.Post("uninstall", new { accountNumber, productCode, email, appCertificate, language });
        }

        /// <summary>
        /// The empty anonymous object posts no fields, and the answer must be a plain unsigned
        /// decimal: an empty, negative or non-numeric reply throws FormatException or
        /// OverflowException.
        /// </summary>
        public uint PRCDllKey()
        {
            return uint.Parse(CentralServerConnection.Post("dllkey", new { }), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Non-string values are sent as invariant-culture text: interop becomes "True" or "False",
        /// buildDate uses the invariant general format (month first), and a null string goes out as
        /// an empty field.
        /// </summary>
        public string GetMode(bool interop, string productCode, string licenseKey, string userCode, string lastValidated, string unlockCode, string accountNumber, string appCertificate, string language, string email, DateTime buildDate, int buildNumber)
        {
            return CentralServerConnection.Post("mode", new { interop, productCode, licenseKey, userCode, lastValidated, unlockCode, accountNumber, appCertificate, language, email, buildDate, buildNumber });
        }

        public string GetParentAccount(string accountNumber)
        {
            return CentralServerConnection.Post("parentaccount", new { accountNumber });
        }

        public string GetInternalReferenceNumberForAccount(string accountNumber)
        {
            return CentralServerConnection.Post("internalreference", new { accountNumber });
        }

        /// <summary>
        /// The year is sent as invariant decimal text, so 2026 arrives as "2026".
        /// </summary>
        public string GetThirdPartyAccount(string accountNumber, string thirdPartyName, int year, string productCode)
        {
            return CentralServerConnection.Post("thirdpartyaccount", new { accountNumber, thirdPartyName, year, productCode });
        }

        /// <summary>
        /// Has the central server fill the e-mail format with the account's data and send it.
        /// </summary>
        public bool SendTaxwiseEmail(string accountNumber, string licenseKey, string emailFormat)
        {
            // bool.Parse accepts "True" or "false" in any case, with surrounding whitespace; any
            // other answer, such as an error text, throws FormatException.
            return bool.Parse(CentralServerConnection.Post("sendemail", new { accountNumber, licenseKey, emailFormat }));
        }
    }
}
