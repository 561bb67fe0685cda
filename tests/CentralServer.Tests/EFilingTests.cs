using System;
using System.IO;
using CentralServer.Interop;
using CentralServer.Utils;
using Xunit;

namespace CentralServer.Tests
{
    /// <summary>
    /// Membership in this collection makes xUnit inject the one shared fixture and run these tests
    /// one after another, never in parallel with the collection's other tests.
    /// </summary>
    [Collection("CentralServer")]
    public class EFilingTests
    {
        private readonly CentralServerFixture _server;

        public EFilingTests(CentralServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// The trailing '/' after "efiling" keeps that path segment when the action name is
        /// appended to the host-given URL.
        /// </summary>
        private string Register(string userName)
        {
            return CentralServereFiling.PRCloudCitizenRegistration("Ana", "Ramos", "Ortiz", "123456789", "Calle 1", "", "PR", "San Juan", "00901", "", "Calle 1", "", "San Juan", "PR", "00901", "", "787", "", "ana@example.com",
                userName, "pw", "V1", "vpw", "CERT", "100.00", true, "25.00", "Q", "A", _server.Url + "efiling/", "return.xml");
        }

        private string RegisterWithPin(string userName)
        {
            return CentralServereFiling.PRCloudCitizenPINRegistration("T", "123456789", "", "12345", "Ana", "Ramos", "Ortiz", "123456789", "Calle 1", "", "PR", "San Juan", "00901", "", "Calle 1", "", "San Juan", "PR", "00901", "", "787", "", "ana@example.com",
                userName, "pw", "V1", "vpw", "CERT", "Q", "A", _server.Url + "efiling/", "return.xml");
        }

        [Fact]
        public void RegistrationsAreStoredAndARepeatedUserNameIsRefused()
        {
            // Registrations are keyed by user name across both registration kinds, so the PIN form
            // with "ana" is refused as well; "ana.pin" is new and accepted.
            Assert.Equal("OK", Register("ana"));
            Assert.Equal("ERROR: user name ana is already registered", Register("ana"));
            Assert.Equal("ERROR: user name ana is already registered", RegisterWithPin("ana"));
            Assert.Equal("OK", RegisterWithPin("ana.pin"));
        }

        private static string ReadLog()
        {
            return File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "CentralServer.Interop.log"));
        }

        private static string Process(string licenseKey, string ssn, bool queueNeeded)
        {
            // The SSN inside the tax data is what confirmation-number recovery later matches on;
            // form "482", period "2026" and product "PR1040" are the values the status queries
            // use.
            return CentralServereFiling.PRCProcessEFile(licenseKey, "<Return><SSN>" + ssn + "</SSN></Return>", "", "482", queueNeeded, false, "user", "pw", "PR1040", "2026", "", "U1");
        }

        [Fact]
        public void AProcessedEFileGetsAnIdStatusAndConfirmationAndIsQueued()
        {
            string processed = Process("KEY-Q", "111111111", true);
            // Ids count every e-file the shared stand has processed, so this test reads the id
            // rather than assuming it is 1.
            string id = XmlUtil.GetValue(processed, "/EFile/Id");
            Assert.Equal("Received", XmlUtil.GetValue(processed, "/EFile/Status"));
            // The confirmation number is period, form and the id zero-padded to six digits: an id
            // of "7" gives "2026-482-000007".
            Assert.Equal("2026-482-" + id.PadLeft(6, '0'), XmlUtil.GetValue(processed, "/EFile/ConfirmationNumber"));
            // The overload without userCode, with queueNeeded false, still gets a new id but is
            // not queued, so the pending list for KEY-Q holds only the first id.
            string unqueued = XmlUtil.GetValue(CentralServereFiling.PRCProcessEFile("KEY-Q", "<Return><SSN>2</SSN></Return>", "", "482", false, false, "user", "pw", "PR1040", "2026", ""), "/EFile/Id");
            Assert.NotEqual(id, unqueued);
            Assert.Equal(id, CentralServereFiling.GetPendingEFileIds("KEY-Q"));
            // A key with no pending e-files joins to an empty answer, not NOT_FOUND.
            Assert.Equal("", CentralServereFiling.GetPendingEFileIds("KEY-OTHER"));
            Assert.DoesNotContain("<SSN>", ReadLog());
            Assert.DoesNotContain("KEY-Q", ReadLog());
        }

