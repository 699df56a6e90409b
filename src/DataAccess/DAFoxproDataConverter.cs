using System;
using System.Data;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace Mellelix.DataAccess
{
    /// <summary>
    /// Reads the legacy Visual FoxPro 6 tables. Here the tables are held, under their FoxPro
    /// table and column names, in an SQLite file; a column's declared type gives the FoxPro
    /// field type (DATE/DATETIME, LOGICAL, NUMERIC), so the rows come back typed as the FoxPro
    /// provider gives them.
    /// </summary>
    public class DAFoxproDataConverter
    {
        private readonly string _connectionString;

        static DAFoxproDataConverter()
        {
            SQLitePCL.Batteries_V2.Init();
        }

        /// <summary>
        /// dataSource, when given, names the legacy data file; connectionString holds the rest.
        /// </summary>
        public DAFoxproDataConverter(string connectionString, string dataSource)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder(connectionString ?? string.Empty);
            if (!string.IsNullOrEmpty(dataSource))
            {
                builder.DataSource = dataSource;
            }
            _connectionString = builder.ConnectionString;
        }

        /// <summary>
        /// Runs the FoxPro SQL and returns its rows. A column selected twice is kept once.
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            DataTable table = new DataTable();
            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    DataColumn[] columns = new DataColumn[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (!table.Columns.Contains(reader.GetName(i)))
                        {
                            columns[i] = table.Columns.Add(reader.GetName(i), GetFoxproType(reader.GetDataTypeName(i)));
                        }
                    }
                    while (reader.Read())
                    {
                        DataRow row = table.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (columns[i] != null && !reader.IsDBNull(i))
                            {
                                row[columns[i]] = Convert.ChangeType(reader.GetValue(i), columns[i].DataType, CultureInfo.InvariantCulture);
                            }
                        }
                        table.Rows.Add(row);
                    }
                }
            }
            return table;
        }

        private static Type GetFoxproType(string declaredType)
        {
            switch (declaredType.ToUpperInvariant())
            {
                case "DATE":
                case "DATETIME":
                    return typeof(DateTime);
                case "LOGICAL":
                    return typeof(bool);
                case "NUMERIC":
                    return typeof(decimal);
                case "INTEGER":
                    return typeof(long);
                default:
                    return typeof(string);
            }
        }
    }
}
