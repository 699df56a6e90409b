using System.IO;

namespace Mellelix.BRGeneral.Helpers
{
    /// <summary>
    /// Reads and writes the resource manager's files. Where a folder is passed, the file name is
    /// taken within it; an empty folder leaves the file name as it is.
    /// </summary>
    public static class ResourceManagementHelper
    {
        /// <summary>
        /// Writes the data to filePath, creating its folder. When the file exists and overwrite is
        /// false, the data goes to a new file "name (n).ext" beside it and filePath is set to that.
        /// </summary>
        public static void SaveBinaryDataToFile(byte[] data, ref string filePath, bool overwrite)
        {
            string folder = Path.GetDirectoryName(filePath);
            Directory.CreateDirectory(folder);
            if (!overwrite)
            {
                string name = Path.GetFileNameWithoutExtension(filePath);
                string extension = Path.GetExtension(filePath);
                for (int n = 1; File.Exists(filePath); n++)
                {
                    filePath = Path.Combine(folder, string.Format("{0} ({1}){2}", name, n, extension));
                }
            }
            File.WriteAllBytes(filePath, data);
        }

        public static byte[] ReadFileToBinaryData(string filePath)
        {
            return File.ReadAllBytes(filePath);
        }

        public static void SaveFileFromStream(Stream stream, string fileName, string folder)
        {
            using (FileStream file = File.Create(Path.Combine(folder, fileName)))
            {
                stream.CopyTo(file);
            }
        }

        /// <summary>
        /// Deletes the file when there is one (signatures and documents have no file).
        /// </summary>
        public static void DeleteFile(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public static long GetFileLength(string fileName, string folder)
        {
            return new FileInfo(Path.Combine(folder, fileName)).Length;
        }

        /// <summary>
        /// Reads at most chunkSize bytes from offset; the stream is positioned at its start.
        /// </summary>
        public static MemoryStream GetStreamChunkFromFile(string fileName, string folder, int chunkSize, long offset)
        {
            using (FileStream file = File.OpenRead(Path.Combine(folder, fileName)))
            {
                file.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[chunkSize];
                int total = 0;
                int read;
                while (total < chunkSize && (read = file.Read(buffer, total, chunkSize - total)) > 0)
                {
                    total += read;
                }
                return new MemoryStream(buffer, 0, total);
            }
        }
    }
}
