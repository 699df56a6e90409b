/*
 * Tests the audit layer against fresh test databases: creator and updater stamps, refusal of rows
 * changed outside the application, exception logging, and audit change records. The two helpers
 * write users and staff members directly through NHibernate sessions. Each test then acts through
 * sessions opened as those users, so stamps and displayed names show which user did what. Results
 * are mostly read back through a different session than the one that wrote them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Financials;
using Mellelix.DataObjects.Staff;
using Mellelix.DataObjects.Transient;
using NHibernate;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    public class AuditTests
    {
        [Fact]
        public void StampsCarryTheUserOfEachSessionThroughTheSharedListener()
        {
            DOUserServerSession admin = TestDatabase.CreateSession("audit_stamps");
            DOUserServerSession clerk = AddUser(admin, "Clerk");

            // The clerk and admin sessions write one after the other, so a stamp taken from the
            // wrong session would show up as the wrong user ID.
            new BRAudit(clerk).LogEvent(EventLogEntryTypeMellelix.Information, EventCategory.General, "by clerk", "");
            new BRAudit(admin).LogEvent(EventLogEntryTypeMellelix.Information, EventCategory.General, "by admin", "");
            int clerkID = clerk.UserSession.User.UserID;
            DOEventLog byClerk = new BRAudit(admin).GetAllEventLogs().Single(x => x.Title == "by clerk");
            Assert.Equal(new[] { clerkID, clerkID }, new[] { byClerk.CreatedBy, byClerk.UpdatedBy });
            // On insert, both the created and updated stamps are set together, so their dates are
            // expected to be equal.
            Assert.Equal(byClerk.CreatedDate, byClerk.UpdatedDate);
            // The admin session created by CreateSession is user 1, as this assertion and the
            // updater stamp below both rely on.
            Assert.Equal(1, new BRAudit(clerk).GetAllEventLogs().Single(x => x.Title == "by admin").CreatedBy);

            using (ISession session = new DABase(admin.ConnectionString).OpenSession())
            {
                DOEventLog log = session.Get<DOEventLog>(byClerk.EventLogID);
                log.Title = "changed by admin";
                // Updating through SaveOrUpdate under the admin session is expected to change only
                // UpdatedBy to 1, while CreatedBy stays the clerk's ID.
                new BRSecurity(admin).SaveOrUpdate(session, log);
                session.Flush();
            }
            DOEventLog changed = new BRAudit(clerk).GetAllEventLogs().Single(x => x.Title == "changed by admin");
            Assert.Equal(new[] { clerkID, 1 }, new[] { changed.CreatedBy, changed.UpdatedBy });
            Assert.True(changed.UpdatedDate >= changed.CreatedDate);
        }

        [Fact]
        public void AJournalChangedOutsideTheApplicationIsRefusedOnLoad()
        {
            DOUserServerSession admin = TestDatabase.CreateSession("audit_lock");
            DABase data = new DABase(admin.ConnectionString);
            DOFinJournal journal = new DOFinJournal { AccountID = 3, Debit = 10.5, TransactionDate = new DateTime(2026, 5, 1), DateEntered = new DateTime(2026, 5, 2) };
            using (ISession session = data.OpenSession())
            {
                new BRSecurity(admin).SaveOrUpdate(session, journal);
                session.Flush();
                // The second save goes through SaveOrUpdate as well, so the read-back of 12 shows
                // that an ordinary update loads without complaint.
                journal.Debit = 12;
                new BRSecurity(admin).SaveOrUpdate(session, journal);
                session.Flush();
            }
            Assert.Equal(12, data.GetByID<DOFinJournal>(journal.JournalID).Debit);

            using (ISession session = data.OpenSession())
            {
                // Raw SQL changes Debit without going through SaveOrUpdate, so the next load meets
                // a row that the application's save path did not write.
                session.CreateSQLQuery("update FinJournal set Debit = :debit where JournalID = :id")
                       .SetParameter("debit", 1200.0).SetParameter("id", journal.JournalID).ExecuteUpdate();
            }
            // NHibernate hands on the listener's refusal inside its own load exception.
            Exception refusal = Assert.ThrowsAny<HibernateException>(() => data.GetByID<DOFinJournal>(journal.JournalID));
            Assert.IsType<SecurityException>(refusal.InnerException);
        }

        [Fact]
        public void LogExceptionSavesTheErrorSendsTheReportAndTheLogNamesEachCreator()
        {
            DOUserServerSession admin = TestDatabase.CreateSession("audit_eventlog");
            DOUserServerSession clerk = AddUser(admin, "Clerk");
            AddStaffMember(admin, 1, "Ann", "Admin");
            string reports = "/tmp/mellelix-errorreports";
            Directory.CreateDirectory(reports);
            // Taking the existing file names first lets Except and Single pick out exactly one new
            // report. Any second new file would fail the test.
            string[] before = Directory.GetFiles(reports);
            // Starting one minute early gives margin, so entries written during the test fall
            // inside the queried window.
            DateTime start = DateTime.Now.AddMinutes(-1);

            int id = new BRAudit(admin).LogException(new InvalidOperationException("outer", new Exception("inner cause")), EventCategory.Admin, "while testing");
            new BRAudit(clerk).LogEvent(EventLogEntryTypeMellelix.Warning, EventCategory.General, "clerk warning", "details");
            // A session with no user behind it is expected to produce an entry with a null creator
            // name.
            new BRAudit(new DOUserServerSession { ConnectionString = admin.ConnectionString }).LogEvent(EventLogEntryTypeMellelix.Information, EventCategory.General, "Service started", "");

            string report = File.ReadAllText(Directory.GetFiles(reports).Except(before).Single());
            Assert.Contains("support@mellelix.test", report);
            Assert.Contains("inner cause", report);

            var logs = new BRAudit(clerk).GetEventLogs(start, DateTime.Now.AddMinutes(1));
            DOEventLog error = logs.Single(x => x.EventLogID == id);
            // The title is the outer exception's message. The creator name comes from the staff
            // member linked to user 1 and their contact, giving Ann Admin.
            Assert.Equal(new object[] { EventLogEntryTypeMellelix.Error, "outer", "Ann Admin", "Tests" }, new object[] { error.Level, error.Title, error.CreatedByName, error.AppType });
            Assert.Contains("Message: inner cause", error.Description);
            // The description is expected to end with the context text plus a trailing space.
            Assert.EndsWith("while testing ", error.Description);
            // The clerk has no staff member, so the expected name falls back to the username.
            Assert.Equal("Clerk", logs.Single(x => x.Title == "clerk warning").CreatedByName);
            Assert.Null(logs.Single(x => x.Title == "Service started").CreatedByName);
            Assert.Empty(new BRAudit(admin).GetEventLogs(start.AddDays(-2), start.AddDays(-1)));
        }

        [Fact]
        public void AuditChangesAreSavedOnlyWhenTheirTextChangesAndReadBackByEntityAndKey()
        {
            // The expected strings below are in invariant formatting, so the culture is fixed
            // before any value is turned into text.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            DOUserServerSession admin = TestDatabase.CreateSession("audit_changes");
            // A staff member for user 0 is added as well, so a lookup that picked the wrong staff
            // row would show No Logon instead of Ann Admin.
            AddStaffMember(admin, 0, "No", "Logon");
            AddStaffMember(admin, 1, "Ann", "Admin");
            BRAudit audit = new BRAudit(admin);

            audit.SaveAuditChange(MellelixEntity.Customer, 5, AuditChangeEntityKey.CustomerCreditLimit, "Credit limit", 1000m, 1234.56m);
            // According to the expectations below, this change and the ones from 0.5 to 0.501 and
            // from null to an empty string are not stored. Only the changes whose text differs
            // survive.
            audit.SaveAuditChange(MellelixEntity.Customer, 5, AuditChangeEntityKey.CustomerCreditLimit, "Credit limit", 1234.56m, 1234.61m);
            audit.SaveAuditChange(MellelixEntity.Customer, 5, AuditChangeEntityKey.CustomerCreditLimit, "Credit limit", 0.5, 0.501);
            audit.SaveAuditChange(MellelixEntity.Customer, 5, AuditChangeEntityKey.CustomerCreditLimit, "Credit limit", 0.5, 2.256);
            audit.SaveAuditChange(MellelixEntity.Customer, 5, AuditChangeEntityKey.CustomerIsStopCredit, "Stop credit", null, "");
            audit.SaveAuditChange(MellelixEntity.Customer, 5, AuditChangeEntityKey.CustomerIsStopCredit, "Stop credit", null, true);
            // This change belongs to customer 6, so it must not appear in customer 5's list.
            audit.SaveAuditChange(MellelixEntity.Customer, 6, AuditChangeEntityKey.CustomerIsStopCredit, "Stop credit", false, true);

            var changes = audit.GetAuditChanges(MellelixEntity.Customer, 5);
            // The expected order is the reverse of the save order, so the newest change comes
            // first.
            Assert.Equal(new[] { "|True", ".5|2.26", "1,000|1,234.6" }, changes.Select(x => x.OldValue + "|" + x.NewValue));
            Assert.All(changes, x => Assert.Equal("Ann Admin", x.CreatedByName));
            var stopCredit = Assert.Single(audit.GetAuditChangesByKey(MellelixEntity.Customer, 5, AuditChangeEntityKey.CustomerIsStopCredit));
            Assert.Equal("Stop credit", stopCredit.AuditDesc);

            // The keys are sorted before comparing because their order is not part of the
            // expectation.
            Assert.Equal(new[] { "Credit limit", "Stop credit" }, audit.GetAuditChangeEntityKeys(MellelixEntity.Customer).Select(x => x.Description).OrderBy(x => x));
        }

        private static DOUserServerSession AddUser(DOUserServerSession admin, string username)
        {
            DOUser user = new DOUser { Username = username };
            using (ISession session = new DABase(admin.ConnectionString).OpenSession())
            {
                // Flushing writes the user before the new session is opened with its ID.
                session.Save(user);
                session.Flush();
            }
            return TestDatabase.OpenSession(admin.ConnectionString, user.UserID);
        }

        private static void AddStaffMember(DOUserServerSession admin, int userID, string firstName, string lastName)
        {
            using (ISession session = new DABase(admin.ConnectionString).OpenSession())
            {
                DOContactDetail contact = new DOContactDetail { FirstName = firstName, LastName = lastName };
                // The contact is saved first so its ContactDetailID is set before the staff member
                // that refers to it.
                session.Save(contact);
                session.Save(new DOStaffMember { UserID = userID, ContactDetailID = contact.ContactDetailID });
                session.Flush();
            }
        }
    }
}
