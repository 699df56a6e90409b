using System;
using System.Configuration;
using System.IO;

namespace Mellelix.CommonUtilities
{
    /// <summary>
    /// Helper functions shared by every layer: where the updater programs are.
    /// </summary>
    public static partial class GlobalFunctions
    {
        /// <summary>
        /// The path of the named updater program (name.exe): in the folder of the app setting
        /// "UpdaterFolder" when it is set, otherwise beside the application.
        /// </summary>
        public static string GetUpdaterPath(string updaterName)
        {
            string folder = ConfigurationManager.AppSettings["UpdaterFolder"];
            if (string.IsNullOrEmpty(folder))
            {
                folder = AppDomain.CurrentDomain.BaseDirectory;
            }
            return Path.Combine(folder, updaterName + ".exe");
        }
    }
}
