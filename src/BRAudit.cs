/*
 * Stamps creator, updater and times onto entities as NHibernate inserts or updates them, and keeps
 * a hash in each lockable entity's Lock property that is recomputed on every save and checked on
 * every load, so a stored row whose values no longer match its hash fails to load. It also writes
 * event log entries and field-level audit changes, each in its own short session opened from a
 * lazily created DAAudit. On read, it fills in display names for the creators of those records.
 * The locking overloads only forward to BRBase.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Mellelix.DataAccess;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using NHibernate;
using NHibernate.Event;

using Mellelix.CommonUtilities.Helpers;
using Mellelix.DataObjects.Staff;
using Mellelix.DataObjects.Transient;

#endregion

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Implements the NHibernate pre-update, pre-insert and post-load listener interfaces, and also
    /// serves as an ordinary business object for logging and audit changes.
    /// </summary>
    public class BRAudit : BRBase, IPreUpdateEventListener, IPreInsertEventListener,IPostLoadEventListener
    {
        /// <summary>
        /// Used inside the listeners to build a fresh instance whose SessionUserID gives the user
        /// for the record being saved.
        /// </summary>
        public BRAudit()
        {
        }

        public BRAudit(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }

        #region DataAccess

        private DAAudit _currentDAAudit;
        /// <summary>
        /// Created on first use from SessionConnectionString and then reused for the life of this
        /// instance.
        /// </summary>
        private DAAudit CurrentDAAudit
        {
            get
            {
                if (_currentDAAudit == null)
                {
                    _currentDAAudit = new DAAudit(SessionConnectionString);
                }
                return _currentDAAudit;
            }
        }

        #endregion

        #region EventListeners

        public bool OnPreUpdate(PreUpdateEvent e)
        {
            // The listener is shared by every session: find the acting user anew for each record.
            int userID = new BRAudit().SessionUserID;
            // Taken once, so the updated stamps on one save share a single local-time value; on
            // insert the created and updated stamps are equal.
            DateTime now = DateTime.Now;

            // Stamps go into e.State as well as the entity, because NHibernate writes the row from
            // the state array; setting only the entity would not reach the database, and setting
            // only the state would leave the in-memory object stale.
            SetUpdatedStamps(e.State, e.Persister.PropertyNames, e.Entity as DOBase, userID, now);
            // Runs after the stamps are set, so if the lock items include stamp fields the hash
            // covers their new values.
            UpdateLock(e.State, e.Persister.PropertyNames, e.Entity as IDOLock);
            // Returning false lets NHibernate go on with the update; true would veto it.
            return false;
        }

        public Task<bool> OnPreUpdateAsync(PreUpdateEvent e, CancellationToken cancellationToken)
        {
            // The work is synchronous, so it completes before the task is returned and the
            // cancellation token is not consulted.
            return Task.FromResult(OnPreUpdate(e));
        }

        public Task<bool> OnPreInsertAsync(PreInsertEvent e, CancellationToken cancellationToken)
        {
            return Task.FromResult(OnPreInsert(e));
        }

        public bool OnPreInsert(PreInsertEvent e)
        {
            int userID = new BRAudit().SessionUserID;
            DateTime now = DateTime.Now;

            SetCreatedStamps(e.State, e.Persister.PropertyNames, e.Entity as DOBase, userID, now);
            // Updated stamps are set on insert too, so a new row never has empty UpdatedBy or
            // UpdatedDate.
            SetUpdatedStamps(e.State, e.Persister.PropertyNames, e.Entity as DOBase, userID, now);
            UpdateLock(e.State, e.Persister.PropertyNames, e.Entity as IDOLock);

            return false;
        }

        public void OnPostLoad(PostLoadEvent e)
        {
            // Entities that do not implement IDOLock give null here and are not checked.
            ValidateLock(e.Entity as IDOLock);
        }

        private void SetCreatedStamps(object[] state, string[] names, DOBase dataObject, int userID, DateTime timestamp)
        {
            if (dataObject != null)
            {
                // Every mapped DOBase must have properties named CreatedBy and CreatedDate;
                // otherwise FindIndex returns -1 and the assignment throws
                // IndexOutOfRangeException.
                int index = Array.FindIndex(names, n => n == "CreatedBy");
                state[index] = userID;
                dataObject.CreatedBy = userID;

                index = Array.FindIndex(names, n => n == "CreatedDate");
                state[index] = timestamp;
                dataObject.CreatedDate = timestamp;
            }
        }

        private void SetUpdatedStamps(object[] state, string[] names, DOBase dataObject, int userID, DateTime timestamp)
        {
            if (dataObject != null)
            {
                // As with the created stamps, the persister must expose properties named UpdatedBy
                // and UpdatedDate, or the index is -1 and the write throws.
                int index = Array.FindIndex(names, n => n == "UpdatedBy");
                state[index] = userID;
                dataObject.UpdatedBy = userID;

                index = Array.FindIndex(names, n => n == "UpdatedDate");
                state[index] = timestamp;
                dataObject.UpdatedDate = timestamp;
            }
        }

        private void UpdateLock(object[] state, string[] names, IDOLock targetObject)
        {
            if (targetObject != null)
            {
                string lockValue = ComputeLock(targetObject);
                // The entity must map a property named Lock, or the index is -1 and the assignment
                // throws.
                int index = Array.FindIndex(names, n => n == "Lock");
                state[index] = lockValue;
                targetObject.Lock = lockValue;
            }
        }

        private void ValidateLock(IDOLock targetObject)
        {
            if (targetObject != null)
            {
                string lockValue = ComputeLock(targetObject);
                // Recomputes the hash from the values just loaded and compares it, as an exact
                // string comparison, with the hash stored at the last save.
                if (targetObject.Lock != lockValue)
                {
                    // Thrown from inside the load, so the caller never receives the entity.
                    throw new CommonUtilities.Exceptions.SecurityException(String.Format("Security violation detected, data has been manipulated outside the application. Error occurred at '{0}'.", targetObject.GetType().ToString()));
                }
            }
        }

        private string ComputeLock(IDOLock targetObject)
        {
            // A null target gives an empty string here.
            string hash = string.Empty;

            if (targetObject != null)
            {
                string lockItemValue = string.Empty;

                object[] lockItems = targetObject.GetLockItems();
                // Item values are concatenated in the order GetLockItems returns them, with no
                // separator; for example, items 12 and "ab" give "12ab". A null item reaches
                // ToString and throws.
                foreach (object lockItem in lockItems)
                {
                    // exception for situation dealing with datetimes
                    if (lockItem is DateTime)
                    {
                        // DateTime items go through DisplaySystemDateTime rather than ToString, so
                        // saving and loading format the same value the same way.
                        lockItemValue += GlobalFunctions.DisplaySystemDateTime((DateTime)lockItem);
                    }
                    else
                    {
                        lockItemValue += lockItem.ToString();
                    }
                }

                // Only this hash is stored in Lock, never the concatenated values.
                hash = new SecurityHelper().ComputeHash(lockItemValue);
            }

            return hash;
        }

        #endregion

        #region Event Log

        public void LogEvent(EventLogEntryTypeMellelix level, EventCategory category, string title, string description)
        {
            // The event log ID returned by SaveEventLog is discarded here.
            SaveEventLog(level, category, title, description);
        }

        public int LogException(Exception ex, EventCategory category, string additionalDetails = "")
        {
            // The description holds the full chain of inner exceptions followed by the extra
            // details; the outermost message alone becomes the title.
            string description = string.Format("{0} {1} ",
                                               BuildDescription(ex), additionalDetails);

            return SaveEventLog(EventLogEntryTypeMellelix.Error, category, ex.Message, description);
        }

        public List<DOEventLog> GetEventLogs(DateTime startDate, DateTime endDate)
        {
            List<DOEventLog> eventLogs = CurrentDAAudit.GetEventLogAll(startDate, endDate);

            //  Set the Staff.Name
            List<int> userIDs = new List<int>();
            // Collects each distinct creator ID once; for example, 50 entries written by 3 users
            // cause 3 user lookups and 3 staff lookups instead of 50 of each.
            foreach (var e in eventLogs)
            {
                if (!userIDs.Contains(e.CreatedBy))
                {
                    userIDs.Add(e.CreatedBy);
                }
            }

            DOUser user;
            DOStaffMember staffMember;

            foreach (var userID in userIDs)
            {
                user = CurrentBRSecurity.GetUser(userID);
                staffMember = CurrentBRStaff.GetStaffMemberByUserID(userID);

                foreach (var e in eventLogs)
                {
                    if (e.CreatedBy == userID)
                    {
                        if (staffMember != null)
                        {
                            // A staff member's full name takes precedence over the user's login
                            // name.
                            e.CreatedByName = staffMember.ContactDetail.FirstName + " " + staffMember.ContactDetail.LastName;
                        }
                        else if (user != null)
                        {
                            // With no staff member, this falls back to the login name. With no
                            // user either (a background process), the entry has no creator name.
                            e.CreatedByName = user.Username;
                        }
                    }
                }
            }

            return eventLogs;
        }

        public List<DOEventLog> GetAllEventLogs()
        {
            // Uses the global minimum and maximum dates as the bounds, so the query is not limited
            // by date.
            return GetEventLogs(GlobalConstants.MinimumDate, GlobalConstants.MaximumDate);
        }

        private string BuildDescription(Exception ex)
        {
            string description = string.Empty;

            // Walks from the outermost exception inward, with one Message, Source and StackTrace
            // block per level.
            while (ex != null)
            {
                description +=
                    string.Format("\r\nMessage: {0}\r\n\r\nSource: {1}\r\n\r\nStackTrace: {2}\r\n",
                                  ex.Message,
                                  ex.Source,
                                  ex.StackTrace
                        );
                ex = ex.InnerException;
            }

            return description;
        }

        private int SaveEventLog(EventLogEntryTypeMellelix level, EventCategory category, string title, string description)
        {
            DOEventLog eventLog = CreateEventLog(level, category, title, description);

            try
            {
                // Uses a session and transaction separate from any the caller holds, so the entry
                // is committed even if the caller's work later rolls back.
                using (var session = CurrentDAAudit.OpenSession())
                {
                    using (var tx = session.BeginTransaction())
                    {
                        CurrentBRSecurity.SaveOrUpdate(session, eventLog);
                        tx.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // A save failure is written to the Windows log and swallowed, so logging never
                // throws to the caller; execution still reaches the error report and the return.
                WindowsLogHelper.LogEvent(ex, (EventCategory)ApplicationEventIDs.ADSSApplicationLog);
            }

            // Only Error-level entries send a report, and they send it whether or not the save
            // succeeded.
            if (level == EventLogEntryTypeMellelix.Error)
            {
                CurrentBRCommon.SendErrorReport(description);
            }

            // On a failed save, this is whatever EventLogID held before the save was attempted.
            return eventLog.EventLogID;
        }

        public DOEventLog CreateEventLog(EventLogEntryTypeMellelix level, EventCategory category, string title, string description)
        {
            DOEventLog eventLog = new DOEventLog
                                      {
                                          Level = level,
                                          Category = category,
                                          Title = title,
                                          Description = description
                                      };

            // With no user session, AppType and the machine and user environment fields are left
            // unset.
            if (UserServerSession != null)
            {
                eventLog.AppType = UserServerSession.AppType;
                eventLog.MachineName = UserServerSession.Environment.MachineName;
                eventLog.UserDomainName = UserServerSession.Environment.UserDomainName;
                eventLog.UserName = UserServerSession.Environment.UserName;
            }
            return eventLog;
        }
        #endregion Event Log

        #region Locking

        /// <summary>
        /// These overloads expose BRBase's record locking publicly; it is a separate mechanism from
        /// the hash stored in the Lock property.
        /// </summary>
        public bool AcquireLock(DOBase target, object key, bool currentUserSafe)
        {
            return base.AcquireLock(target, key, currentUserSafe);
        }

        public bool AcquireLock(DOBase target, object key, bool currentUserSafe, bool supressExceptions)
        {
            // The public overload takes currentUserSafe before supressExceptions but passes them
            // to the base overload in the opposite order.
            return base.AcquireLock(target, key, supressExceptions, currentUserSafe);
        }

        public bool AcquireLock(string typeName, object key, bool currentUserSafe)
        {
            return base.AcquireLock(typeName, key, currentUserSafe);
        }

        public bool AcquireLock(string typeName, object key, bool currentUserSafe, bool supressExceptions)
        {
            return base.AcquireLock(typeName, key, supressExceptions, currentUserSafe);
        }

        public void ReleaseLock(DOBase target, object key)
        {
            base.ReleaseLock(target, key);
        }

        public void ReleaseLock(string typeName, object key)
        {
            base.ReleaseLock(typeName, key);
        }

        public void ReleaseLock(string typeName, object key, int userID)
        {
            base.ReleaseLock(typeName, key, userID);
        }

        #endregion Locking

        #region AuditChange

        private DOAuditChange CreateAuditChange(MellelixEntity entity, int entityID, AuditChangeEntityKey key)
        {
            // AuditDesc starts empty; the public SaveAuditChange overload sets it afterwards.
            return new DOAuditChange
            {
                Entity = entity,
                EntityID = entityID,
                AuditKey = key,
                AuditDesc = string.Empty
            };
        }

        public List<DOAuditChange> GetAuditChanges(MellelixEntity entity, int entityID)
        {
            List<DOAuditChange> auditChanges = CurrentDAAudit.GetAuditChanges(entity, entityID);
            PopulateAuditChanges(auditChanges);
            return auditChanges;
        }

        public List<DOAuditChange> GetAuditChangesByKey(MellelixEntity entity, int entityID, AuditChangeEntityKey key)
        {
            List<DOAuditChange> auditChanges = CurrentDAAudit.GetAuditChangesByKey(entity, entityID, key);
            PopulateAuditChanges(auditChanges);
            return auditChanges;
        }

        private void PopulateAuditChanges(List<DOAuditChange> auditChanges)
        {
            // Staff are loaded once per call and matched in memory, rather than looked up once per
            // change.
            List<DOStaffResult> staffResults = CurrentBRStaff.SearchStaffMembers(true, true);

            DOStaffResult staffResult;
            foreach (var auditChange in auditChanges)
            {
                // CreatedBy holds the user ID stamped in OnPreInsert, so staff are matched on UserID.
                // Unmatched changes keep an empty CreatedByName.
                staffResult = staffResults.FirstOrDefault(x => x.UserID == auditChange.CreatedBy);
                if (staffResult != null)
                {
                    if (staffResult.ContactDetail == null)
                    {
                        // Fills in the missing contact detail on the loaded result, so within one
                        // call each staff member's detail is fetched at most once.
                        staffResult.ContactDetail = CurrentBRSecurity.GetContactDetail(staffResult.ContactDetailID);
                    }

                    auditChange.CreatedByName = staffResult.ContactDetail.FullName;
                }
            }
        }

        public void SaveAuditChange(MellelixEntity entity, int entityID, AuditChangeEntityKey key, string auditDesc, decimal oldValue, decimal newValue)
        {
            // Formats with at most one decimal place and group separators; for example, 1234.56
            // gives "1,234.6", and 1.01 and 1.04 both give "1", so a change that small compares
            // equal and is not saved.
            SaveAuditChange(entity, entityID, key, auditDesc, oldValue.ToString("#,#.#"), newValue.ToString("#,#.#"));
        }

        public void SaveAuditChange(MellelixEntity entity, int entityID, AuditChangeEntityKey key, string auditDesc, double oldValue, double newValue)
        {
            // Two decimal places for doubles; for example, 1234.567 gives "1,234.57".
            SaveAuditChange(entity, entityID, key, auditDesc, oldValue.ToString("#,#.##"), newValue.ToString("#,#.##"));
        }

        public void SaveAuditChange(MellelixEntity entity, int entityID, AuditChangeEntityKey key, string auditDesc, object oldValue, object newValue)
        {
            // Null values become empty strings, so null and "" count as the same value.
            string oldValueString = string.Empty;
            string newValueString = string.Empty;

            if (oldValue != null)
            {
                oldValueString = oldValue.ToString();
            }

            if (newValue != null)
            {
                newValueString = newValue.ToString();
            }

            // Compares the string forms, so only a visible change is recorded; an unchanged value
            // saves nothing.
            if (oldValueString != newValueString)
            {
                DOAuditChange auditChange = CreateAuditChange(entity, entityID, key);
                auditChange.AuditDesc = auditDesc;
                auditChange.OldValue = oldValueString;
                auditChange.NewValue = newValueString;

                SaveAuditChange(auditChange);
            }
        }

        private DOAuditChange SaveAuditChange(DOAuditChange auditChange)
        {
            // Opens its own session and transaction; unlike SaveEventLog, it does not catch
            // exceptions, so a failed save reaches the caller.
            using (var session = CurrentDAAudit.OpenSession())
            {
                using (var tx = session.BeginTransaction())
                {
                    CurrentBRSecurity.SaveOrUpdate(session, auditChange);
                    tx.Commit();
                }
            }

            return auditChange;
        }

        public List<DOLookupInternal> GetAuditChangeEntityKeys(MellelixEntity entity)
        {
            List<DOLookupInternal> keys = new List<DOLookupInternal>();
            // Reads the cached internal lookup list of every audit key, then filters it down to
            // those belonging to the entity.
            List<DOLookupInternal> allKeys = CurrentBRLookup.GetLookupInternalsCached(LookupInternal.AuditChangeEntityKey);

            string entityString; string keyString;
            foreach (var key in allKeys)
            {
                entityString = entity.ToString();
                // Casts the lookup member back to AuditChangeEntityKey, so keyString is the enum
                // member name used in the prefix match below.
                keyString = ((AuditChangeEntityKey)key.Member).ToString();

                // An audit key belongs to the entity with the longest enum name that starts the
                // key's enum name, so Customer does not pick up CustomerInvoice's keys.
                if (Enum.GetNames(typeof(MellelixEntity)).Where(x => keyString.StartsWith(x)).OrderBy(x => x.Length).LastOrDefault() == entityString)
                {
                    // A key whose name starts with no entity name gets null from LastOrDefault,
                    // which never equals entityString, so it is left out for every entity.
                    keys.Add(key);
                }
            }

            return keys;
        }

        #endregion AuditChange
    }
}
