using System;
using System.Data;
using System.IO;
using System.Linq;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataObjects.Transient;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    public class AdminTests
    {
        [Fact]
        public void CloseFinancialYearAsksFirstAndNeedsTheCloseRole()
        {
            DOUserServerSession session = TestDatabase.CreateSession("admin_close_ask");
            DateTime year = new BRSecurity(session).GetApplicationSettingsContext().System_FinancialYear;

            // When the first flag is false, the call throws a question instead of closing, and the
            // question quotes the current year start and the same date one year on, both in short
            // date format.
            ValidationException question = Assert.Throws<ValidationException>(() => new BRAdmin(session).CloseFinancialYear(false, false, GlobalConstants.MinimumDate));
            Assert.Contains(string.Format("from '{0}' to '{1}'", year.ToShortDateString(), year.AddYears(1).ToShortDateString()), question.Message);

            // Without the close role, the confirmed call returns false and is expected to write no
            // event log entry at all.
            session.UserSession.HasRoleAdmin_Manage_CloseFinYear = false;
            Assert.False(new BRAdmin(session).CloseFinancialYear(true, false, GlobalConstants.MinimumDate));
            Assert.Equal(year, new BRSecurity(session).GetApplicationSettingsContext().System_FinancialYear);
            Assert.Empty(new BRAudit(session).GetAllEventLogs());
        }

        [Fact]
        public void CloseFinancialYearStopsAtTheBackupWithoutSqlServer()
        {
            DOUserServerSession session = TestDatabase.CreateSession("admin_close_backup");
            DateTime year = new BRSecurity(session).GetApplicationSettingsContext().System_FinancialYear;

            // The role is kept here, so the confirmed close is expected to fail further on, log an
            // Error titled Financial Year Close Off, and never log Financial Year Closed.
            Assert.False(new BRAdmin(session).CloseFinancialYear(true, false, GlobalConstants.MinimumDate));

            Assert.Equal(year, new BRSecurity(session).GetApplicationSettingsContext().System_FinancialYear);
            var logs = new BRAudit(session).GetAllEventLogs();
            Assert.Contains(logs, x => x.Level == EventLogEntryTypeMellelix.Error && x.Title == "Financial Year Close Off");
            Assert.DoesNotContain(logs, x => x.Title == "Financial Year Closed");
        }

        [Fact]
        public void ServiceUpdatesRunTheUpdater()
        {
            string marker = Path.Combine(Path.GetDirectoryName(GlobalFunctions.GetUpdaterPath("MellelixServerUpdater")), "update.waiting");
            File.WriteAllText(marker, "");
            BRAdmin admin = new BRAdmin();

            Assert.Equal("2", admin.CheckServiceUpdates());
            Assert.Equal("0", admin.UpdateService());
            Assert.False(File.Exists(marker));
            Assert.Equal("0", admin.CheckServiceUpdates());
        }

        [Fact]
        public void GetDataTableReturnsTheRowsOfAQuery()
        {
            DOUserServerSession session = TestDatabase.CreateSession("admin_datatable");

            DataTable table = new BRAdmin(session).GetDataTable("SELECT username FROM \"User\" ORDER BY userid");

            // A new database holds one user, so the only row is Admin.
            Assert.Equal(new object[] { "Admin" }, table.Rows.Cast<DataRow>().Select(x => x["username"]).ToArray());
            // A new database holds the tables and columns the transaction history reads, and the product transaction types (collection 7006).
            DataTable held = new BRAdmin(session).GetDataTable("SELECT table_name || '.' || column_name FROM information_schema.columns UNION SELECT 'lookupinternal.' || \"Member\" FROM lookupinternal WHERE collection = 7006");
            // Each space-separated token is a table followed by its columns, which expand into
            // table.column pairs. For example, customerpaid.transactiondate.amounttotal yields
            // customerpaid.transactiondate and customerpaid.amounttotal. Except removes every pair
            // the query returned, so an empty result means all of them exist, and lookupinternal.1
            // requires a member 1 in collection 7006.
            Assert.Empty("fintaxdetail.transdate.totalamount.taxamount.transdescription.taxrateid.auditnum productaudit.transactiondate.quantity.productid.transactiontype.auditnumber customeropen.transactiondate.credit.description.auditnumber customeropentax.taxamount.fintaxgroupid.fintaxrateid.auditnumber customeraudit.transactiondate.debit.credit.description.auditnum.matched customerpaid.transactiondate.amounttotal.description.auditnumber lookupinternal.1"
                .Split(' ').SelectMany(t => t.Split('.').Skip(1).Select(c => t.Split('.')[0] + "." + c)).Except(held.Rows.Cast<DataRow>().Select(x => x[0].ToString())));
        }
    }
}
