/*
 * Reads the product key file that ships with an installed copy ("CentralServer.key" beside this
 * assembly): AES cipher text (see Crypt) bound to this computer's name, whose plain text is fields
 * separated by '|'. Without that file, or when it does not decrypt here, the key is not valid.
 */
using System;
using System.IO;

namespace CentralServer.Utils.Encryption
{
    public class KeyCrypt
    {
        private readonly string _file = System.IO.Path.Combine(AppContext.BaseDirectory, "CentralServer.key");

        public bool IsValid()
        {
            try
            {
                return Decrypt().Length >= 3;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string[] Decrypt()
        {
            return Crypt.DecryptStringAES(File.ReadAllText(_file).Trim(), Environment.MachineName).Split('|');
        }
    }
}
