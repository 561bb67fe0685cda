/*
 * Sends the host's invoice data to the central server's uploadinvoice action and discards the
 * response text; a non-success HTTP status throws instead.
 */
namespace CentralServer.Interop.Logic
{
    public static class InvoicingCore
    {
        public static void PRCUploadInvoiceData(string productCode, string licenseKey, string userCode, string accountNumber, string invoiceData)
        {
            CentralServerConnection.Post("uploadinvoice", new { productCode, licenseKey, userCode, accountNumber, invoiceData });
        }
    }
}
