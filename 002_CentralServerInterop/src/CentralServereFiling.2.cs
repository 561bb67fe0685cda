using CentralServer.Interop.Logic;

namespace CentralServer.Interop
{
    /// <summary>
    /// Electronic filing entry points; the registration calls pass their long argument lists to
    /// eFilingCore in the same order, so any added parameter must be inserted at the matching
    /// position on both sides.
    /// </summary>
    public static class CentralServereFiling
    {
        /// <summary>
        /// Not logged here; the arguments include a password, the vendor password and a social
        /// security number.
        /// </summary>
        public static string PRCloudCitizenRegistration(  string pName,
                                                          string pLastName,
                                                          string pSecondLastName,
                                                          string pSocialSecurity,
                                                          string pHomeLine1,
                                                          string pHomeLine2,
                                                          string pHomeState,
                                                          string pHomeCity,
                                                          string pHomeZip5,
                                                          string pHomeZip4,
                                                          string pPostalLine1,
                                                          string pPostalLine2,
                                                          string pPostalCity,
                                                          string pPostalState,
                                                          string pPostalZip5,
                                                          string pPostalZip4,
                                                          string pPhone,
                                                          string pFax,
                                                          string pEmail,
                                                          string pUserName,
                                                          string pPassword,
                                                          string pSoftwareVendorId,
                                                          string pSoftwareVendorPassword,
                                                          string pSoftwareCertificate,
                                                          string dTaxDetermined,
                                                          bool bRefund,
                                                          string dRefundAmount,
                                                          string pSecurityQuestion,
                                                          string pSecurityQuestionAnswer,
                                                          string phttpURL,
                                                          string pFileName)
        {

            return eFilingCore.PRCloudCitizenRegistration(pName, pLastName, pSecondLastName, pSocialSecurity, pHomeLine1, pHomeLine2, pHomeState, pHomeCity, pHomeZip5, pHomeZip4, pPostalLine1, pPostalLine2, pPostalCity, pPostalState, pPostalZip5, pPostalZip4, pPhone, pFax, pEmail, pUserName, pPassword, pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, dTaxDetermined, bRefund, dRefundAmount, pSecurityQuestion, pSecurityQuestionAnswer, phttpURL, pFileName);

        }


        /// <summary>
        /// Same forwarding as the plain registration but with user type, taxpayer and spouse
        /// numbers and a PIN first, and without the tax and refund fields.
        /// </summary>
        public static string PRCloudCitizenPINRegistration(string pUserType,
                                                           string pTaxPayerSSNo,
                                                           string pSpouseSSNo,
                                                           string pPIN,
                                                           string pName,
                                                           string pLastName,
                                                           string pSecondLastName,
                                                           string pSocialSecurity,
                                                           string pHomeLine1,
                                                           string pHomeLine2,
                                                           string pHomeState,
                                                           string pHomeCity,
                                                           string pHomeZip5,
                                                           string pHomeZip4,
                                                           string pPostalLine1,
                                                           string pPostalLine2,
                                                           string pPostalCity,
                                                           string pPostalState,
                                                           string pPostalZip5,
                                                           string pPostalZip4,
                                                           string pPhone,
                                                           string pFax,
                                                           string pEmail,
                                                           string pUserName,
                                                           string pPassword,
                                                           string pSoftwareVendorId,
                                                           string pSoftwareVendorPassword,
                                                           string pSoftwareCertificate,
                                                           string pSecurityQuestion,
                                                           string pSecurityQuestionAnswer,
                                                           string phttpURL,
                                                           string pFileName)
        {
            return eFilingCore.PRCloudCitizenPINRegistration(pUserType, pTaxPayerSSNo, pSpouseSSNo, pPIN, pName, pLastName, pSecondLastName, pSocialSecurity, pHomeLine1, pHomeLine2, pHomeState, pHomeCity, pHomeZip5, pHomeZip4, pPostalLine1, pPostalLine2, pPostalCity, pPostalState, pPostalZip5, pPostalZip4, pPhone, pFax, pEmail, pUserName, pPassword, pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, pSecurityQuestion, pSecurityQuestionAnswer, phttpURL, pFileName);
        }


