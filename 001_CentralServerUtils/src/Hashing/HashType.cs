/*
 * Lists the hash algorithm names callers can choose from; the enum itself computes nothing.
 */
using System.Security.Cryptography;
using System.Xml.XPath;
using Microsoft.Win32.SafeHandles;


namespace CentralServer.Utils.Hashing
{
    public enum HashType
    {
        MD5,
        SHA1,
        SHA256,
        SHA384,
        SHA512
    }
}
