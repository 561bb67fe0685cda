using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CentralServer.Utils
{
    public static class SerializationExtension
    {
        public static string Serialize(this object obj, bool omitXmlDeclaration)
        {
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = omitXmlDeclaration,
                Indent = true
            };
            StringWriter sw = new StringWriter();
            XmlSerializer xs = new XmlSerializer(obj.GetType());

            using (XmlWriter xw = XmlWriter.Create(sw, xmlWriterSettings))
            {
                XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
                xsn.Add("", "");
                xs.Serialize(xw, obj, xsn);

            }
            return sw.ToString();
        }

        public static string Serialize(this object obj)
        {
            return obj.Serialize(false);
        }
    }
}
