/*
 * Runs plain SQL on the session's database and backs up its SQL Server database with SMO.
 * DatabaseBackup gathers the settings into a BackupParams and hands them to RunBackup. The backup
 * folder is read from the local machine's registry through the advapi32 calls: the instance name
 * maps to an instance ID, and that ID's key holds BackupDirectory. RunBackup writes the .bak file
 * and, when asked, replaces it with a zip holding it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.ConfigSections;
using Mellelix.CommonUtilities.Exceptions;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using NHibernate;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// BR Admin: the backup of the session's SQL Server database, and plain SQL on the session's
    /// database.
    /// </summary>
    public partial class BRAdmin
    {
        /// <summary>
        /// Access mask for RegOpenKeyEx, combined with KEY_WOW64_64KEY in TryOpenKey.
        /// </summary>
        private const int KEY_READ = 0x20019;

        /// <summary>
        /// Returns 0 on success and a Win32 error code otherwise; the callers treat any nonzero
        /// result as "not found".
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegOpenKeyExW")]
        private static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int options, int samDesired, out UIntPtr result);

        /// <summary>
        /// Called twice by ReadRegistryString: once with a null buffer to learn the size in bytes,
        /// then with a buffer of that size.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegQueryValueExW")]
        private static extern int RegQueryValueEx(UIntPtr hKey, string valueName, IntPtr reserved, out int type, StringBuilder data, ref int dataSize);

        /// <summary>
        /// Releases a key handle opened by RegOpenKeyEx.
        /// </summary>
        [DllImport("advapi32.dll")]
        private static extern int RegCloseKey(UIntPtr hKey);

        /// <summary>
        /// Runs the SQL on the session's database and returns its rows.
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            DataTable table = new DataTable();
            using (ISession session = CurrentDAAdmin.OpenSession())
            using (DbCommand command = session.Connection.CreateCommand())
            {
                command.CommandText = sql;
                using (DbDataReader reader = command.ExecuteReader())
                {
                    // Load reads every row before the reader and the NHibernate session are
                    // disposed, so the returned table no longer needs the connection.
                    table.Load(reader);
                }
            }
            return table;
        }

        /// <summary>
        /// Backs up the session's SQL Server database with SMO into the server's backup folder
        /// (from the registry), zipped when the service setting "ZipBackupFile" is "true".
        /// Progress goes to the trace, the server's completion message to the event log.
        /// </summary>
        private void DatabaseBackup()
        {
            string databaseName = GetCurrentDatabaseName();
            ConfigSetting zipSetting = ServerConfigSection.Settings["ZipBackupFile"];
            BackupParams backupParams = new BackupParams
            {
                ConnectionString = SessionConnectionString,
                FolderPath = GetSqlServerBackupFolder(ExtractSQLInstanceNameFromConnectionString(SessionConnectionString)),
                FileName = string.Format("{0}_{1:yyyyMMdd_HHmmss}.bak", databaseName, DateTime.Now),
                PercentCompleteEventHandler = (sender, e) => Trace.TraceInformation("Backup of {0}: {1}%", databaseName, e.Percent),
                BackupCompleteEventHandler = (sender, e) => CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Informational, EventCategory.Admin, "Database Backup", e.Error.Message),
                ZipBackupFile = zipSetting != null && string.Equals(zipSetting.Value, "true", StringComparison.OrdinalIgnoreCase)
            };
            RunBackup(backupParams);
        }

        private void RunBackup(BackupParams backupParams)
        {
            string backupFile = Path.Combine(backupParams.FolderPath, backupParams.FileName);
            ServerConnection connection = new ServerConnection { ConnectionString = backupParams.ConnectionString };
            // The finally disconnects even when SqlBackup throws; in that case the zip step below
            // is never reached.
            try
            {
                Backup backup = new Backup
                {
                    Action = BackupActionType.Database,
                    Database = ExtractDatabaseNameFromConnectionString(backupParams.ConnectionString),
                    Initialize = true,
                    PercentCompleteNotification = 10
                };
                backup.Devices.AddDevice(backupFile, DeviceType.File);
                backup.PercentComplete += backupParams.PercentCompleteEventHandler;
                backup.Complete += backupParams.BackupCompleteEventHandler;
                // SqlBackup runs synchronously, so the file is complete when it returns.
                backup.SqlBackup(new Server(connection));
            }
            finally
            {
                connection.Disconnect();
            }

            if (backupParams.ZipBackupFile)
            {
                // The zip takes the .bak path with its extension changed, and its single entry
                // keeps the .bak file name.
                using (ZipArchive zip = ZipFile.Open(Path.ChangeExtension(backupFile, ".zip"), ZipArchiveMode.Create))
                {
                    zip.CreateEntryFromFile(backupFile, backupParams.FileName);
                }
                // Deleted only after the zip is disposed, which writes the archive out first.
                File.Delete(backupFile);
            }
        }

        /// <summary>
        /// The BackupDirectory of the SQL Server instance ("server\instance", or the default
        /// instance), read from the 64-bit view of the local machine's registry.
        /// </summary>
        private string GetSqlServerBackupFolder(string dataSource)
        {
            // "HOST\INST1" gives instance INST1; a plain "HOST" has no second part and falls back
            // to the default instance name MSSQLSERVER.
            string[] parts = dataSource.Split('\\');
            string instanceName = parts.Length > 1 ? parts[1] : "MSSQLSERVER";
            const string sqlServerKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\";
            string instanceID = ReadRegistryString(HKEY_LOCAL_MACHINE, sqlServerKey + @"Instance Names\SQL", instanceName);
            string folder = instanceID == null ? null : ReadRegistryString(HKEY_LOCAL_MACHINE, sqlServerKey + instanceID + @"\MSSQLServer", "BackupDirectory");
            // Null from either registry lookup, or an empty value, ends here with an error naming
            // the instance.
            if (string.IsNullOrEmpty(folder))
            {
                throw new MellelixException(string.Format("The backup folder of SQL Server instance '{0}' is not in the registry.", instanceName));
            }
            return folder;
        }

        /// <summary>
        /// Returns null when the key cannot be opened or the value cannot be queried.
        /// </summary>
        private static string ReadRegistryString(UIntPtr rootKey, string subKey, string valueName)
        {
            UIntPtr key;
            if (!TryOpenKey(rootKey, subKey, out key))
            {
                return null;
            }
            try
            {
                int type;
                int size = 0;
                if (RegQueryValueEx(key, valueName, IntPtr.Zero, out type, null, ref size) != 0)
                {
                    return null;
                }
                // The size is in bytes and the wide-character call stores two bytes per character:
                // a size of 40 gives a capacity of 21 characters, including room for the
                // terminator.
                StringBuilder data = new StringBuilder(size / 2 + 1);
                return RegQueryValueEx(key, valueName, IntPtr.Zero, out type, data, ref size) == 0 ? data.ToString() : null;
            }
            finally
            {
                // Only reached after a successful open, so the handle is always valid here and is
                // closed on every path.
                RegCloseKey(key);
            }
        }

        private static bool TryOpenKey(UIntPtr rootKey, string subKey, out UIntPtr key)
        {
            // The 64-bit registry view lets a 32-bit process still read the 64-bit SQL Server
            // keys.
            return RegOpenKeyEx(rootKey, subKey, 0, KEY_READ | KEY_WOW64_64KEY, out key) == 0;
        }
    }
}
