/*
 * Lists the hash algorithm names callers can choose from; the enum itself computes nothing.
 */

namespace CentralServer.Utils.Hashing
{
    public enum HashType : int
    {
        MD5 = 0,
        SHA1 = 1,
        SHA256 = 2,
        SHA384 = 3,
        SHA512 = 4
    }
}
