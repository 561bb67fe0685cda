using System.Net.Mail;

namespace CentralServer.Interop.Logic
{
    public class Validation
    {
        /// <summary>
        /// True when the whole text is one e-mail address.
        /// </summary>
        public bool IsValidEmail(string email)
        {
            MailAddress address;
            return MailAddress.TryCreate(email, out address) && address.Address == email;
        }
    }
}
