/*
 * Forwards each e-filing request from the host to eFilingCore with the same arguments in the same
 * order, and returns eFilingCore's string result unchanged. The registration, dequeue and
 * pending-id calls pass straight through. The confirmation-number, submission, status, credential
 * and account-access calls write one log line with their inputs before the call and one with the
 * result after it. In those lines the passwords, licence keys, certificates, credentials, taxpayer
 * identity and tax data appear as "****", while the real values still go to eFilingCore. The class
 * has no fields, so calls share no state here and need no set order.
 */
using CentralServer.Interop.Logic;

namespace CentralServer.Interop
{
    public static class CentralServereFiling
    {


        /// <summary>
        /// Forwarded without logging. The home address passes state before city, while the postal
        /// address passes city before state, and the forward call keeps that order, so callers must
        /// match it. The tax and refund amounts stay strings and are not parsed here.
        /// </summary>
        public static string PRCloudCitizenRegistration(string pName, string pLastName, string pSecondLastName, string pSocialSecurity, string pHomeLine1, string pHomeLine2, string pHomeState, string pHomeCity, string pHomeZip5, string pHomeZip4, string pPostalLine1, string pPostalLine2, string pPostalCity, string pPostalState, string pPostalZip5, string pPostalZip4, string pPhone, string pFax, string pEmail, string pUserName, string pPassword, string pSoftwareVendorId, string pSoftwareVendorPassword, string pSoftwareCertificate, string dTaxDetermined, bool bRefund, string dRefundAmount, string pSecurityQuestion, string pSecurityQuestionAnswer, string phttpURL, string pFileName)
        {
            return eFilingCore.PRCloudCitizenRegistration(pName, pLastName, pSecondLastName, pSocialSecurity, pHomeLine1, pHomeLine2, pHomeState, pHomeCity, pHomeZip5, pHomeZip4, pPostalLine1, pPostalLine2, pPostalCity, pPostalState, pPostalZip5, pPostalZip4, pPhone, pFax, pEmail, pUserName, pPassword, pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, dTaxDetermined, bRefund, dRefundAmount, pSecurityQuestion, pSecurityQuestionAnswer, phttpURL, pFileName);
        }

        /// <summary>
        /// This PIN variant puts user type, taxpayer and spouse SSNs and the PIN first, and has no
        /// tax-determined or refund arguments. It otherwise forwards the same fields in the same
        /// order as the call above, also without logging.
        /// </summary>
        public static string PRCloudCitizenPINRegistration(string pUserType, string pTaxPayerSSNo, string pSpouseSSNo, string pPIN, string pName, string pLastName, string pSecondLastName, string pSocialSecurity, string pHomeLine1, string pHomeLine2, string pHomeState, string pHomeCity, string pHomeZip5, string pHomeZip4, string pPostalLine1, string pPostalLine2, string pPostalCity, string pPostalState, string pPostalZip5, string pPostalZip4, string pPhone, string pFax, string pEmail, string pUserName, string pPassword, string pSoftwareVendorId, string pSoftwareVendorPassword, string pSoftwareCertificate, string pSecurityQuestion, string pSecurityQuestionAnswer, string phttpURL, string pFileName)
        {
            return eFilingCore.PRCloudCitizenPINRegistration(pUserType, pTaxPayerSSNo, pSpouseSSNo, pPIN, pName, pLastName, pSecondLastName, pSocialSecurity, pHomeLine1, pHomeLine2, pHomeState, pHomeCity, pHomeZip5, pHomeZip4, pPostalLine1, pPostalLine2, pPostalCity, pPostalState, pPostalZip5, pPostalZip4, pPhone, pFax, pEmail, pUserName, pPassword, pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, pSecurityQuestion, pSecurityQuestionAnswer, phttpURL, pFileName);
        }

        public static string RecoverConfirmationNumber(string phttpURL, string pSoftwareVendorId, string pSoftwareVendorPassword, string pSoftwareCertificate, string pSSN, string pTaxPayerName, int taxyear, int Refund, int BalanceTaxDue, int SoftwareId, string formType)
        {
            // The vendor password, certificate, SSN and taxpayer name are logged as "****", but the
            // real values are still passed on. Refund, balance due, tax year and software id are
            // logged as plain integers.
            Logger.Log(string.Format("RecoverConfirmationNumber => httpURL: {0}, SoftwareVendorId: {1}, SoftwareVendorPassword: {2}, SoftwareCertificate: {3}, SSN: {4}, TaxPayerName: {5}, taxyear: {6}, Refund: {7}, BalanceTaxDue: {8}, SoftwareId: {9}, formType: {10}", phttpURL, pSoftwareVendorId, "****", "****", "****", "****", taxyear, Refund, BalanceTaxDue, SoftwareId, formType));
            var response = eFilingCore.RecoverConfirmationNumber(phttpURL, pSoftwareVendorId, pSoftwareVendorPassword, pSoftwareCertificate, pSSN, pTaxPayerName, taxyear, Refund, BalanceTaxDue, SoftwareId, formType);
            Logger.Log(string.Format("RecoverConfirmationNumber <= {0}", response));
            return response;
        }