        /// <summary>
        /// The vendor password is replaced by "***" in the log while the other arguments, including
        /// the SSN, are written out as given.
        /// </summary>
        public static string RecoverConfirmationNumber(string phttpURL, string pSoftwareVendorId, string pSoftwareVendorPassword, string pSoftwareCertificate, string pSSN, string pTaxPayerName, int taxyear, int Refund, int BalanceTaxDue, int SoftwareId, string formType)
        {
            Logger.Log(
                string.Format(
                    "RecorverConfirmationNumber => httpURL: {0}, SoftwareVendorId: {1}, SoftwareVendorPassword: {2}, SoftwareCertificate: {3}, SSN: {4}, TaxPayerName: {5}, taxyear: {6}, Refund: {7}, BalanceTaxDue: {8}, SoftwareId: {9}, formType: {10}",
                    phttpURL, pSoftwareVendorId, "***", pSoftwareCertificate, pSSN, pTaxPayerName,
                    taxyear, Refund, BalanceTaxDue, SoftwareId, formType));

            string m = eFilingCore.RecoverConfirmationNumber(phttpURL, pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, pSSN, pTaxPayerName, taxyear, Refund, BalanceTaxDue, SoftwareId, formType);

            Logger.Log(string.Format("RecorverConfirmationNumber reponser => {0}", m));
            return m;

        }


        /// <summary>
        /// Forwards the filing data; the user password is masked in the log, but the tax data and
        /// additional security values are logged in full.
        /// </summary>
        public static string PRCProcessEFile(string licenseKey,
                                                                        string taxData,
                                                                        string additionalData,
                                                                        string formType, 
                                                                        bool queueNeeded,
                                                                        bool printed,
                                                                        string userId,
                                                                        string userPassword,
                                                                        string productCode,
                                                                        string filingPeriod,
                                                                        string additionalSecurity)
        {
            Logger.Log(
               string.Format(
                   "PRCProcessEFile => licenseKey: {0}, taxData: {1}, additionalData: {2}, formType: {3}, queueNeeded: {4}, printed: {5}, userId: {6}, userPassword: {7}, productCode: {8}, filingPeriod: {9}, additionalSecurity: {10}",
                   licenseKey, taxData, additionalData, formType, queueNeeded, printed, userId, "***", productCode, filingPeriod, additionalSecurity));

            string m = eFilingCore.PRCProcessEFile(licenseKey, taxData, additionalData, formType, queueNeeded, printed, userId, userPassword, productCode, filingPeriod, additionalSecurity);

            Logger.Log(string.Format("PRCProcessEFile <= {0}", m));
            return m;
        }


        /// <summary>
        /// Dequeue and pending-id calls are forwarded without logging.
        /// </summary>
        public static string DequeueEFile(string licenseKey, string id)
        {
            return eFilingCore.DequeueEFile(licenseKey, id);
        }


        public static string GetPendingEFileIds(string licenseKey)
        {
            return eFilingCore.GetPendingEFileIds(licenseKey);
        }


        public static string GetEFileStatus(string licenseKey, string eid, string form, string filingPeriod)
        {
            Logger.Log(
                string.Format("GetEFileStatus => licenseKey: {0}, eid: {1}, form: {2}, filingPeriod: {3}",
                              licenseKey, eid, form, filingPeriod));

            // The core method names are spelled GetEEileStatus and GetEEileStatuses; calls must
            // use those names as they stand.
            string m = eFilingCore.GetEEileStatus(licenseKey, eid, form, filingPeriod);

            Logger.Log(string.Format("GetEFileStatus <= {0}", m));
            return m;
        }

        public static string GetEFileStatuses(string licenseKey, string product, string form, string maxIdString)
        {
            Logger.Log(
                string.Format("GetEFileStatuses => licenseKey: {0}, product: {1}, form: {2}, maxId: {3}",
                              licenseKey, product, form, maxIdString));

            // maxIdString is passed on as text; no parsing or range check happens here.
            string m = eFilingCore.GetEEileStatuses(licenseKey, product, form, maxIdString);

            Logger.Log(string.Format("GetEFileStatuses <= {0}", m));
            return m;
        }


        /// <summary>
        /// Returns whatever eFilingCore.GetCertificate yields, and logs that response in full.
        /// </summary>
        public static string PRCloudGetCredentials(bool isSpecialist, string licenseKey, string formType, string productCode)
        {
            Logger.Log(
                string.Format("PRCloudGetCredentials => isSpecialist: {0}, licenseKey: {1}, formType: {2}, productCode: {3}",
                              isSpecialist, licenseKey, formType, productCode));

            string m = eFilingCore.GetCertificate(isSpecialist, licenseKey, formType, productCode);

            Logger.Log(string.Format("PRCloudGetCredentials <= {0}", m));
            return m;
        }

        public static string My1040PRAccess(string accountNumber, string licenseKey, string ssn, string language)
        {
            // The SSN is passed to the core but left out of the log line.
            Logger.Log(string.Format("My1040PRAccess => accountNumber: {0}, licenseKey: {1}, language: {2}", accountNumber, licenseKey, language));
            var r = eFilingCore.My1040PRAccess(accountNumber, licenseKey, ssn, language);
            Logger.Log(string.Format("My1040PRAccess <= {0}", r));
            return r;
        }
    }
}
