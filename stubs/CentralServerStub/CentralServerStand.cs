/*
 * Stand-in for the central server, which can't be had here. It listens on a loopback address and
 * answers the Interop library's calls (form fields POSTed to the address followed by the action
 * name; the answer is the response text) from its data file centralserver.xml:
 * - licensing (install, uninstall, mode, DLL key): like a licence server it always refuses;
 * - account lookups, published versions, e-filing credentials and My1040PR access from the data
 *   file, "NOT_FOUND" for what it does not hold;
 * - e-mail with format: fills the format with the account's data and writes the message to mail/;
 * - invoice upload: writes the invoice data to invoices/;
 * - e-filing: keeps registrations and processed e-files, with their pending queues, in memory;
 * - GET files/NAME serves files/NAME of the data directory, for downloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using System.Xml.Serialization;
using CentralServer.Utils;

namespace CentralServerStub
{
    public class EFile
    {
        public int Id { get; set; }
        public string Status { get; set; }
        public string ConfirmationNumber { get; set; }
        [XmlIgnore] public string LicenseKey { get; set; }
        [XmlIgnore] public string ProductCode { get; set; }
        [XmlIgnore] public string FormType { get; set; }
        [XmlIgnore] public string FilingPeriod { get; set; }
        [XmlIgnore] public string Ssn { get; set; }
        [XmlIgnore] public string TaxData { get; set; }
    }

    public sealed class CentralServerStand : IDisposable
    {
        public const string NotFound = "NOT_FOUND";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataDirectory;
        private readonly XElement _data;
        private readonly Dictionary<string, NameValueCollection> _registrations = new Dictionary<string, NameValueCollection>();
        private readonly List<EFile> _eFiles = new List<EFile>();
        private readonly List<EFile> _pending = new List<EFile>();

        public CentralServerStand(string url, string dataDirectory)
        {
            _dataDirectory = dataDirectory;
            _data = XElement.Load(System.IO.Path.Combine(dataDirectory, "centralserver.xml"));
            _listener.Prefixes.Add(url);
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            byte[] answer;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (context.Request.HttpMethod == "GET" && path.StartsWith("/files/"))
                {
                    answer = File.ReadAllBytes(System.IO.Path.Combine(_dataDirectory, "files", System.IO.Path.GetFileName(path)));
                }
                else
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    string text = Answer(path.Substring(path.LastIndexOf('/') + 1), HttpUtility.ParseQueryString(body));
                    context.Response.StatusCode = text == null ? 404 : 200;
                    answer = Encoding.UTF8.GetBytes(text ?? "unknown action");
                }
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = exception is FileNotFoundException ? 404 : 500;
                answer = Encoding.UTF8.GetBytes(exception.Message);
            }
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        private string Answer(string action, NameValueCollection f)
        {
            XElement account = _data.Elements("account").FirstOrDefault(a => (string)a.Attribute("number") == f["accountNumber"]);
            switch (action)
            {
                case "ping":
                    return "OK";
                case "install":
                case "uninstall":
                case "mode":
                    return string.Format("REFUSED: no licence for account {0}, product {1}", f["accountNumber"], f["productCode"]);
                case "dllkey":
                    return "0";
                case "parentaccount":
                    return (string)account?.Attribute("parent") ?? NotFound;
                case "internalreference":
                    return (string)account?.Attribute("internalReference") ?? NotFound;
                case "thirdpartyaccount":
                    return (string)account?.Elements("thirdParty").FirstOrDefault(t => (string)t.Attribute("name") == f["thirdPartyName"]
                        && (string)t.Attribute("year") == f["year"] && (string)t.Attribute("product") == f["productCode"])?.Attribute("number") ?? NotFound;
                case "version":
                    return _data.Elements("version").FirstOrDefault(v => (string)v.Attribute("application") == f["applicationName"])?.Value ?? NotFound;
                case "sendemail":
                    return SendEmail(account, f["emailFormat"]).ToString();
                case "uploadinvoice":
                    Directory.CreateDirectory(System.IO.Path.Combine(_dataDirectory, "invoices"));
                    File.WriteAllText(System.IO.Path.Combine(_dataDirectory, "invoices", string.Format("{0}-{1}-{2:N}.xml", f["productCode"], f["accountNumber"], Guid.NewGuid())), f["invoiceData"]);
                    return "OK";
                case "citizenregistration":
                case "citizenpinregistration":
                    if (_registrations.ContainsKey(f["pUserName"]))
                        return string.Format("ERROR: user name {0} is already registered", f["pUserName"]);
                    _registrations.Add(f["pUserName"], f);
                    return "OK";
                case "processefile":
                    return ProcessEFile(f);
                case "pendingefileids":
                    return string.Join(",", _pending.Where(e => e.LicenseKey == f["licenseKey"]).Select(e => e.Id));
                case "dequeueefile":
                    EFile queued = _pending.FirstOrDefault(e => e.LicenseKey == f["licenseKey"] && e.Id.ToString() == f["id"]);
                    if (queued == null)
                        return NotFound;
                    _pending.Remove(queued);
                    return queued.TaxData;
                case "efilestatus":
                    EFile eFile = _eFiles.FirstOrDefault(e => e.LicenseKey == f["licenseKey"] && e.Id.ToString() == f["eid"] && e.FormType == f["form"] && e.FilingPeriod == f["filingPeriod"]);
                    return eFile == null ? NotFound : eFile.Serialize(true);
                case "efilestatuses":
                    int maxId = int.Parse(f["maxIdString"]);
                    return _eFiles.Where(e => e.LicenseKey == f["licenseKey"] && e.ProductCode == f["product"] && e.FormType == f["form"] && e.Id > maxId).ToArray().Serialize(true);
                case "recoverconfirmationnumber":
                    return _eFiles.FirstOrDefault(e => e.Ssn == f["pSSN"] && e.FilingPeriod == f["taxyear"])?.ConfirmationNumber ?? NotFound;
                case "certificate":
                    return _data.Elements("credential").FirstOrDefault(c => (string)c.Attribute("product") == f["productCode"] && (string)c.Attribute("form") == f["formType"]
                        && string.Equals((string)c.Attribute("specialist"), f["isSpecialist"], StringComparison.OrdinalIgnoreCase))?.Value ?? NotFound;
                case "my1040praccess":
                    return account?.Elements("my1040pr").FirstOrDefault(m => (string)m.Attribute("ssn") == f["ssn"])?.Value ?? NotFound;
                default:
                    return null;
            }
        }

        private bool SendEmail(XElement account, string emailFormat)
        {
            if (account == null)
                return false;
            var accountData = new { Number = (string)account.Attribute("number"), Name = (string)account.Attribute("name"), Email = (string)account.Attribute("email") };
            TemplateData message = TemplateData.Process(emailFormat.Replace("\r\n", "\n").Split('\n'), accountData);
            string mailDirectory = System.IO.Path.Combine(_dataDirectory, "mail");
            Directory.CreateDirectory(mailDirectory);
            File.WriteAllText(System.IO.Path.Combine(mailDirectory, string.Format("{0}-{1:N}.txt", accountData.Number, Guid.NewGuid())),
                string.Format("To: {0}\nSubject: {1}\n\n{2}", string.Join(", ", message.To), message.Subject, string.Join("\n", message.Body)));
            return true;
        }

        private string ProcessEFile(NameValueCollection f)
        {
            var eFile = new EFile
            {
                Id = _eFiles.Count + 1,
                Status = "Received",
                LicenseKey = f["licenseKey"],
                ProductCode = f["productCode"],
                FormType = f["formType"],
                FilingPeriod = f["filingPeriod"],
                Ssn = XmlUtil.GetValue(f["taxData"], "//SSN"),
                TaxData = f["taxData"]
            };
            eFile.ConfirmationNumber = string.Format("{0}-{1}-{2:D6}", eFile.FilingPeriod, eFile.FormType, eFile.Id);
            _eFiles.Add(eFile);
            if (bool.Parse(f["queueNeeded"]))
                _pending.Add(eFile);
            return eFile.Serialize(true);
        }
    }
}
