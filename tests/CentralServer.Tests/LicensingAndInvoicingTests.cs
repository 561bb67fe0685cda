/*
 * Checks the CentralServerLicensing and CentralServerInvoicing calls against the shared fixture
 * server. Install, uninstall and mode calls pad the account to six digits, so "42" and "000042"
 * get the same answer. A value that is not a number throws instead of producing a refusal. Invoice
 * upload is checked through the file the server writes under DataDirectory.
 */
using System;
using System.IO;
using CentralServer.Interop;
using Xunit;

namespace CentralServer.Tests
{
    [Collection("CentralServer")]
    public class LicensingAndInvoicingTests
    {
        private readonly CentralServerFixture _server;

        public LicensingAndInvoicingTests(CentralServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void InstallAndUninstallAreRefusedForTheNormalisedAccount()
        {
            // The refusal names the account as 000042, so "42" was padded. The same text comes
            // back for "000042" and from PRCUninstall, so both paths normalise alike.
            string refusal = CentralServerLicensing.PRCInstall("42", "PR1040", "ramos@example.com", "CERT", "es");
            Assert.Equal("REFUSED: no licence for account 000042, product PR1040", refusal);
            Assert.Equal(refusal, CentralServerLicensing.PRCInstall("000042", "PR1040", "ramos@example.com", "CERT", "es"));
            Assert.Equal(refusal, CentralServerLicensing.PRCUninstall("42", "PR1040", "ramos@example.com", "CERT", "es"));
        }

        [Fact]
        public void ANonNumericAccountThrowsBeforeTheServerIsReached()
        {
            // The failure reaches the caller as an exception, before any request. "4x" and "" give
            // FormatException, and eleven digits give OverflowException.
            Assert.Throws<FormatException>(() => CentralServerLicensing.PRCInstall("4x", "PR1040", "", "", "es"));
            Assert.Throws<FormatException>(() => CentralServerLicensing.PRCUninstall("", "PR1040", "", "", "es"));
            Assert.Throws<OverflowException>(() => CentralServerLicensing.GetMode("PR1040", "KEY", "U", "", "", "99999999999", "", "es", ""));
        }

        [Fact]
        public void DllKeyAndModeAreRefused()
        {
            Assert.Equal(0u, CentralServerLicensing.PRCDllKey());
            Assert.Equal("REFUSED: no licence for account 000042, product PR1040", CentralServerLicensing.GetMode("PR1040", "KEY", "U", "", "", "42", "CERT", "es", ""));
            // Unlike PRCUninstall, GetMode accepts an empty account and shows it empty in the
            // refusal.
            Assert.Equal("REFUSED: no licence for account , product PR1040", CentralServerLicensing.GetMode("PR1040", "KEY", "U", "", "", "", "CERT", "es", ""));
        }

        [Fact]
        public void AccountLookupsAnswerFromTheServerData()
        {
            Assert.Equal("000007", CentralServerLicensing.PRCloudGetParentAccount("000042"));
            Assert.Equal("IR-0042", CentralServerLicensing.PRCloudGetInternalReferenceNumber("000042"));
            // The third-party number depends on the year as well as the account and bank, so 2025
            // finds nothing.
            Assert.Equal("BU-77831", CentralServerLicensing.PRCloudGetThirdPartyAccountNo("000042", "BancoUno", 2026, "PR1040"));
            Assert.Equal("NOT_FOUND", CentralServerLicensing.PRCloudGetThirdPartyAccountNo("000042", "BancoUno", 2025, "PR1040"));
            // Lookups do not pad the account: "42" is not found even though 000042 is.
            Assert.Equal("NOT_FOUND", CentralServerLicensing.PRCloudGetParentAccount("42"));
            Assert.Equal("NOT_FOUND", CentralServerLicensing.PRCloudGetInternalReferenceNumber("999999"));
        }

        [Fact]
        public void UploadInvoiceDataStoresTheInvoice()
        {
            CentralServerInvoicing.PRCUploadInvoiceData("PR1040", "KEY-1", "U1", "000042", "<Invoice><Total>125.50</Total></Invoice>");
            // The * matches whatever the server adds after product and account. Assert.Single then
            // requires exactly one stored invoice for this pair in the data folder.
            string[] invoices = Directory.GetFiles(System.IO.Path.Combine(_server.DataDirectory, "invoices"), "PR1040-000042-*");
            Assert.Single(invoices);
            Assert.Equal("<Invoice><Total>125.50</Total></Invoice>", File.ReadAllText(invoices[0]));
        }
    }
}
