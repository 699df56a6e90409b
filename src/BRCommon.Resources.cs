using System.IO;

namespace Mellelix.BRGeneral
{
    public partial class BRCommon
    {
        /// <summary>
        /// Creates an empty, uniquely named file in the temporary folder and returns its path.
        /// </summary>
        public string CreateTemporaryFile()
        {
            return Path.GetTempFileName();
        }
    }
}
