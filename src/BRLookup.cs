/*
 * Serves the entries of the lookup lists through a DABase made on first use from the session's
 * connection string. External entries are read either straight from the database in their sort
 * order or through LookupCache. Internal entries are always read through LookupCache. Cache
 * entries are keyed by the current database name and the collection, so each database keeps its
 * own lists. The first call for a key reads and stores the list, and later calls are served from
 * the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules for the lookup lists.
    /// </summary>
    public partial class BRLookup : BRBase
    {
        public BRLookup()
        {
        }

        public BRLookup(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }

        private DABase _currentDALookup;

        private DABase CurrentDALookup
        {
            get
            {
                // The DABase is made on first use and kept for the life of this object.
                if (_currentDALookup == null)
                {
                    _currentDALookup = new DABase(SessionConnectionString);
                }
                return _currentDALookup;
            }
        }

        public DOLookupExternal CreateLookupExternal(LookupExternal collection)
        {
            return new DOLookupExternal { Collection = collection };
        }

        public DOLookupExternal GetLookupExternalByID(int lookupID)
        {
            return CurrentDALookup.GetByID<DOLookupExternal>(lookupID);
        }

        /// <summary>
        /// The undeleted entries of a lookup list in their sort order.
        /// </summary>
        public List<DOLookupExternal> GetLookupExternals(LookupExternal collection)
        {
            // Ties in SortOrder fall back to LookupID, so two entries with SortOrder 1 and IDs 9
            // and 4 come back as 4, then 9.
            return CurrentDALookup.GetList(new List<Expression<Func<DOLookupExternal, bool>>> { x => x.Collection == collection && !x.IsDeleted })
                                  .OrderBy(x => x.SortOrder).ThenBy(x => x.LookupID).ToList();
        }

        /// <summary>
        /// The entries of a lookup list, read once per database; inactive entries only when asked.
        /// </summary>
        public List<DOLookupExternal> GetLookupExternalsCached(LookupExternal collection, bool includeInactive)
        {
            string databaseName = CurrentBRAdmin.GetCurrentDatabaseName();
            string key = "LookupExternal." + collection;
            // The cache stores the whole undeleted list, active and inactive alike, so one entry
            // serves both values of includeInactive. The ?? uses the list SetDataObjectList
            // returns.
            List<DOBase> dataObjects = LookupCache.GetDataObjectList(databaseName, key)
                                       ?? LookupCache.SetDataObjectList(databaseName, key, GetLookupExternals(collection).Cast<DOBase>().ToList());
            // Inactive entries are filtered out here, on every read, rather than in the cached
            // list.
            return dataObjects.Cast<DOLookupExternal>().Where(x => includeInactive || x.IsActive).ToList();
        }

        public List<DOLookupInternal> GetLookupInternalsCached(LookupInternal collection)
        {
            string databaseName = CurrentBRAdmin.GetCurrentDatabaseName();
            string key = "LookupInternal." + collection;
            List<DOBase> dataObjects = LookupCache.GetDataObjectList(databaseName, key);
            if (dataObjects == null)
            {
                // Unlike the external lists, these are cached without ordering and are never
                // filtered on IsActive.
                List<DOLookupInternal> lookups = CurrentDALookup.GetList(new List<Expression<Func<DOLookupInternal, bool>>> { x => x.Collection == collection && !x.IsDeleted });
                dataObjects = LookupCache.SetDataObjectList(databaseName, key, lookups.Cast<DOBase>().ToList());
            }
            return dataObjects.Cast<DOLookupInternal>().ToList();
        }
    }
}
