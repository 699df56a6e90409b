/*
 * Records which user holds each lock in one dictionary, keyed by type name and key joined with
 * "|", with every call locking that dictionary. AcquireLock takes a free lock or reports a held
 * one. ReleaseLock frees a lock only for its holder, ReleaseDataObject frees it whoever holds it,
 * and ReleaseUser frees every lock of one user.
 */
using System.Collections.Generic;
using System.Linq;
using Mellelix.CommonUtilities.Exceptions;

namespace Mellelix.BusinessUtilities.Locking
{
    /// <summary>
    /// Holds the record locks of the service: each lock is a type name and key held by one user.
    /// </summary>
    public class DataObjectSafe
    {
        private readonly Dictionary<string, int> _locks = new Dictionary<string, int>();

        private static string LockKey(string typeName, object key)
        {
            return typeName + "|" + key;
        }

        /// <summary>
        /// A free key goes to userID. A key already held by the same user succeeds again only when
        /// currentUserSafe is true. Otherwise, as with another user's key, it throws
        /// MellelixException, or returns false when supressExceptions is true.
        /// </summary>
        public bool AcquireLock(string typeName, object key, int userID, bool supressExceptions, bool currentUserSafe)
        {
            lock (_locks)
            {
                string lockKey = LockKey(typeName, key);
                int holderID;
                if (!_locks.TryGetValue(lockKey, out holderID))
                {
                    _locks.Add(lockKey, userID);
                    return true;
                }
                if (holderID == userID && currentUserSafe)
                {
                    return true;
                }
                if (!supressExceptions)
                {
                    throw new MellelixException(string.Format("The record '{0}' is locked by another user.", key));
                }
                return false;
            }
        }

        public void ReleaseLock(string typeName, object key, int userID)
        {
            lock (_locks)
            {
                string lockKey = LockKey(typeName, key);
                int holderID;
                if (_locks.TryGetValue(lockKey, out holderID) && holderID == userID)
                {
                    _locks.Remove(lockKey);
                }
            }
        }

        public void ReleaseDataObject(string typeName, object key)
        {
            lock (_locks)
            {
                _locks.Remove(LockKey(typeName, key));
            }
        }

        public void ReleaseUser(int userID)
        {
            lock (_locks)
            {
                // The matching keys are copied with ToList before any removal, because removing
                // from a dictionary while enumerating it throws.
                foreach (string lockKey in _locks.Where(l => l.Value == userID).Select(l => l.Key).ToList())
                {
                    _locks.Remove(lockKey);
                }
            }
        }
    }
}
