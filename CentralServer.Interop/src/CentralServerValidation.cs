/*
 * Email address check for the host, handled by a new Validation instance each call.
 */
using System;

namespace CentralServer.Interop
{
    using CentralServer.Interop.Logic;

    public static class CentralServerValidation
    {
        public static bool IsValidEmail(String email)
        {
            return new Validation().IsValidEmail(email);
        }
    }
}
