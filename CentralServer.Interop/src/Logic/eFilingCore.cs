/*
 * E-filing calls to the central server; each returns the server's answer. The registrations and
 * the confirmation-number recovery go to the service address that the host gives as phttpURL.
 */
namespace CentralServer.Interop.Logic
{
    public static class eFilingCore
    {
        public static string PRCloudCitizenRegistration(string pName, string pLastName, string pSecondLastName, string pSocialSecurity, string pHomeLine1, string pHomeLine2, string pHomeState, string pHomeCity, string pHomeZip5, string pHomeZip4, string pPostalLine1, string pPostalLine2, string pPostalCity, string pPostalState, string pPostalZip5, string pPostalZip4, string pPhone, string pFax, string pEmail, string pUserName, string pPassword, string pSoftwareVendorId, string pSoftwareVendorPassword, string pSoftwareCertificate, string dTaxDetermined, bool bRefund, string dRefundAmount, string pSecurityQuestion, string pSecurityQuestionAnswer, string phttpURL, string pFileName)
        {
            return CentralServerConnection.Post(phttpURL, "citizenregistration", new { pName, pLastName, pSecondLastName, pSocialSecurity, pHomeLine1, pHomeLine2, pHomeState, pHomeCity, pHomeZip5, pHomeZip4, pPostalLine1, pPostalLine2, pPostalCity, pPostalState, pPostalZip5, pPostalZip4, pPhone, pFax, pEmail, pUserName, pPassword, pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, dTaxDetermined, bRefund, dRefundAmount, pSecurityQuestion, pSecurityQuestionAnswer, pFileName });
        }

        /// <summary>
        /// Uses the same base-URI rule as the plain registration and leaves phttpURL out of the
        /// fields. It adds the user type, both SSNs and the PIN, and has no tax or refund fields.
        /// </summary>
        public static string PRCloudCitizenPINRegistration(string pUserType, string pTaxPayerSSNo, string pSpouseSSNo, string pPIN, string pName, string pLastName, string pSecondLastName, string pSocialSecurity, string pHomeLine1, string pHomeLine2, string pHomeState, string pHomeCity, string pHomeZip5, string pHomeZip4, string pPostalLine1, string pPostalLine2, string pPostalCity, string pPostalState, string pPostalZip5, string pPostalZip4, string pPhone, string pFax, string pEmail, string pUserName, string pPassword, string pSoftwareVendorId, string pSoftwareVendorPassword, string pSoftwareCertificate, string pSecurityQuestion, string pSecurityQuestionAnswer, string phttpURL, string pFileName)
        {
            return CentralServerConnection.Post(phttpURL, "citizenpinregistration", new { pUserType, pTaxPayerSSNo, pSpouseSSNo, pPIN, pName, pLastName, pSecondLastName, pSocialSecurity, pHomeLine1, pHomeLine2, pHomeState, pHomeCity, pHomeZip5, pHomeZip4, pPostalLine1, pPostalLine2, pPostalCity, pPostalState, pPostalZip5, pPostalZip4, pPhone, pFax, pEmail, pUserName, pPassword, pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, pSecurityQuestion, pSecurityQuestionAnswer, pFileName });
        }

        /// <summary>
        /// taxyear, Refund, BalanceTaxDue and SoftwareId are sent as invariant decimal text, so a
        /// tax year of 2026 arrives as "2026"; phttpURL is used only as the base address.
        /// </summary>
        public static string RecoverConfirmationNumber(string phttpURL, string pSoftwareVendorId, string pSoftwareVendorPassword, string pSoftwareCertificate, string pSSN, string pTaxPayerName, int taxyear, int Refund, int BalanceTaxDue, int SoftwareId, string formType)
        {
            return CentralServerConnection.Post(phttpURL, "recoverconfirmationnumber", new { pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, pSSN, pTaxPayerName, taxyear, Refund, BalanceTaxDue, SoftwareId, formType });
        }

        /// <summary>
        /// Unlike the registrations, this goes to the configured address (CENTRALSERVER_URL or the
        /// default), not to a host-given URL. queueNeeded and printed go out as "True" or "False",
        /// and a null userCode as an empty field.
        /// </summary>
        public static string PRCProcessEFile(string licenseKey, string taxData, string additionalData, string formType, bool queueNeeded, bool printed, string userId, string userPassword, string productCode, string filingPeriod, string additionalSecurity, string userCode)
        {
            return CentralServerConnection.Post("processefile", new { licenseKey, taxData, additionalData, formType, queueNeeded, printed, userId, userPassword, productCode, filingPeriod, additionalSecurity, userCode });
        }

        /// <summary>
        /// Passes null for userCode, so the server still receives a userCode field, with an empty
        /// value.
        /// </summary>
        public static string PRCProcessEFile(string licenseKey, string taxData, string additionalData, string formType, bool queueNeeded, bool printed, string userId, string userPassword, string productCode, string filingPeriod, string additionalSecurity)
        {
            return PRCProcessEFile(licenseKey, taxData, additionalData, formType, queueNeeded, printed, userId, userPassword, productCode, filingPeriod, additionalSecurity, null);
        }

        public static string DequeueEFile(string licenseKey, string id)
        {
            // The id is sent exactly as given; the answer is the server's text, whatever it holds.
            return CentralServerConnection.Post("dequeueefile", new { licenseKey, id });
        }

        public static string GetPendingEFileIds(string licenseKey)
        {
            return CentralServerConnection.Post("pendingefileids", new { licenseKey });
        }

        public static string GetEFileStatus(string licenseKey, string eid, string form, string filingPeriod)
        {
            return CentralServerConnection.Post("efilestatus", new { licenseKey, eid, form, filingPeriod });
        }

        /// <summary>
        /// maxIdString is forwarded as text without any parsing, so a non-numeric value reaches the
        /// server unchanged.
        /// </summary>
        public static string GetEFileStatuses(string licenseKey, string product, string form, string maxIdString)
        {
            return CentralServerConnection.Post("efilestatuses", new { licenseKey, product, form, maxIdString });
        }

        public static string GetCertificate(bool isSpecialist, string licenseKey, string formType, string productCode)
        {
            // isSpecialist is sent as "True" or "False".
            return CentralServerConnection.Post("certificate", new { isSpecialist, licenseKey, formType, productCode });
        }

        public static string My1040PRAccess(string accountNumber, string licenseKey, string ssn, string language, string productCode, string formData)
        {
            return CentralServerConnection.Post("my1040praccess", new { accountNumber, licenseKey, ssn, language, productCode, formData });
        }

        public static string My1040PRAccess(string accountNumber, string licenseKey, string ssn, string language)
        {
            // productCode and formData are posted as empty fields.
            return My1040PRAccess(accountNumber, licenseKey, ssn, language, null, null);
        }
    }
}
