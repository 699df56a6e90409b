/*
 * Queries the event log and audit change tables through NHibernate LINQ, opening a short session
 * for each call. Lists come back newest first, and the ID breaks ties between equal dates. Audit
 * changes are filtered to one entity and record, and optionally to one key, with rows marked
 * deleted left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using NHibernate;

namespace Mellelix.DataAccess
{
    /// <summary>
    /// Reads the event log and the audit changes, newest first.
    /// </summary>
    public class DAAudit : DABase
    {
        public DAAudit(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// The event log entries made from startDate to endDate, both included.
        /// </summary>
        public List<DOEventLog> GetEventLogAll(DateTime startDate, DateTime endDate)
        {
            using (ISession session = OpenSession())
            {
                // ToList runs inside the using block because the query needs the open session.
                // endDate is compared as given, so an endDate at midnight leaves out entries made
                // later that day.
                return session.Query<DOEventLog>()
                              .Where(x => x.CreatedDate >= startDate && x.CreatedDate <= endDate)
                              .OrderByDescending(x => x.CreatedDate).ThenByDescending(x => x.EventLogID)
                              .ToList();
            }
        }

        public List<DOAuditChange> GetAuditChanges(MellelixEntity entity, int entityID)
        {
            using (ISession session = OpenSession())
            {
                return OrderAuditChanges(session.Query<DOAuditChange>()
                                                .Where(x => x.Entity == entity && x.EntityID == entityID && !x.IsDeleted));
            }
        }

        public List<DOAuditChange> GetAuditChangesByKey(MellelixEntity entity, int entityID, AuditChangeEntityKey key)
        {
            using (ISession session = OpenSession())
            {
                return OrderAuditChanges(session.Query<DOAuditChange>()
                                                .Where(x => x.Entity == entity && x.EntityID == entityID && x.AuditKey == key && !x.IsDeleted));
            }
        }

        /// <summary>
        /// Sorting by descending ID after descending date gives a fixed order to changes that share
        /// a timestamp.
        /// </summary>
        private static List<DOAuditChange> OrderAuditChanges(IQueryable<DOAuditChange> query)
        {
            return query.OrderByDescending(x => x.CreatedDate).ThenByDescending(x => x.AuditChangeID).ToList();
        }
    }
}
