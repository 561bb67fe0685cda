/*
 * Stand-in for the outside NorraRa.Library, which no package registry serves: only the member that
 * the Interop code calls, written from its callers.
 */
using System.Globalization;

namespace NorraRa.Library
{
    public static class IntExtensions
    {
        /// <summary>
        /// The number as text padded with zeros on the left to the given count of digits: 42 with 6 gives "000042".
        /// </summary>
        public static string LeadingZeros(this int value, int digits)
        {
            return value.ToString("D" + digits, CultureInfo.InvariantCulture);
        }
    }
}
