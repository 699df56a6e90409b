/*
 * Lists the configured databases, builds and registers a server session on the first one with user
 * 1, prints a few values read through the business rules, and then runs the data conversion
 * example with that session. The session must be registered before the conversion call, because
 * the service finds it only by its SessionID.
 */
using System;
using System.Collections.Generic;
using Mellelix.BRGeneral;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects.Transient;

namespace Mellelix.Example
{
    /// <summary>
    /// Lists the service's databases (the demo database "Data0000" is restored when none is
    /// configured), opens a session on the first for the factory-default user and shows a few
    /// results of the business rules.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            List<DODatabase> databases = new BRBase().GetDatabases();
            // When the first query is empty, a fresh BRBase queries again; if that is still empty,
            // databases[0] below throws ArgumentOutOfRangeException.
            if (databases.Count == 0)
            {
                Console.WriteLine("No database configured: the demo database was restored.");
                databases = new BRBase().GetDatabases();
            }
            foreach (DODatabase database in databases)
            {
                Console.WriteLine("Database: {0} ({1}), key {2}", database.Name, database.DatabaseName, database.DatabaseKey);
            }

            BRBase service = new BRBase();
            // The session's connection string comes from the configuration entry of the first
            // listed database, so every later business-rule call runs against that database.
            DOUserServerSession session = new DOUserServerSession
            {
                ConnectionString = service.GetConfigDatabase(databases[0].DatabaseKey).ConnectionString,
                AppType = "Example"
            };
            session.Environment.MachineName = Environment.MachineName;
            session.Environment.UserName = Environment.UserName;
            // GetUser runs on the session built above, so the user is read from the same database.
            session.UserSession = new DOUserSession { User = new BRSecurity(session).GetUser(1) };
            // Registration is what lets DataConversionService find this session with
            // DOServerSession.GetSession(sessionID) during the call in Run.
            DOServerSession.AddSession(session);
            Console.WriteLine("Session user: {0}", session.UserSession.User.Username);

            DOApplicationSettingContext settings = new BRSecurity(session).GetApplicationSettingsContext();
            Console.WriteLine("Financial year: {0:yyyy-MM-dd}", settings.System_FinancialYear);
            Console.WriteLine("Resource type: {0}", settings.System_ResourceType);
            // BRAdmin passes this to the DAAdmin of the session's connection string.
            Console.WriteLine("Next journal batch number: {0}", new BRAdmin(session).GetNextAuditNumAndUpdate(AuditNumType.FinJournalBatch));
            DataConversionExample.Run(session);
        }
    }
}
