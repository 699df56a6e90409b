/*
 * Carries out admin operations on the server: closing the financial year, running the server
 * updater, building a transaction history report and running a data conversion import. A year
 * close needs a confirmed second call and the close role. It then backs up the database, moves the
 * stored financial year forward and closes fixed assets. Last, it carries cumulative branch
 * balances forward as opening journals and purges older journals and balances in one transaction.
 * The history report runs one SQL query per source table for an audit number and maps each result
 * into a shared table through one row builder. Data conversion runs importers for setup data and
 * each licensed module in a fixed order, collects one status line per import and renders the lines
 * as a report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Diagnostics;
using System.Security.Permissions;
using System.IO;
using System.Data;
using NHibernate;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Agent;
using Microsoft.SqlServer.Management.Common;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Reporting;
using Mellelix.DataObjects.Transient;
using Mellelix.DataAccess;
using Mellelix.DataObjects.Financials;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.BRGeneral.Interfaces;
using Mellelix.BRGeneral.Factories;
using Mellelix.BFProxy;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Main BR Admin class
    /// </summary>
    public partial class BRAdmin : BRBase
    {
        #region Close Financial Year

        /// <summary>
        /// Works as a two-step confirmation. A call with closeConfirmed false throws a
        /// ValidationException whose message is the question to show the user, and the caller
        /// repeats the call with true. Returns true only when the user holds the close role and
        /// every step completed. Without the role nothing runs and the result is false. Any
        /// exception thrown by a step is logged and not rethrown, so the caller also gets false.
        /// When forceRecloseOfLastYear is true, the stored year is not advanced, but the fixed
        /// asset and main close still run against the current setting.
        /// </summary>
        public bool CloseFinancialYear(bool closeConfirmed, bool forceRecloseOfLastYear, DateTime finYear)
        {
            bool result = false;
            // The settings object is loaded once and changed in place below, and the same object
            // is handed to PerformCloseFinancialYearMain, so the main close sees the advanced
            // year.
            var appContext = CurrentBRSecurity.GetApplicationSettingsContext();
            // The year start is captured before any change so the new year and the audit messages
            // can be derived from it.
            DateTime previousFinancialYear = appContext.System_FinancialYear;

            if (closeConfirmed)
            {
                // A minimum date means no period end was given, so the last day of the current
                // financial year is used. For example, a year starting 1 July 2024 gives 30 June
                // 2025.
                if (finYear == GlobalConstants.MinimumDate)
                {
                    finYear = appContext.System_FinancialYear.AddYears(1).AddDays(-1);
                }

                try
                {
                    if (UserServerSession.UserSession.HasRoleAdmin_Manage_CloseFinYear)
                    {                        
                        // The backup runs before any setting or data is changed.
                        DatabaseBackup();
                        if (!forceRecloseOfLastYear)
                        {
                            // Close off the financial year
                            appContext.System_FinancialYear = previousFinancialYear.AddYears(1);
                            // The advanced year is saved on its own here. The transaction in
                            // PerformCloseFinancialYearMain covers only the purge and the opening
                            // journals, so a later failure leaves this saved value in place.
                            CurrentBRSecurity.SaveApplicationSettings(appContext);

                            CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Informational, EventCategory.Admin,
                                "Financial Year Closed", "Financial Year Closed" + string.Format("Old Financial Year: {0}", previousFinancialYear.ToShortDateString()) + string.Format("New Financial Year: {0}", previousFinancialYear.AddYears(1).ToShortDateString()));
                        }                        
                        
                        // Update fixed assets to disable Adjust option for transactions not closed
                        CurrentBRFixedAsset.SetFixedAssetCanAdjustStatus(); //this is normally handled during the test variances, but need to do this a more to make sure anything that isn't included is locked off
                        
                        // Process Fixed Assets for year close
                        if (finYear == GlobalConstants.MinimumDate)
                        {
                            finYear = appContext.System_FinancialYear;
                        }
                        // Fixed assets are closed with the period end date, which is either the
                        // date passed in or the default worked out above.
                        CurrentBRFixedAsset.PerformFixedAssetYearClose(finYear);

                        // Process main Financial close
                        PerformCloseFinancialYearMain(appContext);
                        
                        // Both dates in this message come from the year captured before the close,
                        // whether or not the stored year was advanced.
                        CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Informational, EventCategory.Admin, "Financial Year Close Off", string.Format("The financial year has been closed off, was {0} now {1}.", previousFinancialYear.ToString("dd/MM/yyyy"), previousFinancialYear.AddYears(1).ToString("dd/MM/yyyy")));

                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    // Logs an error entry and then the exception itself; the caller sees only the
                    // false result.
                    CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Error, EventCategory.Admin, "Financial Year Close Off", string.Format("There was a problem closing off the financial year"));
                    CurrentBRAudit.LogException(ex, EventCategory.Admin);
                }                                               
            }
            else
            {
                // The message shows the current year start and the next one. For example, 1 July
                // 2024 moves to 1 July 2025.
                throw new ValidationException(string.Format("Are you sure you wish to close the current Financial Year from '{0}' to '{1}' ?", appContext.System_FinancialYear.ToShortDateString(), appContext.System_FinancialYear.AddYears(1).ToShortDateString()));
            }

            return result;
        }
        #endregion
        #region Private Function Close Financial Year

        /// <summary>
        /// Builds every opening balance journal in memory first, reading through the financial and
        /// lookup services. Only then does it open one NHibernate session, delete the old journal
        /// and balance rows and save the new journals, committing both together. It must run after
        /// the financial year setting has been advanced, because the cutoff is derived from that
        /// setting.
        /// </summary>
        private void PerformCloseFinancialYearMain(DOApplicationSettingContext appContext)
        {
            // We can't do table truncates because we only want to clean out parts of the table
            // 1. Carry forward closing balances as opening balance journals for each branch

            // Get the financial year and the last valid financial date
            DateTime financialYear = appContext.System_FinancialYear;
            // Rows dated before this cutoff are purged, and the balances up to the day before it
            // become the opening journals, dated on that day. For example, with a financial year
            // of 1 July 2024 and 2 years kept, the cutoff is 1 July 2022.
            DateTime lastValidFinancialDate = financialYear.AddYears(-appContext.Financials_YearsToKeepData);
							
            // Setup for Journal Batch for opening balances
            int finJourBatchID = CurrentBRAdmin.GetNextAuditNumAndUpdate(AuditNumType.FinJournalBatch);
            // A single batch number is drawn and the counter updated once, and the number is
            // shared by the journals of all branches. It is drawn even if no journals end up being
            // created.
            List<DOFinJournal> doFinJournals = new List<DOFinJournal>();
            // Each branch gets its own trial balance and its own set of opening journals tagged
            // with the branch ID.
            List<DOLookupExternal> branches = CurrentBRLookup.GetLookupExternals(LookupExternal.Branch);
            foreach (DOLookupExternal branch in branches)
            {
                // The trial balance runs from the minimum date, so each closing balance is
                // cumulative for the branch up to the day before the cutoff, not just one year's movement.
                DataTable dt = CurrentBRFinancial.FinTrialBalanceReport(GlobalConstants.MinimumDate, lastValidFinancialDate.AddDays(-1), false, branch.LookupID, false);
                // Fetched again for each branch and used only to map a trial balance account code
                // to its account ID and account type.
                List<DOFinAccountGLResult> glAccountList = CurrentBRFinancial.GetGLChartAccountsResult(0, true, false, true).DeepClone();
                
                foreach (DataRow row in dt.Rows)
                {
                    // Get Closing Account Balance Figure
                    string accountCode = row["AccountCode"].ToString();
                    // The closing balance is a signed amount, read through its string form.
                    double endingAmt = Convert.ToDouble(row["ClosingBalance"].ToString());

                    // Get Account Matching the Account Code
                    DOFinAccountGLResult account = glAccountList.FirstOrDefault(x => x.AccountCode == accountCode);
                    // Trial balance rows whose account code is missing from the chart produce no
                    // opening journal, so their balance is not carried forward.
                    if (account != null)
                    {
                        // Split the ending amount into debit and credit based on the account type
                        double balanceDr = 0;
                        double balanceCr = 0;
                        // The signed balance is split into a debit or a credit figure by the
                        // account type, using the rule in GetDebitCreditFromAmount.
                        CurrentBRFinancial.GetDebitCreditFromAmount(endingAmt, account.AccountTypeID, out balanceDr, out balanceCr);
                        
                        // Create the opening balance journal for the account
                        doFinJournals.Add(CurrentBRFinancial.CreateFinJournal(finJourBatchID, lastValidFinancialDate.AddDays(-1), lastValidFinancialDate.AddDays(-1), account.AccountID, balanceDr, balanceCr, "**Open Balance Journal**", 0, FinJournalSource.GeneralLedger, "Financial Year Close Off", false, branch.LookupID));                   
                    }
                }
            }
            // The session and the transaction are both disposed when the block ends, after a
            // commit or a failure.
            using (ISession db = CurrentDAAdmin.OpenSession())
            using (ITransaction dbTransaction = db.BeginTransaction())
            {
                // If anything fails, the transaction is never committed, so the deletes and the
                // new opening journals are discarded together, and the failure goes on to the
                // caller.
                try
                {
                    // 2. Delete journals and account balances dated before the last valid financial date
                    db.CreateQuery(string.Format("delete from DOFinJournal j WHERE j.TransactionDate < '{0}' AND j.JournalID > 0", lastValidFinancialDate.ToString("yyyy-MM-dd"))).ExecuteUpdate();
                    // Dates are written as yyyy-MM-dd in the query text. For example, a cutoff of
                    // 1 July 2022 deletes balance rows whose Year is before '2022-07-01'. Only
                    // rows with a positive ID are matched.
                    db.CreateQuery(string.Format("delete from DOFinAccountBalance b WHERE b.Year < '{0}' AND b.AccountBalanceID > 0", lastValidFinancialDate.ToString("yyyy-MM-dd"))).ExecuteUpdate();                    
                    // Budgets are not deleted, they carry forward

                    // Save opening balances
                    CurrentBRFinancial.SaveFinJournalsInternal(doFinJournals, db, true);
                    // The opening journals are saved in the same session after the deletes, so
                    // they survive them although they are dated before the cutoff.
                    dbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Logged under the Financial category and rethrown. CloseFinancialYear then
                    // logs it again under Admin and returns false.
                    CurrentBRAudit.LogException(ex, EventCategory.Financial);
                    throw;
                }
            }
        }

        #endregion

        #region Check For Updates

        /// <summary>
        /// Check if any updates are available for the Update Service
        /// </summary>
        /// <returns>The exit code of the updater check</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")] 
        public string CheckServiceUpdates()
        {
            string result = string.Empty;
            // The calling thread blocks until the updater exits. The exit code comes back as a
            // string, and its meaning is set by the updater.
            using (Process process = new Process())
            {  
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.FileName = GlobalFunctions.GetUpdaterPath("MellelixServerUpdater");
                process.StartInfo.Arguments = "/justcheck";
                process.StartInfo.UseShellExecute = true;

                process.Start();
                process.WaitForExit();

                result = process.ExitCode.ToString();
            }
            return result;
        }

        #endregion

        #region Update Service (Auto Updater)

        /// <summary>
        /// Runs the server updater silently and returns its exit code as a string. The LinkDemand
        /// requires full trust from the immediate caller.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public string UpdateService()
        {
            using (Process process = new Process())
            {
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.FileName = GlobalFunctions.GetUpdaterPath("MellelixServerUpdater");
                process.StartInfo.Arguments = "/silentall -nofreqcheck";
                process.StartInfo.UseShellExecute = false;

                process.Start();

                // The exit code is read once the updater has exited.
                process.WaitForExit();
                return process.ExitCode.ToString();
            }
        }

        #endregion

        #region Database Backup

        private static readonly UIntPtr HKEY_CLASSES_ROOT = new UIntPtr(0x80000000); // Predefine values for TryOpenKey
        private static readonly UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001);
        private static readonly UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);
        private static readonly UIntPtr HKEY_USERS = new UIntPtr(0x80000003);
        private static readonly UIntPtr HKEY_PERFORMANCE_DATA = new UIntPtr(0x80000004);
        private static readonly UIntPtr HKEY_CURRENT_CONFIG = new UIntPtr(0x80000005);
        private static readonly UIntPtr HKEY_DYN_DATA = new UIntPtr(0x80000006);

        /// <summary>
        /// Windows registry access flag that selects the 64-bit registry view.
        /// </summary>
        private static int KEY_WOW64_64KEY = 0x0100;
        /// <summary>
        /// Groups the inputs for one database backup: the connection, the target folder and file
        /// name, the SMO progress and completion handlers, and whether to zip the result.
        /// </summary>
        private class BackupParams
        {
            public string ConnectionString { get; set; }
            public string FolderPath { get; set; }
            public string FileName { get; set; }
            public PercentCompleteEventHandler PercentCompleteEventHandler { get; set; }
            public ServerMessageEventHandler BackupCompleteEventHandler { get; set; }
            public bool ZipBackupFile { get; set; }
            
        }        
        
        #endregion        

        #region Transaction History

        /// <summary>
        /// Collects every row tagged with one audit number across the financial, fixed asset,
        /// product and customer tables. Each query feeds CreateTransHistoryDataRows, which maps
        /// that query's own column names onto the shared columns. Rows are appended in query order,
        /// grouped by source table and not sorted.
        /// </summary>
        public DataTable GetTransactionHistoryReportData(long auditNum)
        {
            // Add the table columns for the return datatable
            DataTable dt = new DataTable();
            // The columns are added without a type, so each one is a string column.
            dt.Columns.Add("TableName");
            dt.Columns.Add("CreatedDate");
            dt.Columns.Add("CreatedBy");
            dt.Columns.Add("EnteredDate");
            dt.Columns.Add("Detail");
            dt.Columns.Add("Debit");
            dt.Columns.Add("Credit");
            
            // The SQL joins account code, account name and notes with ' | ' into one column. Its
            // CreatedDate fills CreatedDate and its DateEntered fills EnteredDate.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select fj.CreatedDate,fj.DateEntered,fj.Debit,fj.Credit,(f.AccountCode + ' | ' + f.DisplayName + ' | ' + fj.Notes) as Notes, u.username from FinJournal fj inner join [User] u ON fj.CreatedBy = u.UserID INNER JOIN FinAccountGL f ON f.AccountID = fj.AccountID Where FinAuditNum={0}", auditNum), "Financial Journal Table", "CreatedDate", "username", "DateEntered", "Debit", "Credit", new string[] { "Notes" });
            // TotalAmount is shown as the debit and TaxAmount as the credit. The detail joins the
            // description with the tax rate name.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.TransDate,b.CreatedDate,b.TotalAmount,b.TaxAmount,b.TransDescription, u.username, tr.name from FinTaxDetail b inner join [User] u ON b.CreatedBy = u.UserID inner join FinTaxRate tr ON b.TaxRateID = tr.FinTaxRateID  where AuditNum={0}", auditNum), "Tax Detail Table", "CreatedDate", "username", "TransDate", "TotalAmount", "TaxAmount", new string[] { "TransDescription", "Name" });
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.TransactionDate,b.CreatedDate,b.Debit,b.Credit,b.Detail, u.username from FixedAssetTransaction b inner join [User] u ON b.CreatedBy = u.UserID Where AuditNum={0}", auditNum), "Fixed Asset Transaction Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.TransactionDate,b.CreatedDate,b.Debit,b.Credit,b.Notes, u.username from FixedAssetJournal b inner join [User] u ON b.CreatedBy = u.UserID Where AuditNum={0}", auditNum), "Fixed Asset Journal Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Notes" });
            // There are no amounts for this table, so empty strings fill Debit and Credit. The
            // product code is padded to 20 characters before the tab-separated description and
            // quantity.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.TransactionDate,b.CreatedDate,'' as Debit,'' as Credit, Convert(varchar(20),p.ProductCode) + Replicate(' ' ,(20-Len(Convert(varchar(20),p.ProductCode)))) + Char(9) + l.Description + Char(9) + Convert(nvarchar(20), b.Quantity) as Detail,  u.username from ProductAudit b inner join [User] u ON b.CreatedBy = u.UserID inner join [Product] p ON p.ProductID = b.ProductID INNER JOIN [LookupInternal] l ON l.Member = b.TransactionType WHERE AuditNumber={0} AND l.Collection=7006", auditNum), "Product Audit Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            // Only transactions with a from or to location are listed here, with both location
            // names in the detail.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.TransactionDate, b.CreatedDate,'' as Debit,'' as Credit, l.Description + Char(9) + b.OrderNumber + Char(9) + locationFrom.Description + Char(9) + locationTo.Description + Char(9) as Detail,  u.username from ProductTransaction b inner join [User] u ON b.CreatedBy = u.UserID INNER JOIN [LookupInternal] l ON l.Member = b.TransactionType INNER JOIN [ProductLocation] locationFrom ON locationFrom.ProductLocationID = b.LocationFromID  INNER JOIN [ProductLocation] locationTo ON locationTo.ProductLocationID = b.LocationToID WHERE AuditNumber={0} AND l.Collection=7006 AND (LocationFromID != 0 OR LocationToID != 0)", auditNum), "Product Transaction Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            // ProductTransactionLine has no transaction date, so a fixed 1900-01-01 fills the
            // entered date column.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select Convert(datetime,'1900-01-01') as TransactionDate, b.CreatedDate,'' as Debit,'' as Credit, b.ProductCode + Char(9) + b.ProductDescription + Char(9) + Convert(nvarchar(20),b.Quantity) as Detail,  u.username from ProductTransactionLine b inner join [User] u ON b.CreatedBy = u.UserID WHERE AuditNumber={0}", auditNum), "Product Transaction Line Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            // A positive TransactionTotal goes to Debit. A zero or negative total goes to Credit
            // and keeps its sign, so -50 shows Debit 0 and Credit -50.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.TransactionDate, b.CreatedDate, (CASE WHEN TransactionTotal > 0 THEN TransactionTotal ELSE 0 END) as Debit,(CASE WHEN TransactionTotal <= 0 THEN TransactionTotal ELSE 0 END) as Credit, l.Description + Char(9) + b.OrderNumber as Detail,  u.username from ProductTransaction b inner join [User] u ON b.CreatedBy = u.UserID INNER JOIN [LookupInternal] l ON l.Member = b.TransactionType WHERE AuditNumber={0} AND l.Collection=7006 AND (LocationFromID=0 OR LocationToID = 0)", auditNum), "Main Transaction Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            // The invoice takes its transaction date from the linked product transaction, and its
            // total is shown as a debit.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select p.TransactionDate as TransactionDate, b.CreatedDate,b.Total as Debit,'' as Credit, b.Title + Char(9) + 'Invoice ' + b.InvoiceNumber as Detail,  u.username from CustomerInvoice b inner join [User] u ON b.CreatedBy = u.UserID INNER JOIN [ProductTransaction] p ON p.ProductTransactionID = b.ProductTransactionID WHERE b.AuditNumber={0}", auditNum), "Customer Invoice Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.TransactionDate, b.CreatedDate,'' as Debit,b.Credit, b.Description as Detail, u.username from CustomerOpen b inner join [User] u ON b.CreatedBy = u.UserID WHERE AuditNumber={0}", auditNum), "Customer Open Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            // The created date also serves as the transaction date. The detail shows the tax
            // amount, the tax group and the rate followed by a percent sign.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.CreatedDate as TransactionDate, b.CreatedDate,'' as Debit,'' as Credit, Convert(nvarchar(128),b.TaxAmount)  + Char(9) + ' ' + g.TaxGroup + ' (' + Convert(nvarchar(128),r.Rate) + '% ) ' as Detail, u.username from CustomerOpenTax b inner join [User] u ON b.CreatedBy = u.UserID INNER JOIN FinTaxGroup g ON b.FinTaxGroupID = g.TaxGroupID INNER JOIN FinTaxRate r ON r.FinTaxRateID = b.FinTaxRateID WHERE AuditNumber={0}", auditNum), "Customer Open Tax Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            // Only customer audit rows marked as matched are listed.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select b.TransactionDate, b.CreatedDate, b.Debit, b.Credit, b.Description as Detail, u.username from CustomerAudit b inner join [User] u ON b.CreatedBy = u.UserID WHERE AuditNum={0} AND Matched=1", auditNum), "Customer Audit Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
            // A paid row is listed once when any customer audit row shares its number.
            CreateTransHistoryDataRows(ref dt, string.Format(@"Select cp.TransactionDate, cp.CreatedDate, '' as Debit, cp.AmountTotal as Credit, cp.Description as Detail, u.username from CustomerPaid cp inner join [User] u ON cp.CreatedBy = u.UserID WHERE AuditNumber={0} AND EXISTS (Select 1 from [CustomerAudit] ca WHERE ca.AuditNum = cp.AuditNumber)", auditNum), "Customer Paid Table", "CreatedDate", "username", "TransactionDate", "Debit", "Credit", new string[] { "Detail" });
                                
            return dt;

        }

        /// <summary>
        /// Runs the query through GetDataTable and copies each result row into a new row of dt
        /// under the given source table name. Every named source column must be in the query
        /// result, since looking up a missing column name on a DataRow throws. An empty result adds
        /// nothing.
        /// </summary>
        private void CreateTransHistoryDataRows(ref DataTable dt, string sql, string tableName, string createdDateSourceColumn, string createdBySourceColumn, string enteredDateSourceColumn, string debitSourceColumn, string creditSourceColumn, string[] detailSourceColumnParams)
        {
            DataTable dtSource = null;
            DataRow dr = null;

            dtSource = CurrentBRAdmin.GetDataTable(sql);
            if (dtSource.Rows.Count > 0)
            {
                foreach (DataRow row in dtSource.Rows)
                {
                    dr = dt.NewRow();
                    dr["TableName"] = tableName;
                    dr["CreatedDate"] = row[createdDateSourceColumn];
                    dr["CreatedBy"] = row[createdBySourceColumn];
                    dr["EnteredDate"] = row[enteredDateSourceColumn];
                    dr["Debit"] = row[debitSourceColumn];
                    dr["Credit"] = row[creditSourceColumn];
                    dr["Detail"] = CreateTransHistDetail(detailSourceColumnParams, row);
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Joins the named columns of one row, each followed by a tab, and skips blank names. For
        /// example, {"TransDescription","Name"} with values Sale and Standard gives
        /// "Sale\tStandard\t". A database null becomes an empty entry.
        /// </summary>
        private string CreateTransHistDetail(string[] detailParams, DataRow row)
        {
            string result = string.Empty;
            foreach (string detailParam in detailParams)
            {
                if (!string.IsNullOrWhiteSpace(detailParam))
                {
                    result += string.Format("{0}\t", row[detailParam]);
                }                
            }

            return result;
        }
        #endregion
        #region Perform Data Conversion

        /// <summary>
        /// The factory builds a converter for the given type from the connection string, parameters
        /// and data source. Each import call returns a status string, which becomes one Detail row.
        /// The rows are then rendered as the data conversion report, which returns the stream and
        /// sets userData.
        /// </summary>
        public MemoryStream PerformDataConversion(DataConverterType type, string connectionString, List<Object> parameters, string dataSource, out object userData)
        {
            // Add the Detail column to the table for the report results
            DataTable dt = new DataTable();
            dt.Columns.Add("Detail");

            // Create the data converter
            IDataConverter converter = DataConverterFactory.CreateDataConverter(type, UserServerSession, connectionString, parameters, dataSource);
                        
            // Set before the first import so that every import that follows runs in purge mode.
            converter.PurgeAllData = true;

            // Import the Admin data and add the data to the report table
            AddDataRow(dt, converter.ImportFinancialYear());
            AddDataRow(dt, converter.ImportAuditNumbers());
            
            // Get only the modules that are registered
            List<MellelixModules> allRegisteredModules = GetRegisteredModules();

            // ================   Common Module =================
            if (allRegisteredModules.Any(x => x == MellelixModules.Common))
            {
                // Since this import takes some time we need to update the user on what's going on..
                var callback = OperationContext.Current.GetCallbackChannel<IMyContractCallback>();
                callback.OnProgressUpdate("Importing Staff Members");
                AddDataRow(dt, converter.ImportStaffMembers());
            }

            // ================   Financial Module =================
            if (allRegisteredModules.Any(x => x == MellelixModules.Financials))
            {
                AddDataRow(dt, converter.ImportChartOfAccounts());
                AddDataRow(dt, converter.ImportFinControlLinks());
                AddDataRow(dt, converter.ImportAccountBalances());
                AddDataRow(dt, converter.ImportAccountBudgets());
                AddDataRow(dt, converter.ImportFinJournalBatches());
                AddDataRow(dt, converter.ImportFinJournals());
                AddDataRow(dt, converter.ImportFinDailyBankings());
                AddDataRow(dt, converter.ImportFinBankReconciliation());
                AddDataRow(dt, converter.ImportFinPayees());
                AddDataRow(dt, converter.ImportFinReportReprints());
                AddDataRow(dt, converter.ImportFinBankImports());
                AddDataRow(dt, converter.ImportFinBankImportRules());
                AddDataRow(dt, converter.ImportFinTaxDetail());
            }
            
            if (allRegisteredModules.Any(x => x == MellelixModules.FixedAssets))
            {
                // Types, locations and GL codes are imported before the assets themselves.
                AddDataRow(dt, converter.ImportFixedAssetTypes());
                AddDataRow(dt, converter.ImportFixedAssetLocations());
                AddDataRow(dt, converter.ImportFixedAssetGLCodes());
                AddDataRow(dt, converter.ImportFixedAssets());
            }

            if (allRegisteredModules.Any(x => x == MellelixModules.Products))
            {
                // Product locations are imported before products, and below, customers before
                // their invoices.
                AddDataRow(dt, converter.ImportProductLocations());
                AddDataRow(dt, converter.ImportProducts());
            }
            if (allRegisteredModules.Any(x => x == MellelixModules.Customers))
            {
                AddDataRow(dt, converter.ImportCustomers());
                AddDataRow(dt, converter.ImportCustomerInvoices());
            }

            // The report has no other data than the Detail rows gathered above.
            DOReport report = new DOReport();
            report.FileName = "Admin.DataConversion";
            report.DefaultTitle = "Data Conversion Report";
            report.DisplayName = "Data Conversion Report";
            report.IsFavourite = false;

            return CurrentBRReporting.RunReport(report, dt, out userData);
        }

        /// <summary>
        /// Builds the module list from the session's module flags, with Setup, Common and Admin
        /// always included. PerformDataConversion checks only Common, Financials, FixedAssets,
        /// Products and Customers. The other flags add modules that no import block here tests for.
        /// </summary>
        private List<MellelixModules> GetRegisteredModules()
        {
            List<MellelixModules> result = new List<MellelixModules>();

            // Always import setup, common and admin data
            result.Add(MellelixModules.Setup);
            result.Add(MellelixModules.Common);
            result.Add(MellelixModules.Admin);

            if (UserServerSession.UserSession.HasModuleSuppliers) result.Add(MellelixModules.Suppliers);
            if (UserServerSession.UserSession.HasModulePOS) result.Add(MellelixModules.POS);
            if (UserServerSession.UserSession.HasModuleJobManagement) result.Add(MellelixModules.JobClosedJobs);
            if (UserServerSession.UserSession.HasModuleCustomers) result.Add(MellelixModules.Customers);
            if (UserServerSession.UserSession.HasModuleCashbook) result.Add(MellelixModules.Cashbook);
            if (UserServerSession.UserSession.HasModuleFixedAssets) result.Add(MellelixModules.FixedAssets);
            if (UserServerSession.UserSession.HasModuleFinancials) result.Add(MellelixModules.Financials);
            if (UserServerSession.UserSession.HasModuleProducts) result.Add(MellelixModules.Products);

            return result;
        }

        /// <summary>
        /// Appends one row whose only value is the given import status text.
        /// </summary>
        private void AddDataRow(DataTable dt, string value)
        {
            DataRow dr = dt.NewRow();
            dr["Detail"] = value;
            dt.Rows.Add(dr);
        }

        #endregion
    }
}
