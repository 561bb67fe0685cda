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

        public StringWriterWithEncoding(Encoding encoding)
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
