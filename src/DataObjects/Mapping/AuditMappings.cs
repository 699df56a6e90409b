/*
 * Maps event log entries and audit change records onto their tables using only plain columns, on
 * top of the key, version and stamps that the base map adds. Long free text is capped at a column
 * length of 4000, except the event description, which is stored as a large text value with no such
 * length.
 */
using NHibernate;

namespace Mellelix.DataObjects.Mapping
{
    public class DOEventLogMap : DOBaseMap<DOEventLog>
    {
        public DOEventLogMap() : base("EventLog", x => x.EventLogID)
        {
            Property(x => x.Level);
            Property(x => x.Category);
            Property(x => x.Title, m => m.Length(4000));
            Property(x => x.Description, m => m.Type(NHibernateUtil.StringClob));
            Property(x => x.AppType);
            Property(x => x.MachineName);
            Property(x => x.UserDomainName);
            Property(x => x.UserName);
        }
    }

    public class DOAuditChangeMap : DOBaseMap<DOAuditChange>
    {
        public DOAuditChangeMap() : base("AuditChange", x => x.AuditChangeID)
        {
            Property(x => x.Entity);
            Property(x => x.EntityID);
            Property(x => x.AuditKey);
            Property(x => x.AuditDesc, m => m.Length(4000));
            Property(x => x.OldValue, m => m.Length(4000));
            Property(x => x.NewValue, m => m.Length(4000));
        }
    }
}
