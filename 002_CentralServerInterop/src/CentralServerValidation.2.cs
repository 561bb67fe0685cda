using CentralServer.Interop.Logic;

namespace CentralServer.Interop
{
    /// <summary>
    /// Email validation is delegated to the Validation class; nothing is logged.
    /// </summary>
    public static class CentralServerValidation
    {
        public static bool IsValidEmail(string email)
        {
            
            var logic = new Validation();
            var valid = logic.IsValidEmail(email);

            return valid;

        }
    }
}
