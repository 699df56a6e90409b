// Stand-in for the maker's licence web service (LicenceServiceSoap), which cannot be had.
// It refuses every request. Run: mono LicenceServer.exe ; the address comes from App.config
// appSettings "LicenceServiceAddress". Stops on Enter or when stdin closes.
using System;
using System.Configuration;

namespace Mellelix.Stubs.LicenceServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string setting = ConfigurationManager.AppSettings[LicenceServerStandIn.AddressSettingKey];
            var host = LicenceServerStandIn.Start(new Uri(setting));
            try
            {
                Console.WriteLine("Licence service stand-in listening on " + setting + " (refuses every request); Enter or end of input stops it");
                Console.ReadLine();
            }
            finally
            {
                host.Close();
            }
            return 0;
        }
    }
}
