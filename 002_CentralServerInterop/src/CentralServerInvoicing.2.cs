using CentralServer.Interop.Logic;

namespace CentralServer.Interop
{
    /// <summary>
    /// Static entry points for invoicing; each call is handed straight to InvoicingCore with no
    /// logging or checks here.
    /// </summary>
    public class CentralServerInvoicing
    {
        public static void PRCUploadInvoiceData(string productCode, string licenseKey, string userCode, string accountNumber, string invoiceData)
        {
            InvoicingCore.PRCUploadInvoiceData(productCode, licenseKey, userCode, accountNumber, invoiceData);
        }
    }
}