        [Fact]
        public void DequeueRemovesThePendingEFileAndRefusesAnUnknownId()
        {
            string first = XmlUtil.GetValue(Process("KEY-D", "222222222", true), "/EFile/Id");
            string second = XmlUtil.GetValue(Process("KEY-D", "333333333", true), "/EFile/Id");
            // Pending ids are comma-joined in processing order, first then second.
            Assert.Equal(first + "," + second, CentralServereFiling.GetPendingEFileIds("KEY-D"));
            // Dequeueing answers the stored tax data and removes that entry. A second dequeue of
            // the same id, or a dequeue under another licence key, answers NOT_FOUND.
            Assert.Equal("<Return><SSN>222222222</SSN></Return>", CentralServereFiling.DequeueEFile("KEY-D", first));
            Assert.Equal(second, CentralServereFiling.GetPendingEFileIds("KEY-D"));
            Assert.Equal("NOT_FOUND", CentralServereFiling.DequeueEFile("KEY-D", first));
            Assert.Equal("NOT_FOUND", CentralServereFiling.DequeueEFile("KEY-OTHER", second));
        }

        [Fact]
        public void StatusesAnswerOneIdAndThoseAboveAMaxId()
        {
            string first = XmlUtil.GetValue(Process("KEY-S", "444444444", false), "/EFile/Id");
            string second = XmlUtil.GetValue(Process("KEY-S", "555555555", false), "/EFile/Id");
            Assert.Equal("Received", XmlUtil.GetValue(CentralServereFiling.GetEFileStatus("KEY-S", first, "482", "2026"), "/EFile/Status"));
            // A single status must match the key, id, form and filing period together, so the same
            // id under period 2025 is not found.
            Assert.Equal("NOT_FOUND", CentralServereFiling.GetEFileStatus("KEY-S", first, "482", "2025"));
            // Only e-files with an id strictly above maxId are returned, so passing the first id
            // leaves just the second, while "0" returns both of this key's e-files.
            string statuses = CentralServereFiling.GetEFileStatuses("KEY-S", "PR1040", "482", first);
            Assert.Equal(1, XmlUtil.GetCount(statuses, "//EFile"));
            Assert.Equal(second, XmlUtil.GetValue(statuses, "//EFile/Id"));
            Assert.Equal(2, XmlUtil.GetCount(CentralServereFiling.GetEFileStatuses("KEY-S", "PR1040", "482", "0"), "//EFile"));
        }

        [Fact]
        public void RecoverConfirmationNumberFindsItBySsnAndTaxYear()
        {
            string confirmation = XmlUtil.GetValue(Process("KEY-R", "666666666", false), "/EFile/ConfirmationNumber");
            string url = _server.Url + "efiling/";
            // Recovery matches on SSN and tax year; the int 2026 arrives as "2026" and equals the
            // filing period, so 2025 finds nothing.
            Assert.Equal(confirmation, CentralServereFiling.RecoverConfirmationNumber(url, "V1", "vpw", "CERT", "666666666", "Ana Ramos", 2026, 25, 0, 1, "482"));
            Assert.Equal("NOT_FOUND", CentralServereFiling.RecoverConfirmationNumber(url, "V1", "vpw", "CERT", "666666666", "Ana Ramos", 2025, 25, 0, 1, "482"));
            Assert.DoesNotContain("666666666", ReadLog());
            Assert.DoesNotContain("Ana Ramos", ReadLog());
        }

        [Fact]
        public void CredentialsAndMy1040PRAccessAnswerFromTheServerData()
        {
            // The specialist and preparer flags must yield different credentials, and a form with
            // no entry answers NOT_FOUND.
            Assert.Equal("ERO-SPECIALIST-482", CentralServereFiling.PRCloudGetCredentials(true, "KEY", "482", "PR1040"));
            Assert.Equal("ERO-PREPARER-482", CentralServereFiling.PRCloudGetCredentials(false, "KEY", "482", "PR1040"));
            Assert.Equal("NOT_FOUND", CentralServereFiling.PRCloudGetCredentials(true, "KEY", "480", "PR1040"));
            Assert.Equal("https://my1040pr.example.com/access/000042", CentralServereFiling.My1040PRAccess("000042", "KEY", "123456789", "es"));
            // Adding a product code and form data leaves the answer unchanged; only a different
            // SSN turns it into NOT_FOUND.
            Assert.Equal("https://my1040pr.example.com/access/000042", CentralServereFiling.My1040PRAccess("000042", "KEY", "123456789", "es", "PR1040", "<Form/>"));
            Assert.Equal("NOT_FOUND", CentralServereFiling.My1040PRAccess("000042", "KEY", "987654321", "es"));
            Assert.DoesNotContain("ERO-", ReadLog());
        }
    }
}
