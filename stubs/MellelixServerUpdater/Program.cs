// Plain stand-in for the updater program MellelixServerUpdater (the real one cannot be had here).
// An update is "waiting" while the marker file update.waiting lies beside this program.
//   /justcheck            exit 0: no update waiting; exit 2: an update is waiting
//   /silentall [...]      applies the waiting update (deletes the marker); exit 0
//   anything else         exit 1
using System;
using System.IO;
using System.Linq;

namespace Mellelix.Stubs.MellelixServerUpdater
{
    /// <summary>
    /// The stand-in updater: answers /justcheck and /silentall through its exit code.
    /// </summary>
    internal static class Program
    {
        public static int Main(string[] args)
        {
            string marker = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.waiting");
            if (args.Contains("/justcheck"))
            {
                return File.Exists(marker) ? 2 : 0;
            }
            if (args.Contains("/silentall"))
            {
                File.Delete(marker);
                return 0;
            }
            return 1;
        }
    }
}
