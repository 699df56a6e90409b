/*
 * Reads and changes the database and server parts of a connection string by parsing it with
 * DbConnectionStringBuilder, trying the SQL Server key names before the PostgreSQL ones.
 */
using System.Data.Common;

namespace Mellelix.CommonUtilities.Helpers
{
    /// <summary>
    /// Reads the parts of a connection string, in its SQL Server or PostgreSQL form.
    /// </summary>
    public static class DatabaseHelper
    {
        public static string ExtractDatabaseNameFromConnectionString(string connectionString)
        {
            // Initial Catalog is tried before Database, so a string holding both gives the Initial
            // Catalog value.
            return GetFirstValue(connectionString, "Initial Catalog", "Database");
        }

        public static string ExtractSQLInstanceNameFromConnectionString(string connectionString)
        {
            return GetFirstValue(connectionString, "Data Source", "Server", "Host");
        }

        /// <summary>
        /// The connection string with its database replaced by databaseName.
        /// </summary>
        public static string ChangeDatabase(string connectionString, string databaseName)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Writes to Initial Catalog when the string already has that key and to Database
            // otherwise, so a SQL Server string is not given a second database key.
            builder[builder.ContainsKey("Initial Catalog") ? "Initial Catalog" : "Database"] = databaseName;
            return builder.ConnectionString;
        }

        private static string GetFirstValue(string connectionString, params string[] keys)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            foreach (string key in keys)
            {
                object value;
                if (builder.TryGetValue(key, out value))
                {
                    return value.ToString();
                }
            }
            // A string with none of the keys throws ArgumentException naming them all, e.g. "names
            // no Initial Catalog or Database.".
            throw new System.ArgumentException("The connection string names no " + string.Join(" or ", keys) + ".");
        }
    }
}
