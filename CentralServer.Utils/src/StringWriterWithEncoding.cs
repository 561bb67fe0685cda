/*
 * A StringWriter whose Encoding property reports the encoding given at construction instead of
 * UTF-16, so an XmlWriter writing into it names that encoding in the XML declaration.
 */
using System.IO;
using System.Text;

namespace CentralServer.Utils
{
    public class StringWriterWithEncoding : StringWriter
    {
        private Encoding _encoding;

        public StringWriterWithEncoding(StringBuilder builder, Encoding encoding)
            : base(builder)
        {
            _encoding = encoding;
        }

        public StringWriterWithEncoding(Encoding encoding) : base()
        {
            _encoding = encoding;
        }

        public override Encoding Encoding
        {
            get
            {
                return _encoding;
            }
        }
    }
}