        public static string PRCProcessEFile(string licenseKey, string taxData, string additionalData, string formType, bool queueNeeded, bool printed, string userId, string userPassword, string productCode, string filingPeriod, string additionalSecurity, string userCode)
        {
            // licenseKey, taxData, additionalData, userPassword and additionalSecurity are masked
            // as "****".
            Logger.Log(string.Format("PRCProcessEFile => licenseKey: {0}, taxData: {1}, additionalData: {2}, formType: {3}, queueNeeded: {4}, printed: {5}, userId: {6}, userPassword: {7}, productCode: {8}, filingPeriod: {9}, additionalSecurity: {10}, userCode: {11}",
                "****", "****", "****", formType, queueNeeded, printed, userId, "****", productCode, filingPeriod, "****", userCode));
            var result = eFilingCore.PRCProcessEFile(licenseKey, taxData, additionalData, formType, queueNeeded, printed, userId, userPassword, productCode, filingPeriod, additionalSecurity, userCode);
            Logger.Log(string.Format("PRCProcessEFile <= {0}", result));
            return result;
        }

        /// <summary>
        /// Forwards the filing data; the licence key, tax data, user password and additional
        /// security values are masked in the log.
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
                   "****", "****", "****", formType, queueNeeded, printed, userId, "***", productCode, filingPeriod, "****"));

            string result = eFilingCore.PRCProcessEFile(licenseKey, taxData, additionalData, formType, queueNeeded, printed, userId, userPassword, productCode, filingPeriod, additionalSecurity);

            Logger.Log(string.Format("PRCProcessEFile <= {0}", result));
            return result;
        }

        /// <summary>
        /// Forwarded without logging, as is GetPendingEFileIds below. licenseKey and id reach
        /// eFilingCore.DequeueEFile exactly as given.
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
            Logger.Log(string.Format("GetEFileStatus => licenseKey: {0}, eid: {1}, form: {2}, filingPeriod: {3}", "****", eid, form, filingPeriod));
            var result = eFilingCore.GetEFileStatus(licenseKey, eid, form, filingPeriod);
            Logger.Log(string.Format("GetEFileStatus <= {0}", result));
            return result;
        }

        public static string GetEFileStatuses(string licenseKey, string product, string form, string maxIdString)
        {
            // maxIdString is logged under the label maxId and stays a string. It is not parsed
            // before it reaches eFilingCore.GetEFileStatuses.
            Logger.Log(string.Format("GetEFileStatuses => licenseKey: {0}, product: {1}, form: {2}, maxId: {3}", "****", product, form, maxIdString));
            var result = eFilingCore.GetEFileStatuses(licenseKey, product, form, maxIdString);
            Logger.Log(string.Format("GetEFileStatuses <= {0}", result));
            return result;
        }

        public static string PRCloudGetCredentials(bool isSpecialist, string licenseKey, string formType, string productCode)
        {
            Logger.Log(string.Format("PRCloudGetCredentials => isSpecialist: {0}, licenseKey: {1}, formType: {2}, productCode: {3}", isSpecialist, "****", formType, productCode));
            // The public name PRCloudGetCredentials maps to eFilingCore.GetCertificate, and both
            // log lines use the public name. The credential itself is not logged.
            var result = eFilingCore.GetCertificate(isSpecialist, licenseKey, formType, productCode);
            Logger.Log(string.Format("PRCloudGetCredentials <= {0}", "****"));
            return result;
        }

        public static string My1040PRAccess(string accountNumber, string licenseKey, string ssn, string language, string productCode, string formData)
        {
            // The ssn argument is left out of this log line but is still forwarded, and the licence
            // key and formData are logged as "****".
            Logger.Log(string.Format("My1040PRAccess => accountNumber: {0}, licenseKey: {1}, language: {2}, productCode {3}, formData {4}", accountNumber, "****", language, productCode, "****"));
            var result = eFilingCore.My1040PRAccess(accountNumber, licenseKey, ssn, language, productCode, formData);
            Logger.Log(string.Format("My1040PRAccess <= {0}", result));
            return result;
        }

        public static string My1040PRAccess(string accountNumber, string licenseKey, string ssn, string language)
        {
            // The SSN is passed to the core but left out of the log line, and the licence key is masked.
            Logger.Log(string.Format("My1040PRAccess => accountNumber: {0}, licenseKey: {1}, language: {2}", accountNumber, "****", language));
            var result = eFilingCore.My1040PRAccess(accountNumber, licenseKey, ssn, language);
            Logger.Log(string.Format("My1040PRAccess <= {0}", result));
            return result;
        }
    }
}
