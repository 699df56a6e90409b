using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using NHibernate;
using NHibernate.Dialect;
using NHibernate.Engine;
using NHibernate.Tool.hbm2ddl;

namespace Mellelix.DataAccess
{
    /// <summary>
    /// Data access for the administration of a database: creating it, its schema and its
    /// factory-default data, and its audit numbers.
    /// </summary>
    public class DAAdmin : DABase
    {
        public DAAdmin(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Creates the named database on this connection's server when it does not exist yet.
        /// </summary>
        public void CreateDatabaseIfAbsent(string databaseName)
        {
            using (ISession session = OpenSession())
            {
                Dialect dialect = ((ISessionFactoryImplementor)session.SessionFactory).Dialect;
                string existsSql = dialect is PostgreSQLDialect
                                       ? "SELECT COUNT(*) FROM pg_database WHERE datname = :name"
                                       : "SELECT COUNT(*) FROM sys.databases WHERE name = :name";
                long count = System.Convert.ToInt64(session.CreateSQLQuery(existsSql).SetParameter("name", databaseName).UniqueResult());
                if (count == 0)
                {
                    session.CreateSQLQuery("CREATE DATABASE " + dialect.QuoteForSchemaName(databaseName)).ExecuteUpdate();
                }
            }
        }

        /// <summary>
        /// Drops and builds the tables of every mapped data object.
        /// </summary>
        public void CreateSchema()
        {
            new SchemaExport(CreateConfiguration(ConnectionString)).Create(false, true);
        }

        /// <summary>
        /// Writes the factory-default data (FactoryDefaults.txt beside this class): a line is a
        /// data object's class name and its property values, "DOApplicationSetting|Name=System.BaseCurrency|Value=1".
        /// </summary>
        public void WriteFactoryDefaults()
        {
            Dictionary<string, System.Type> types = typeof(DOBase).Assembly.GetTypes()
                .Where(t => typeof(DOBase).IsAssignableFrom(t)).ToDictionary(t => t.Name);
            using (Stream stream = typeof(DAAdmin).Assembly.GetManifestResourceStream("Mellelix.DataAccess.FactoryDefaults.txt"))
            using (StreamReader reader = new StreamReader(stream))
            using (ISession session = OpenSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    string[] parts = line.Split('|');
                    System.Type type = types[parts[0].Trim()];
                    object dataObject = System.Activator.CreateInstance(type);
                    foreach (string part in parts.Skip(1))
                    {
                        int split = part.IndexOf('=');
                        PropertyInfo property = type.GetProperty(part.Substring(0, split).Trim());
                        property.SetValue(dataObject, ObjectValueTypeConverter.GetObjectFromString(part.Substring(split + 1), property.PropertyType));
                    }
                    session.Save(dataObject);
                }
                tx.Commit();
            }
        }

        /// <summary>
        /// Hands out the next number of an audit number sequence and moves the sequence on, in one
        /// transaction that holds the sequence's row locked.
        /// </summary>
        public int GetNextAuditNumAndUpdate(AuditNumType type)
        {
            using (ISession session = OpenSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                DOAuditNumber auditNumber = session.CreateQuery("from DOAuditNumber a where a.AuditNumType = :type")
                                                   .SetParameter("type", type)
                                                   .SetLockMode("a", LockMode.Upgrade)
                                                   .UniqueResult<DOAuditNumber>();
                int next = auditNumber.NextNumber;
                auditNumber.NextNumber = next + 1;
                tx.Commit();
                return next;
            }
        }
    }
}
