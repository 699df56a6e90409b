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

            ValidationException question = Assert.Throws<ValidationException>(() => new BRAdmin(session).CloseFinancialYear(false, false, GlobalConstants.MinimumDate));
            Assert.Contains(string.Format("from '{0}' to '{1}'", year.ToShortDateString(), year.AddYears(1).ToShortDateString()), question.Message);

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

            Assert.Equal(new object[] { "Admin" }, table.Rows.Cast<DataRow>().Select(x => x["username"]).ToArray());
        }
    }
}
