/*
 * The client side of the central server's protocol: each call is an HTTP POST of form fields (the
 * argument names and values) to the server's address followed by the action name, and the answer
 * is the response text. The address is the setting CENTRALSERVER_URL (an environment variable,
 * ending in '/'), else http://localhost:8642/.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;

namespace CentralServer.Interop.Logic
{
    internal static class CentralServerConnection
    {
        internal static readonly HttpClient Client = new HttpClient();

        internal static string Url
        {
            get { return Environment.GetEnvironmentVariable("CENTRALSERVER_URL") ?? "http://localhost:8642/"; }
        }

        internal static string Post(string action, object arguments)
        {
            return Post(Url, action, arguments);
        }

        internal static string Post(string serviceUrl, string action, object arguments)
        {
            var fields = arguments.GetType().GetProperties()
                .ToDictionary(p => p.Name, p => Convert.ToString(p.GetValue(arguments), CultureInfo.InvariantCulture) ?? string.Empty);
            using (var response = Client.PostAsync(new Uri(new Uri(serviceUrl), action), new FormUrlEncodedContent(fields)).GetAwaiter().GetResult())
            {
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }
    }
}
