using Mellelix.CommonUtilities;

namespace Mellelix.DataObjects
{
    /// <summary>
    /// An entry of the application's event log. CreatedBy and CreatedDate tell who made it and
    /// when; CreatedByName is filled when the log is read.
    /// </summary>
    public class DOEventLog : DOBase
    {
        public int EventLogID { get; set; }
        public EventLogEntryTypeMellelix Level { get; set; }
        public EventCategory Category { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string AppType { get; set; }
        public string MachineName { get; set; }
        public string UserDomainName { get; set; }
        public string UserName { get; set; }
        public string CreatedByName { get; set; }
    }
}
