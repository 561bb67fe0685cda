/*
 * Downloads a file for the host. The window handle, showWindow and language are for the host's
 * progress window, which this library does not draw.
 */
using System;
using System.IO;

namespace CentralServer.Interop.Logic
{
    public static class DownloadFile
    {
        public static bool Do(int hwnd, string url, string filepath, bool showWindow, string lang)
        {
            try
            {
                File.WriteAllBytes(filepath, CentralServerConnection.Client.GetByteArrayAsync(url).GetAwaiter().GetResult());
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(string.Format("DownloadFile failed: {0}", exception.Message));
                return false;
            }
        }
    }
}
