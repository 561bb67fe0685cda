/*
 * Forwards invoice uploads unchanged to InvoicingCore, with no logging and no result returned to
 * the caller.
 */
using CentralServer.Interop.Logic;

namespace CentralServer.Interop
{
    public class CentralServerInvoicing
    {
        public static void PRCUploadInvoiceData(string productCode, string licenseKey, string userCode, string accountNumber, string invoiceData)
        {
            InvoicingCore.PRCUploadInvoiceData(productCode, licenseKey, userCode, accountNumber, invoiceData);
        }
    }
}
