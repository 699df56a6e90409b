using System;
using System.Configuration;
using Mellelix.BRGeneral;
using Mellelix.CommonUtilities.ConfigSections;
using Mellelix.CommonUtilities.Helpers;
using Mellelix.DataAccess;
using Mellelix.DataObjects.Transient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mellelix.BRGeneral.Tests
{
    /// <summary>
    /// Test databases on the PostgreSQL server of the test configuration's "DatabaseServer" setting,
    /// and sessions on them.
    /// </summary>
    public static class TestDatabase
    {
        public static ServiceConfigSection ServiceConfig
        {
            get { return (ServiceConfigSection)ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection("mellelix.service"); }
        }

        /// <summary>
        /// Builds the named database anew with the factory-default data and opens a session on it
        /// for the factory-default administrator, who has every module and role.
        /// </summary>
        public static DOUserServerSession CreateSession(string databaseName)
        {
            string server = ServiceConfig.Settings["DatabaseServer"].Value;
            string connectionString = DatabaseHelper.ChangeDatabase(server, databaseName.ToLowerInvariant());
            new DAAdmin(server).CreateDatabaseIfAbsent(databaseName.ToLowerInvariant());
            DAAdmin database = new DAAdmin(connectionString);
            database.CreateSchema();
            database.WriteFactoryDefaults();
            new BRBase().ClearCache();
            return OpenSession(connectionString, 1);
        }

        /// <summary>
        /// A session on the database for the user with every module and role.
        /// </summary>
        public static DOUserServerSession OpenSession(string connectionString, int userID)
        {
            DOUserServerSession session = new DOUserServerSession { ConnectionString = connectionString, AppType = "Tests" };
            session.Environment.MachineName = Environment.MachineName;
            session.Environment.UserName = Environment.UserName;
            session.UserSession = new DOUserSession
            {
                User = new BRSecurity(session).GetUser(userID),
                HasModuleCashbook = true,
                HasModuleCustomers = true,
                HasModuleFinancials = true,
                HasModuleFixedAssets = true,
                HasModuleJobManagement = true,
                HasModulePOS = true,
                HasModuleProducts = true,
                HasModuleSuppliers = true,
                HasRoleAdmin_Manage_CloseFinYear = true
            };
            DOServerSession.AddSession(session);
            return session;
        }
    }
}
