using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.ConfigSections;
using Mellelix.CommonUtilities.Helpers;
using Mellelix.DataAccess;
using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// BR Admin: the session's database, its audit numbers and its factory defaults.
    /// </summary>
    public partial class BRAdmin
    {
        public BRAdmin()
        {
        }

        public BRAdmin(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }

        private DAAdmin _currentDAAdmin;

        private DAAdmin CurrentDAAdmin
        {
            get
            {
                if (_currentDAAdmin == null)
                {
                    _currentDAAdmin = new DAAdmin(SessionConnectionString);
                }
                return _currentDAAdmin;
            }
        }

        public string GetCurrentDatabaseName()
        {
            return ExtractDatabaseNameFromConnectionString(SessionConnectionString);
        }

        public int GetNextAuditNumAndUpdate(AuditNumType type)
        {
            return CurrentDAAdmin.GetNextAuditNumAndUpdate(type);
        }

        /// <summary>
        /// Creates the named database on the server of the "DatabaseServer" setting when absent,
        /// builds its tables anew, writes the factory-default data and adds the database to the
        /// service configuration.
        /// </summary>
        public void RestoreDatabaseFactoryDefaults(string databaseName)
        {
            string serverConnectionString = ServerConfigSection.Settings["DatabaseServer"].Value;
            string connectionString = DatabaseHelper.ChangeDatabase(serverConnectionString, databaseName);
            new DAAdmin(serverConnectionString).CreateDatabaseIfAbsent(databaseName);
            DAAdmin database = new DAAdmin(connectionString);
            database.CreateSchema();
            database.WriteFactoryDefaults();
            ClearCache();

            foreach (ConfigDatabase configured in ServerConfigSection.Databases)
            {
                if (configured.ConnectionString == connectionString)
                {
                    return;
                }
            }
            ServerConfigSection.Databases.Add(new ConfigDatabase { Name = databaseName, ConnectionString = connectionString });
            SaveServerConfig();
        }
    }
}
