/*
 * Builds one NHibernate session factory per connection string and keeps it in a static dictionary
 * shared by every instance, guarded by a lock. CreateConfiguration starts from the SQL Server 2012
 * dialect and lets any "nhibernate."-prefixed setting of the "mellelix.service" section replace it
 * or set other properties. It then sets the connection string, adds the by-code mappings and hooks
 * BRAudit into insert, update and load. The query helpers open a session per call, or use one
 * passed in, and apply each criterion as a Where, so every criterion must hold.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.BRGeneral;
using Mellelix.CommonUtilities.ConfigSections;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Event;
using NHibernate.Mapping.ByCode;

namespace Mellelix.DataAccess
{
    /// <summary>
    /// The base of the data access classes: one NHibernate session factory per connection
    /// string, built from the mappings in Mellelix.DataObjects.Mapping. The dialect, driver and
    /// keyword quoting come from the "nhibernate.*" settings of the "mellelix.service" section
    /// (e.g. "nhibernate.dialect"), so the database server is a configuration change.
    /// </summary>
    public class DABase
    {
        private const string SettingPrefix = "nhibernate.";
        /// <summary>
        /// Static, so every DABase and subclass with the same connection string shares one factory;
        /// entries are only ever added.
        /// </summary>
        private static readonly Dictionary<string, ISessionFactory> _sessionFactories = new Dictionary<string, ISessionFactory>();

        public DABase(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public static NHibernate.Cfg.Configuration CreateConfiguration(string connectionString)
        {
            NHibernate.Cfg.Configuration cfg = new NHibernate.Cfg.Configuration();
            // Set before the settings loop, so a "nhibernate.dialect" setting replaces it. The
            // connection string is set after the loop, so no setting can replace that.
            cfg.SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.MsSql2012Dialect).AssemblyQualifiedName);
            ServiceConfigSection section = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection("mellelix.service") as ServiceConfigSection;
            if (section != null)
            {
                foreach (ConfigSetting setting in section.Settings)
                {
                    if (setting.Key.StartsWith(SettingPrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        // The prefix is cut off, so "nhibernate.dialect" sets the NHibernate
                        // property "dialect"; the prefix match ignores case, but the rest of the
                        // name is passed on as written.
                        cfg.SetProperty(setting.Key.Substring(SettingPrefix.Length), setting.Value);
                    }
                }
            }
            cfg.SetProperty(NHibernate.Cfg.Environment.ConnectionString, connectionString);

            ModelMapper mapper = new ModelMapper();
            // Only public, concrete, non-generic types in the Mapping namespace that implement
            // IConformistHoldersProvider, as class mappings do, are added; a mapping class in any
            // other namespace is ignored.
            mapper.AddMappings(typeof(DABase).Assembly.GetExportedTypes()
                .Where(t => t.Namespace == "Mellelix.DataObjects.Mapping" && !t.IsAbstract && !t.IsGenericTypeDefinition
                            && typeof(IConformistHoldersProvider).IsAssignableFrom(t)));
            cfg.AddMapping(mapper.CompileMappingForAllExplicitlyAddedEntities());

            // BRAudit stamps, seals and checks the records of every session.
            BRAudit audit = new BRAudit();
            // One BRAudit instance serves every session of the factory. It replaces the whole
            // insert and update listener lists, while the load list keeps its existing listeners
            // and gets it appended at the end.
            cfg.EventListeners.PreInsertEventListeners = new IPreInsertEventListener[] { audit };
            cfg.EventListeners.PreUpdateEventListeners = new IPreUpdateEventListener[] { audit };
            cfg.EventListeners.PostLoadEventListeners = cfg.EventListeners.PostLoadEventListeners.Concat(new IPostLoadEventListener[] { audit }).ToArray();
            return cfg;
        }

        protected ISessionFactory SessionFactory
        {
            get
            {
                lock (_sessionFactories)
                {
                    ISessionFactory factory;
                    if (!_sessionFactories.TryGetValue(ConnectionString, out factory))
                    {
                        // The factory is built inside the lock, so concurrent first callers wait
                        // for one build instead of building twice for the same string.
                        factory = CreateConfiguration(ConnectionString).BuildSessionFactory();
                        _sessionFactories.Add(ConnectionString, factory);
                    }
                    return factory;
                }
            }
        }

        /// <summary>
        /// The caller owns the returned session and must dispose of it.
        /// </summary>
        public ISession OpenSession()
        {
            return SessionFactory.OpenSession();
        }

        public T GetByID<T>(object id)
        {
            using (ISession session = OpenSession())
            {
                // Get returns null when no row has the id, and the object is handed back after its
                // session has closed.
                return session.Get<T>(id);
            }
        }

        public List<T> GetList<T>(List<Expression<Func<T, bool>>> criteria)
        {
            using (ISession session = OpenSession())
            {
                return GetList(criteria, session);
            }
        }

        public List<T> GetList<T>(List<Expression<Func<T, bool>>> criteria, ISession session)
        {
            IQueryable<T> query = session.Query<T>();
            foreach (Expression<Func<T, bool>> criterion in criteria)
            {
                // Each criterion narrows the query further, so an empty criteria list returns
                // every row of T.
                query = query.Where(criterion);
            }
            return query.ToList();
        }

        public T GetSingleOrDefault<T>(List<Expression<Func<T, bool>>> criteria)
        {
            using (ISession session = OpenSession())
            {
                return GetSingleOrDefault(criteria, session);
            }
        }

        public T GetSingleOrDefault<T>(List<Expression<Func<T, bool>>> criteria, ISession session)
        {
            // Every match is loaded, and when several rows match, the first one returned is taken,
            // in no set order, rather than raising an error.
            return GetList(criteria, session).FirstOrDefault();
        }
    }
}
