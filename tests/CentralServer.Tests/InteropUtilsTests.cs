/*
 * Checks the CentralServerUtils and CentralServerValidation calls against the server run by the
 * shared CentralServerFixture. Tests write files under the fixture's DataDirectory for the server
 * to serve, or read the files it stored there. The reachability test changes CENTRALSERVER_URL and
 * restores it in a finally block, so the other tests still reach the fixture.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using CentralServer.Interop;
using Xunit;

namespace CentralServer.Tests
{
    [Collection("CentralServer")]
    public class InteropUtilsTests
    {
        private readonly CentralServerFixture _server;

        public InteropUtilsTests(CentralServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Builds text in the format DecryptString reads. The key is AES-256, derived with
        /// PBKDF2-SHA256 over the secret using 1000 iterations and a fixed ASCII salt. Encryption
        /// uses CBC with the random IV from Aes.Create, and that IV is put in front of the cipher
        /// text before Base64 encoding.
        /// </summary>
        private static string EncryptLikeTheServer(string plainText, string secret)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Rfc2898DeriveBytes.Pbkdf2(secret, Encoding.ASCII.GetBytes("CentralServer.Utils.Crypt"), 1000, HashAlgorithmName.SHA256, 32);
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                return Convert.ToBase64String([.. aes.IV, .. cipher]);
            }
        }

        [Fact]
        public void DecryptStringReadsTextEncryptedWithTheSecret()
        {
            // The "ñ" checks that UTF-8 text survives the round trip. A wrong secret must surface
            // as a CryptographicException or one of its subclasses.
            Assert.Equal("Contraseña 2026", CentralServerUtils.DecryptString(EncryptLikeTheServer("Contraseña 2026", "REPLACE_WITH_DECRYPTION_SECRET")));
            Assert.ThrowsAny<CryptographicException>(() => CentralServerUtils.DecryptString(EncryptLikeTheServer("x", "another secret")));
            Assert.Null(CentralServerUtils.EncryptString("x"));
        }

        [Fact]
        public void DownloadFileSavesTheServedFileAndFailsOnAMissingOne()
        {
            // The server is expected to serve the files folder under DataDirectory at Url +
            // "files/".
            Directory.CreateDirectory(System.IO.Path.Combine(_server.DataDirectory, "files"));
            File.WriteAllText(System.IO.Path.Combine(_server.DataDirectory, "files", "update.txt"), "version 26.1.4");
            string target = System.IO.Path.Combine(_server.DataDirectory, "downloaded.txt");
            Assert.True(CentralServerUtils.DownloadFile(0, _server.Url + "files/update.txt", target, false, "es"));
            Assert.Equal("version 26.1.4", File.ReadAllText(target));
            Assert.False(CentralServerUtils.DownloadFile(0, _server.Url + "files/none.txt", System.IO.Path.Combine(_server.DataDirectory, "none.txt"), false, "es"));
        }

        [Fact]
        public void GetVersionAnswersThePublishedVersionAndLogsTheCall()
        {
            // Only TaxHost has a published version. The log is read next to the test binaries, so
            // the call must write CentralServer.Interop.log there.
            Assert.Equal("26.1.4", CentralServerUtils.GetVersion("TaxHost"));
            Assert.Equal("NOT_FOUND", CentralServerUtils.GetVersion("Other"));
            Assert.Contains("GetVersion <= 26.1.4", File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "CentralServer.Interop.log")));
        }

        [Fact]
        public void ValidateRegexMatchesTheWholeValueOnly()
        {
            // "123456" fails even though its first five digits match \d{5}, so the whole-value
            // matching must cover every alternative, not just the first.
            Assert.True(CentralServerUtils.ValidateRegex(@"\d+", "12"));
            Assert.False(CentralServerUtils.ValidateRegex(@"\d+", "12a"));
            Assert.False(CentralServerUtils.ValidateRegex(@"\d+", "a12"));
            Assert.True(CentralServerUtils.ValidateRegex(@"\d{5}|\d{9}", "123456789"));
            Assert.False(CentralServerUtils.ValidateRegex(@"\d{5}|\d{9}", "123456"));
        }

        [Fact]
        public void IsPRCloudOnlineTellsWhetherTheServerAnswers()
        {
            Assert.True(CentralServerUtils.IsPRCloudOnline());
            try
            {
                // Port 9 on loopback should refuse the connection, and the check must answer false
                // rather than throw.
                Environment.SetEnvironmentVariable("CENTRALSERVER_URL", "http://127.0.0.1:9/");
                Assert.False(CentralServerUtils.IsPRCloudOnline());
            }
            finally
            {
                Environment.SetEnvironmentVariable("CENTRALSERVER_URL", _server.Url);
            }
        }

        [Fact]
        public void SendEmailWithFormatFillsTheAccountDataAndKeepsTheMessage()
        {
            // The expected text shows several rules. Only Body placeholders are filled from
            // account 000042's data, and the To line keeps {{Email}} as written. Unknown
            // placeholders stay as they are, and CRLF line breaks become LF.
            string format = "To\r\n{{Email}}\r\n\r\nSubject\r\nYour account\r\n\r\nBody\r\nDear {{Name}},\r\naccount {{Number}} {{Unknown}}";
            Assert.True(CentralServerUtils.PRCloudSendEmailWithFormat("000042", "KEY-1", format));
            string message = File.ReadAllText(Directory.GetFiles(System.IO.Path.Combine(_server.DataDirectory, "mail"), "000042-*")[0]);
            Assert.Equal("To: {{Email}}\nSubject: Your account\n\nDear Contributivo Ramos,\naccount 000042 {{Unknown}}", message);
            Assert.False(CentralServerUtils.PRCloudSendEmailWithFormat("999999", "KEY-1", format));
        }

        [Fact]
        public void IsValidEmailAcceptsOnlyAPlainAddress()
        {
            Assert.True(CentralServerValidation.IsValidEmail("ramos@example.com"));
            Assert.False(CentralServerValidation.IsValidEmail("ramos.example.com"));
            Assert.False(CentralServerValidation.IsValidEmail("Ramos <ramos@example.com>"));
            Assert.False(CentralServerValidation.IsValidEmail(null));
        }
    }
}
