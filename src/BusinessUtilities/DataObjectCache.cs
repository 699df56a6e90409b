/*
 * Holds data objects and lists of data objects in two dictionaries, each keyed by database name
 * and key joined with "|", so the same key under two databases gives two entries. Every get, set
 * and invalidate call locks the instance, so calls from several threads work on one consistent
 * pair of dictionaries. A get returns null when nothing is stored, which leaves the caller to load
 * the value and store it. Invalidating drops one entry, and InvalidateAll empties both
 * dictionaries.
 */
using System.Collections.Generic;
using Mellelix.DataObjects;

namespace Mellelix.BusinessUtilities.Caching
{
    /// <summary>
    /// Keeps data objects and lists of them per database name and key.
    /// </summary>
    public class DataObjectCache
    {
        private readonly Dictionary<string, DOBase> _dataObjects = new Dictionary<string, DOBase>();
        private readonly Dictionary<string, List<DOBase>> _dataObjectLists = new Dictionary<string, List<DOBase>>();

        /// <summary>
        /// The new cache adds itself to the caller's list, so whoever owns that list can reach each
        /// cache built with it; a null list throws here.
        /// </summary>
        public DataObjectCache(List<DataObjectCache> cacheList)
        {
            cacheList.Add(this);
        }

        private static string CacheKey(string databaseName, string key)
        {
            // A "|" inside a name can make two pairs meet: ("a|b", "c") and ("a", "b|c") both give
            // "a|b|c".
            return databaseName + "|" + key;
        }

        public DOBase GetDataObject(string databaseName, string key)
        {
            lock (this)
            {
                DOBase dataObject;
                _dataObjects.TryGetValue(CacheKey(databaseName, key), out dataObject);
                return dataObject;
            }
        }

        public void SetDataObject(string databaseName, string key, DOBase dataObject)
        {
            lock (this)
            {
                _dataObjects[CacheKey(databaseName, key)] = dataObject;
            }
        }

        public void InvalidateDataObject(string databaseName, string key)
        {
            lock (this)
            {
                _dataObjects.Remove(CacheKey(databaseName, key));
            }
        }

        public List<DOBase> GetDataObjectList(string databaseName, string key)
        {
            lock (this)
            {
                List<DOBase> dataObjects;
                _dataObjectLists.TryGetValue(CacheKey(databaseName, key), out dataObjects);
                return dataObjects;
            }
        }

        /// <summary>
        /// The list is returned so a caller can store a freshly loaded list and use it in one
        /// expression; the same list object is kept, so later changes to it show in the cache.
        /// </summary>
        public List<DOBase> SetDataObjectList(string databaseName, string key, List<DOBase> dataObjects)
        {
            lock (this)
            {
                _dataObjectLists[CacheKey(databaseName, key)] = dataObjects;
                return dataObjects;
            }
        }

        public void InvalidateDataObjectList(string databaseName, string key)
        {
            lock (this)
            {
                _dataObjectLists.Remove(CacheKey(databaseName, key));
            }
        }

        public void InvalidateAll()
        {
            lock (this)
            {
                _dataObjects.Clear();
                _dataObjectLists.Clear();
            }
        }
    }
}
