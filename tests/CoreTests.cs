/*
 * Exercises the core business-rule services against test databases: the first-run database list
 * that restores a demo database, per-record locks held between two users and how they depend on
 * the RecordLocking configuration setting, and how settings and audit numbers persist. The lock
 * test changes a value in the executable's own configuration file and restores it in a finally
 * block, so later code still runs with locking on.
 */
using System;
using System.Configuration;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.ConfigSections;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Transient;
using NHibernate;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    public class CoreTests
    {
        [Fact]
        public void GetDatabasesRestoresTheDemoDatabaseWhenNoneIsConfigured()
        {
            // Both calls on fresh instances return empty lists; the demo database is expected only
            // from the GetDatabases call on the instance kept below.
            Assert.Empty(new BRBase().GetDatabasesWithoutDemoCreation());
            Assert.Empty(new BRBase().GetDatabases());

            BRBase service = new BRBase();
            DODatabase database = Assert.Single(service.GetDatabases());
            Assert.Equal("Data0000", database.Name);
            Assert.Equal("Data0000", database.DatabaseName);
            Assert.Equal(database.Name, service.GetDatabases(database.DatabaseKey).Name);
            // A key one past the only database gives null rather than throwing.
            Assert.Null(service.GetDatabases(database.DatabaseKey + 1));
            // The call that never creates the demo now lists it, so the restored database outlives
            // the instance that produced it.
            Assert.Single(service.GetDatabasesWithoutDemoCreation());
            string connectionString = service.GetConfigDatabase(database.DatabaseKey).ConnectionString;
            // The instance name is expected to be the host part of the demo database's connection
            // string.
            Assert.Equal("127.0.0.1", service.ExtractSQLInstanceNameFromConnectionString(connectionString));

            DOUserServerSession session = TestDatabase.OpenSession(connectionString, 1);
            Assert.Equal("Admin", session.UserSession.User.Username);
            Assert.Equal(new DateTime(2026, 4, 1), new BRSecurity(session).GetApplicationSettingsContext().System_FinancialYear);
        }

        [Fact]
        public void RecordLocksHoldAgainstOtherUsersOnlyWhileLockingIsOn()
        {
            DOUserServerSession admin = TestDatabase.CreateSession("core_locks");
            using (ISession session = new DABase(admin.ConnectionString).OpenSession())
            {
                // The second user is inserted directly so that user ID 2 exists for the clerk's
                // session; Flush writes it before the session is disposed.
                session.Save(new DOUser { Username = "Clerk" });
                session.Flush();
            }
            DOUserServerSession clerk = TestDatabase.OpenSession(admin.ConnectionString, 2);

            Assert.True(new BRAudit(admin).AcquireLock("DOCustomer", 7, false));
            // With the fourth argument true a refused lock returns false; without it the same
            // refusal throws MellelixException.
            Assert.False(new BRAudit(clerk).AcquireLock("DOCustomer", 7, false, true));
            Assert.Throws<MellelixException>(() => new BRAudit(clerk).AcquireLock("DOCustomer", 7, false));
            // The owner may take its own lock again only with the third argument true; without
            // that flag the owner is refused too.
            Assert.True(new BRAudit(admin).AcquireLock("DOCustomer", 7, true));
            Assert.False(new BRAudit(admin).AcquireLock("DOCustomer", 7, false, true));

            // A release by a user who does not hold the lock leaves it in place; only the owner's
            // release frees it for the clerk.
            new BRAudit(clerk).ReleaseLock("DOCustomer", 7);
            Assert.False(new BRAudit(clerk).AcquireLock("DOCustomer", 7, false, true));
            new BRAudit(admin).ReleaseLock("DOCustomer", 7);
            Assert.True(new BRAudit(clerk).AcquireLock("DOCustomer", 7, false));

            // With locking off, admin gets the record even though the clerk holds it; once On is
            // restored the clerk's lock refuses admin again.
            SetRecordLocking("Off");
            try
            {
                Assert.True(new BRAudit(admin).AcquireLock("DOCustomer", 7, false));
            }
            finally
            {
                SetRecordLocking("On");
            }
            Assert.False(new BRAudit(admin).AcquireLock("DOCustomer", 7, false, true));
        }

        [Fact]
        public void SettingsSavedThroughTheContextReadBackAndAuditNumbersFollowOnEachOther()
        {
            DOUserServerSession session = TestDatabase.CreateSession("core_settings");
            BRSecurity security = new BRSecurity(session);
            DOApplicationSettingContext context = security.GetApplicationSettingsContext();
            // A new database keeps seven years of data; the context's properties map to dotted
            // setting names whose values are stored as text.
            Assert.Equal(7, context.Financials_YearsToKeepData);
            context.Financials_YearsToKeepData = 5;
            context.System_FinancialYear = new DateTime(2027, 4, 1);
            security.SaveApplicationSettings(context);

            Assert.Equal("5", security.GetApplicationSetting("Financials.YearsToKeepData").Value);
            // A new BRSecurity instance reads the saved year back, so the save reached storage and
            // not just this context object.
            Assert.Equal(new DateTime(2027, 4, 1), new BRSecurity(session).GetApplicationSettingsContext().System_FinancialYear);

            BRAdmin admin = new BRAdmin(session);
            // Each call returns the current number and advances the counter, so two calls give
            // consecutive values.
            int first = admin.GetNextAuditNumAndUpdate(AuditNumType.FinJournalBatch);
            Assert.Equal(first + 1, admin.GetNextAuditNumAndUpdate(AuditNumType.FinJournalBatch));
        }

        private static void SetRecordLocking(string value)
        {
            // Writes the value into the mellelix.service section and saves only modified parts;
            // the service is expected to see it on its next lock call.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ((ServiceConfigSection)config.GetSection("mellelix.service")).Settings["RecordLocking"].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
