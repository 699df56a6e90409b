using System;
using System.Collections.Generic;
using Mellelix.DataObjects.Staff;

namespace Mellelix.DataObjects.Transient
{
    /// <summary>
    /// A logged on user's session on the service: the database it works on, the user and the
    /// client it comes from.
    /// </summary>
    public class DOUserServerSession
    {
        public DOUserServerSession()
        {
            SessionID = Guid.NewGuid();
            Environment = new DOClientEnvironment();
        }

        public Guid SessionID { get; set; }
        public string ConnectionString { get; set; }
        public DOUserSession UserSession { get; set; }
        public string AppType { get; set; }
        public DOClientEnvironment Environment { get; set; }
    }

    /// <summary>The user of a session with the modules and roles the user may use.</summary>
    public class DOUserSession
    {
        public DOUser User { get; set; }
        public DOStaffMember StaffMember { get; set; }
        public bool HasModuleCashbook { get; set; }
        public bool HasModuleCustomers { get; set; }
        public bool HasModuleFinancials { get; set; }
        public bool HasModuleFixedAssets { get; set; }
        public bool HasModuleJobManagement { get; set; }
        public bool HasModulePOS { get; set; }
        public bool HasModuleProducts { get; set; }
        public bool HasModuleSuppliers { get; set; }
        public bool HasRoleAdmin_Manage_CloseFinYear { get; set; }
    }

    /// <summary>The machine and account the client runs under.</summary>
    public class DOClientEnvironment
    {
        public string MachineName { get; set; }
        public string UserDomainName { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// The sessions of the service by their ID. A call that carries no session ID works for the
    /// session last handed to a business rule object on its thread; an unknown ID has no session.
    /// </summary>
    public static class DOServerSession
    {
        private static readonly Dictionary<Guid, DOUserServerSession> _sessions = new Dictionary<Guid, DOUserServerSession>();

        [ThreadStatic]
        private static DOUserServerSession _current;

        public static DOUserServerSession Current
        {
            get { return _current; }
            set { _current = value; }
        }

        public static void AddSession(DOUserServerSession session)
        {
            lock (_sessions)
            {
                _sessions[session.SessionID] = session;
            }
        }

        public static DOUserServerSession GetSession(Guid sessionID)
        {
            lock (_sessions)
            {
                DOUserServerSession session;
                if (!_sessions.TryGetValue(sessionID, out session) && sessionID == Guid.Empty)
                {
                    session = _current;
                }
                return session;
            }
        }
    }

    /// <summary>A database the service offers.</summary>
    public class DODatabase
    {
        public DODatabase(string name, int databaseKey, string databaseName)
        {
            Name = name;
            DatabaseKey = databaseKey;
            DatabaseName = databaseName;
        }

        public string Name { get; set; }
        public int DatabaseKey { get; set; }
        public string DatabaseName { get; set; }
    }
}
