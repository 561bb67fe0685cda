// The README's example: a few entry points, called as the host program calls them.
using System;
using CentralServer.Interop;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine("Online: {0}", CentralServerUtils.IsPRCloudOnline());
        Console.WriteLine("Version of TaxHost: {0}", CentralServerUtils.GetVersion("TaxHost"));
        Console.WriteLine("Valid e-mail: {0}", CentralServerValidation.IsValidEmail("ramos@example.com"));
        Console.WriteLine("Install: {0}", CentralServerLicensing.PRCInstall("42", "PR1040", "ramos@example.com", "CERT", "es"));
        Console.WriteLine("Parent account: {0}", CentralServerLicensing.PRCloudGetParentAccount("000042"));
    }
}
