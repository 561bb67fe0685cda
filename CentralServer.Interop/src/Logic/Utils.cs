using System.Net.Http;
using System.Text.RegularExpressions;

namespace CentralServer.Interop.Logic
{
    public static class Utils
    {
        public static bool ValidateRegex(string pattern, string value)
        {
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// Whether the central server answers at its address.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            try
            {
                return CentralServerConnection.Post("ping", new { }) == "OK";
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// The version that the central server publishes for the application.
        /// </summary>
        public static string GetVersion(string applicationName)
        {
            return CentralServerConnection.Post("version", new { applicationName });
        }
    }
}
