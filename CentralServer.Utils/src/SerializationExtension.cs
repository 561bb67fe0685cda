/*
 * Serializes any object to an indented XML string with XmlSerializer and can omit the XML
 * declaration. The object's runtime type drives the serializer, so a null object throws before
 * anything is written.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CentralServer.Utils
{
    public static class SerializationExtension
    {
        public static string Serialize(this Object obj, bool omitXmlDeclaration)
        {
            var xmlWriterSettings = new XmlWriterSettings { OmitXmlDeclaration = omitXmlDeclaration, Indent = true };
            var writer = new StringWriter();
            var serializer = new XmlSerializer(obj.GetType());
            using (var writerxml = XmlWriter.Create(writer, xmlWriterSettings))
            {
                var ns = new XmlSerializerNamespaces();
                // Registering an empty prefix with an empty namespace stops the serializer from
                // adding the default xsi and xsd namespace declarations to the root element.
                ns.Add("", "");
                serializer.Serialize(writerxml, obj, ns);
            }
            
            return writer.ToString();

        }

        public static string Serialize(this Object obj)
        {
            return Serialize(obj, false);
        }

    }
}
