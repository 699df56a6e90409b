/*
 * Builds profit and loss report tables by extending the rows that FinProfitLossYearMonthReport
 * returns. FinProfitLossWithBudgetsReport adds month-to-date, year-to-date and annual budget
 * columns, variances and optional percentages. It fetches a budget for each ordinary account and
 * rolls the figures into total and consolidation rows as it walks the table in row order. The two
 * last-year reports each run a base report twice on the same ParameterCollection, once for the
 * given date and once with Date moved back one year and then restored. They merge the two result
 * tables row by row on AccountID. CascadeBudgetTotal is a recursive helper that pushes one budget
 * amount up an account's chain of totals.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Financials;
using DataDynamics.ActiveReports;
using Mellelix.CommonUtilities;

namespace Mellelix.BRGeneral
{
    public partial class BRFinancial : BRBase
    {

        #region "BudgetStuff"

        /// <summary>
        /// Profit and loss with budget report
        /// </summary>
        /// <param name="parameters">Paramters</param>
        public DataTable FinProfitLossWithBudgetsReport(ParameterCollection parameters)
        {
            // The year/month actuals table is extended in place and returned, so its MTD, YTD,
            // AccountID, AccountCode, IsHeader and ClosingInventory cells are read and written
            // directly by the loop below.
            DataTable currentDataTable = FinProfitLossYearMonthReport(parameters);

            // Every report row with an integer AccountID is looked up in this account list; the
            // match supplies the object type, the account type, and the TotalingAddToAccounts and
            // ConsolidatedAccounts links used below.
            List<DOFinAccountGLResult> glAccounts = GlobalFunctions.DeepClone<List<DOFinAccountGLResult>>(GetGLChartAccountsResult(0, true, false));

            // The Budgets parameter holds the LookupID of the chosen budget; the matching cached
            // lookup supplies the Description for the BudgetDescription parameter and is passed to
            // GetAccountBudget for each account row.
            DOLookupExternal budget = CurrentBRLookup.GetLookupExternalsCached(LookupExternal.Finance_Budgets, false).FirstOrDefault(x => x.LookupID == Convert.ToInt32(parameters["Budgets"].Value));

            parameters.Add(this.CurrentBRReporting.SetupParameter("BudgetDescription", Parameter.DataType.String, false, string.Empty, budget.Description));
            // currentBranch starts as a newly created branch lookup and is replaced below only
            // when a nonzero Branches value is given; either way it is what GetAccountBudget
            // receives.
            DOLookupExternal currentBranch = CurrentBRLookup.CreateLookupExternal(LookupExternal.Finance_Branches);
            DOFinAccountBudget accountBudget = null;

            // closingInventory carries a closing stock account's annual budget from that account's
            // row to the first total row it feeds, where it is reset to 0.
            decimal closingInventory = 0;
            // The report date picks the month for the MTD budget and ends the year-to-date budget
            // range.
            DateTime date = Convert.ToDateTime(parameters["Date"].Value);
            Parameter param;
            int branchID = 0;

            // Branches is optional; when it is missing or its value does not parse, branchID stays
            // 0 and the newly created branch lookup is kept.
            if ((param = parameters["Branches"]) != null)
            {
                int.TryParse(param.Value.ToString(), out branchID);
            }

            bool showPercentageOf = Convert.ToBoolean(parameters["ShowPercentageOf"].Value);

            // The financial year start comes from the system financial-year setting and the report
            // date, and is the start date handed to GetAccountBudget for every account.
            DateTime startDate = GlobalFunctions.GetFinYear(CurrentBRSecurity.GetApplicationSettingsContext().System_FinancialYear, date);

            // Check if financial year has been specified in report output and adjust
            int year = 0;
            if (parameters["FinancialYearStarting"] != null)
            {
                year = Convert.ToInt32(parameters["FinancialYearStarting"].Value);
            }

            // Only the year is replaced; the derived start month is kept and the day is set to 1.
            if (year != 0)
            {
                startDate = new DateTime(year, startDate.Month, 1);
            }

            if (branchID != 0)
            {
                // The branch is matched by LookupID among the cached branch lookups.
                currentBranch = CurrentBRLookup.GetLookupExternalsCached(LookupExternal.Finance_Branches, false).FirstOrDefault(x => x.LookupID == branchID);
            }

            // Columns added by name only are string columns, so every decimal written to them is
            // stored as text and each later read goes back through ToString and decimal.TryParse,
            // where an empty cell parses as 0.
            currentDataTable.Columns.Add("MTDBudget");
            currentDataTable.Columns.Add("MTDPercent");
            currentDataTable.Columns.Add("YTDBudget");
            currentDataTable.Columns.Add("YTDPercent");
            currentDataTable.Columns.Add("AnnualBudget");
            currentDataTable.Columns.Add("MTDVariance");
            currentDataTable.Columns.Add("YTDVariance");
            currentDataTable.Columns.Add("YTDClosingInventory");

            // Rows both pull and push budgets through other rows of this table, so row order
            // matters. An ordinary account pushes into its totals when it is reached, and a total
            // passes its accumulated values on when its own row is reached. A consolidation pulls
            // from its members when it is reached. Values that reach a total after its own row was
            // processed go no further up.
            foreach (DataRow reportRow in currentDataTable.Rows)
            {
                //Get account GL with ID from reportrow
                int accountID = 0;

                // Per-row working values start at 0 and double as TryParse outputs, so after a
                // failed parse they hold 0.
                decimal mtdBud = 0;
                decimal ytdBud = 0;
                decimal annBud = 0;
                decimal rowMtdBudget = 0;
                decimal rowYtdBudget = 0;
                decimal rowAnnualBudget = 0;

                decimal mtdActual = 0;
                decimal ytdActual = 0;
                decimal closingInv = 0;
                decimal mtdVar = 0;
                decimal ytdVar = 0;
                // Rows whose AccountID does not parse as an integer are left untouched, including
                // the header blanking and percentages at the end of this block.
                if (int.TryParse(reportRow["AccountID"].ToString(), out accountID))
                {


                    // The account's object type picks one of three branches: Consolidation,
                    // AccountTotal, or any other type, which is treated as an ordinary budgeted
                    // account.
                    DOFinAccountGLResult account = glAccounts.Find(x => x.AccountID == accountID);

                    if (account.FinObjectTypeID == FinancialObjectType.Consolidation)
                    {
                        // Each member's current row budgets are added to this row's running
                        // budgets, so members of 100 and 250 on an empty row leave MTDBudget at
                        // 350. Variances are recomputed after each member from the running total.
                        foreach (DOFinAccountGL addTo in account.ConsolidatedAccounts.Select(x => x.GLAccountItem))
                        {
                            foreach (DataRow row in currentDataTable.Rows)
                            {
                                int currAccountID = 0;

                                if (int.TryParse(row["AccountID"].ToString(), out currAccountID))
                                {
                                    if (currAccountID == addTo.AccountID)
                                    {
                                        // A member row that comes later in the table has not been
                                        // processed yet, so its empty budget cells parse as 0 and
                                        // add nothing.
                                        decimal.TryParse(row["MTDBudget"].ToString(), out rowMtdBudget);
                                        decimal.TryParse(row["YTDBudget"].ToString(), out rowYtdBudget);
                                        decimal.TryParse(row["AnnualBudget"].ToString(), out rowAnnualBudget);

                                        decimal currentValue;
                                        decimal.TryParse(reportRow["MTDBudget"].ToString(), out currentValue);
                                        reportRow["MTDBudget"] = currentValue + rowMtdBudget;
                                        decimal.TryParse(reportRow["YTDBudget"].ToString(), out currentValue);
                                        reportRow["YTDBudget"] = currentValue + rowYtdBudget;
                                        decimal.TryParse(reportRow["AnnualBudget"].ToString(), out currentValue);
                                        reportRow["AnnualBudget"] = currentValue + rowAnnualBudget;

                                        // MTDVariance is written only when the MTD actual parses;
                                        // otherwise it keeps its current value.
                                        if (decimal.TryParse(reportRow["MTD"].ToString(), out mtdActual))
                                            reportRow["MTDVariance"] = System.Math.Abs(Convert.ToDecimal(reportRow["MTDBudget"].ToString()) - mtdActual);
                                        // An unparseable YTD actual leaves YTDVariance as it is.
                                        // Both this break and the next one end the scan at the
                                        // first row carrying the member's AccountID.
                                        if (!decimal.TryParse(reportRow["YTD"].ToString(), out ytdActual))
                                        {
                                            break;
                                        }
                                        reportRow["YTDVariance"] = System.Math.Abs(Convert.ToDecimal(reportRow["YTDBudget"].ToString()) - ytdActual);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    else
                    {


                        // The budget record is fetched for totals too, but only the
                        // ordinary-account branch further down reads accountBudget.
                        accountBudget = GetAccountBudget(startDate, budget, currentBranch, accountID);

                        //If not one of headers, add to nulls
                        if (!reportRow["AccountCode"].ToString().Equals(string.Empty))
                        {
                            // A failed parse means the cell is empty and the out value is 0, so
                            // for rows with an account code these lines turn empty budget and
                            // variance cells into 0 and leave filled cells as they are.
                            if (!decimal.TryParse(reportRow["MTDBudget"].ToString(), out mtdBud))
                                reportRow["MTDBudget"] = mtdBud;
                            if (!decimal.TryParse(reportRow["YTDBudget"].ToString(), out ytdBud))
                                reportRow["YTDBudget"] = ytdBud;
                            if (!decimal.TryParse(reportRow["AnnualBudget"].ToString(), out annBud))
                                reportRow["AnnualBudget"] = annBud;
                            if (!decimal.TryParse(reportRow["MTDVariance"].ToString(), out mtdVar))
                                reportRow["MTDVariance"] = mtdVar;
                            if (!decimal.TryParse(reportRow["YTDVariance"].ToString(), out ytdVar))
                                reportRow["YTDVariance"] = ytdVar;
                        }

                        // The row's current budgets are read back; for a total row these are the
                        // sums its members have already pushed into it.
                        decimal.TryParse(reportRow["MTDBudget"].ToString(), out rowMtdBudget);
                        decimal.TryParse(reportRow["YTDBudget"].ToString(), out rowYtdBudget);
                        decimal.TryParse(reportRow["AnnualBudget"].ToString(), out rowAnnualBudget);

                        // YTDClosingInventory has a value only after a closing stock account has
                        // pushed into this row; otherwise closingInv is 0.
                        decimal.TryParse(reportRow["YTDClosingInventory"].ToString(), out closingInv);

                        //If account is a total account and gets calculated next.(Not inventory or COS)
                        if (account.FinObjectTypeID == FinancialObjectType.AccountTotal)
                        {

                            // MTD and YTD budgets are written back unchanged as decimals; only the
                            // annual figure is adjusted.
                            reportRow["MTDBudget"] = rowMtdBudget;
                            reportRow["YTDBudget"] = rowYtdBudget;

                            // For an expenditure total, the closing stock's annual budget is taken
                            // off here rather than when the stock account pushed in. With annual
                            // purchases of 10000 and closing stock of 2000 the total shows 8000,
                            // while MTD and YTD were already reduced at push time.
                            if (account.AccountTypeID == FinancialAccountType.Expenditure)
                                reportRow["AnnualBudget"] = rowAnnualBudget - closingInv;
                            else
                                reportRow["AnnualBudget"] = rowAnnualBudget;

                            //Check if Accounttotal does not contain any items(Total Net Profit/Loss)
                            foreach (DOFinAccountGL addTo in account.TotalingAddToAccounts)
                            {
                                foreach (DataRow row in currentDataTable.Rows)
                                {
                                    int currAccountID = 0;

                                    if (int.TryParse(row["AccountID"].ToString(), out currAccountID))
                                    {
                                        if (currAccountID == addTo.AccountID)
                                        {
                                            decimal.TryParse(row["MTDBudget"].ToString(), out rowMtdBudget);
                                            decimal.TryParse(row["YTDBudget"].ToString(), out rowYtdBudget);
                                            decimal.TryParse(row["AnnualBudget"].ToString(), out rowAnnualBudget);

                                            // The variance is the absolute difference between
                                            // budget and actual, as for every account row.
                                            if (account.AccountTypeID == FinancialAccountType.Revenue)
                                            {
                                                row["MTDBudget"] = Convert.ToDecimal(reportRow["MTDBudget"]) + rowMtdBudget;
                                                row["YTDBudget"] = Convert.ToDecimal(reportRow["YTDBudget"]) + rowYtdBudget;
                                                row["AnnualBudget"] = Convert.ToDecimal(reportRow["AnnualBudget"]) + rowAnnualBudget;
                                                row["MTDVariance"] = System.Math.Abs(Convert.ToDecimal(row["MTDBudget"]) - Convert.ToDecimal(row["MTD"]));
                                                row["YTDVariance"] = System.Math.Abs(Convert.ToDecimal(row["YTDBudget"]) - Convert.ToDecimal(row["YTD"]));
                                                break;
                                            }
                                            else if (account.AccountTypeID == FinancialAccountType.Expenditure)
                                            {
                                                // The result is the higher total's value less this
                                                // total's value.
                                                row["MTDBudget"] = rowMtdBudget - Convert.ToDecimal(reportRow["MTDBudget"]);
                                                row["YTDBudget"] = rowYtdBudget - Convert.ToDecimal(reportRow["YTDBudget"]);
                                                row["AnnualBudget"] = rowAnnualBudget - Convert.ToDecimal(reportRow["AnnualBudget"]);
                                                row["MTDVariance"] = System.Math.Abs(Convert.ToDecimal(row["MTDBudget"]) - Convert.ToDecimal(row["MTD"]));
                                                row["YTDVariance"] = System.Math.Abs(Convert.ToDecimal(row["YTDBudget"]) - Convert.ToDecimal(row["YTD"]));
                                                break;

                                            }
                                            // A total that is neither revenue nor expenditure
                                            // leaves the matching row unchanged; this break still
                                            // ends the scan.
                                            break;
                                        }
                                    }

                                }

                            }
                        }
                        else
                        {
                            //checking for null because NEW inventory accounts can be empty
                            if (accountBudget != null)
                            {
                                // The three figures come from the account's budget record:
                                // GetMonthBudget at the report date, GetTotalBudgetBetweenDates
                                // from the record's FinancialYear to the report date, and its
                                // Total.
                                mtdBud = Convert.ToDecimal(accountBudget.GetMonthBudget(date));
                                ytdBud = Convert.ToDecimal(accountBudget.GetTotalBudgetBetweenDates(accountBudget.FinancialYear, date));
                                annBud = Convert.ToDecimal(accountBudget.Total);

                                reportRow["MTDBudget"] = mtdBud;
                                reportRow["YTDBudget"] = ytdBud;
                                reportRow["AnnualBudget"] = annBud;

                                // Only a closing stock row sets closingInventory, so only the next
                                // total this account feeds gets the stock treatment below.
                                if (account.FinObjectTypeID == FinancialObjectType.ClosingStock)
                                {
                                    closingInventory = annBud;
                                }


                                // With no actual the variance is the whole budget; otherwise it is
                                // the absolute gap, so a budget of 1000 against an actual of 750
                                // or of 1250 gives 250 either way.
                                if (reportRow["MTD"].ToString() == string.Empty)
                                    reportRow["MTDVariance"] = mtdBud;
                                else
                                    reportRow["MTDVariance"] = System.Math.Abs(mtdBud - Convert.ToDecimal(reportRow["MTD"]));
                                if (reportRow["YTD"].ToString() == string.Empty)
                                    reportRow["YTDVariance"] = ytdBud;
                                else
                                    reportRow["YTDVariance"] = System.Math.Abs(ytdBud - Convert.ToDecimal(reportRow["YTD"]));
                            }

                            // The account's budgets are pushed into every total it adds to. When
                            // accountBudget is null, mtdBud, ytdBud and annBud hold the values
                            // parsed from this row above, which are 0 for cells that were empty.
                            foreach (DOFinAccountGL addTo in account.TotalingAddToAccounts)
                            {
                                foreach (DataRow row in currentDataTable.Rows)
                                {
                                    int currAccountID = 0;

                                    if (int.TryParse(row["AccountID"].ToString(), out currAccountID))
                                    {
                                        if (currAccountID == addTo.AccountID)
                                        {
                                            decimal.TryParse(row["MTDBudget"].ToString(), out rowMtdBudget);
                                            decimal.TryParse(row["YTDBudget"].ToString(), out rowYtdBudget);
                                            decimal.TryParse(row["AnnualBudget"].ToString(), out rowAnnualBudget);

                                            // For closing stock the MTD and YTD budgets are
                                            // subtracted from the total, so 800 less 150 gives
                                            // 650. Because closingInventory equals annBud when the
                                            // stock row itself set it, the annual amount nets back
                                            // to the total's existing value. The stock amount goes
                                            // into YTDClosingInventory so the total's own turn
                                            // subtracts it.
                                            if (closingInventory != 0)
                                            {
                                                row["AnnualBudget"] = annBud + rowAnnualBudget - closingInventory;
                                                row["YTDClosingInventory"] = closingInventory;
                                                // The total's ClosingInventory cell receives the
                                                // stock account's month budget.
                                                row["ClosingInventory"] = mtdBud;
                                                row["MTDBudget"] = rowMtdBudget - mtdBud;
                                                row["YTDBudget"] = rowYtdBudget - ytdBud;
                                                // Resetting here means only the first total that the
                                                // closing stock feeds gets this treatment; any
                                                // further totals get a plain addition.
                                                closingInventory = 0;
                                            }
                                            else
                                            {
                                                // Ordinary accounts add their three budgets to the
                                                // total's current budgets.
                                                row["AnnualBudget"] = annBud + rowAnnualBudget;
                                                row["MTDBudget"] = mtdBud + rowMtdBudget;
                                                row["YTDBudget"] = ytdBud + rowYtdBudget;
                                            }


                                            // The total row's variance is recalculated from the
                                            // total's budget so far against its own actuals.
                                            if (row["MTD"].ToString() == string.Empty)
                                                row["MTDVariance"] = row["MTDBudget"];
                                            else
                                                row["MTDVariance"] = System.Math.Abs(Convert.ToDecimal(row["MTDBudget"]) - Convert.ToDecimal(row["MTD"]));
                                            // A total with an empty YTD actual shows its whole YTD
                                            // budget as the variance.
                                            if (row["YTD"].ToString() == string.Empty)
                                                row["YTDVariance"] = row["YTDBudget"];
                                            else
                                                row["YTDVariance"] = System.Math.Abs(Convert.ToDecimal(row["YTDBudget"]) - Convert.ToDecimal(row["YTD"]));
                                            break;
                                        }
                                    }
                                }
                            }

                        }

                    }

                    // Header rows have their budget and variance cells blanked last, which
                    // overrides anything written to them during this pass; no percentages are set
                    // for them.
                    if (Convert.ToBoolean(reportRow["IsHeader"]))
                    {

                        reportRow["MTDBudget"] = string.Empty;
                        reportRow["YTDBudget"] = string.Empty;
                        reportRow["AnnualBudget"] = string.Empty;
                        reportRow["MTDVariance"] = string.Empty;
                        reportRow["YTDVariance"] = string.Empty;


                    }
                    else
                    {
                        // Percentages are stored as fractions of the budget, and are 0 when the
                        // budget is 0 or the actual is empty. For example, an actual of 750
                        // against a budget of 1000 gives 0.75.
                        if (showPercentageOf)
                        {
                            // Reading the cells again picks up this row's final budgets, including
                            // sums built in the total and consolidation branches; an empty cell
                            // becomes 0 and is written back as 0 below.
                            decimal.TryParse(reportRow["MTDBudget"].ToString(), out mtdBud);
                            decimal.TryParse(reportRow["YTDBudget"].ToString(), out ytdBud);

                            decimal mtdPercentage = 0;
                            decimal ytdPercentage = 0;

                            if (mtdBud != 0 && reportRow["MTD"].ToString() != string.Empty)
                                mtdPercentage = Convert.ToDecimal(reportRow["MTD"]) / mtdBud;
                            if (ytdBud != 0 && reportRow["YTD"].ToString() != string.Empty)
                                ytdPercentage = Convert.ToDecimal(reportRow["YTD"]) / ytdBud;


                            reportRow["MTDBudget"] = mtdBud;
                            reportRow["YTDBudget"] = ytdBud;

                            reportRow["MTDPercent"] = mtdPercentage;
                            reportRow["YTDPercent"] = ytdPercentage;

                        }




                    }
                }

            }
            // Rows without an integer AccountID come back with all the added columns empty.
            return currentDataTable;
        }

        /// <summary>
        /// Walks the table through a DataTableReader and appends each record as trimmed name =
        /// value pairs, one line per record, closing the reader at the end.
        /// </summary>
        private static void PrintTable(DataTable dt)
        {
            var builder = new System.Text.StringBuilder();
            var reader = dt.CreateDataReader();
            while (reader.Read()) // each record
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    builder.Append(string.Format("{0} = {1} ", reader.GetName(i).Trim(), reader.GetValue(i).ToString().Trim()));
                }
                builder.AppendLine();
            }
            reader.Close();
         }



        /// <summary>
        /// Adds inputVal to every total above acc, following TotalingAddToAccounts recursively.
        /// Each non-consolidation total's row, matched by TotalDescription against the total's
        /// Name, gets the amount in totalColumnName. A row matched by AccountCode gets it in
        /// columnName. The recursion ends only where a total adds to nothing, so the add-to links
        /// must not form a cycle.
        /// </summary>
        private void CascadeBudgetTotal(DOFinAccountGL acc, DataTable dt, double inputVal, string columnName, string totalColumnName, string percentColumnName, string totalActualColName, bool showPercentage)
        {
            foreach (DOFinAccountGLResult total in acc.TotalingAddToAccounts) // loop through totals
            {
                foreach (DataRow row in dt.Rows) // loop through report data
                {
                    if (total.FinObjectTypeID != FinancialObjectType.Consolidation)
                    {
                        if (row["TotalDescription"].Equals(total.Name))
                        {
                            // A missing or unparseable total counts as 0: a total of 400 plus an
                            // inputVal of 100 becomes 500, and with an actual of 250 the
                            // percentage is 0.5.
                            double totalBase = 0;
                            double.TryParse(row[totalColumnName].ToString(), out totalBase);

                            double newBud = totalBase + inputVal;
                            row[totalColumnName] = newBud;

                            double totalActual = 0;
                            double.TryParse(row[totalActualColName].ToString(), out totalActual);

                            if (showPercentage)
                            {
                                // A zero actual or zero new budget gives a percentage of 0 instead
                                // of dividing.
                                if (totalActual != 0 && newBud != 0)
                                {
                                    row[percentColumnName] = totalActual / newBud;
                                }
                                else
                                {
                                    row[percentColumnName] = 0;
                                }
                            }
                        }
                    }

                    // This match runs for every total type, consolidations included, and one row
                    // can be matched both here and above in the same pass.
                    if (row["AccountCode"].Equals(total.AccountCode))
                    {
                        double currentValue = 0;
                        double.TryParse(row[columnName].ToString(), out currentValue);
                        row[columnName] = currentValue + inputVal;
                    }

                }
                // A consolidation's members are followed once per total, not once per data row.
                if (total.FinObjectTypeID == FinancialObjectType.Consolidation)
                {
                    // For a consolidation, the walk continues from each member account rather than
                    // from the consolidation itself.
                    foreach (DOFinAccountConsolidation acct in total.ConsolidatedAccounts)
                    {
                        this.CascadeBudgetTotal(acct.GLAccountItem, dt, inputVal, columnName, totalColumnName, percentColumnName, totalActualColName, showPercentage);
                    }
                }
                // An ordinary total passes the same amount on to the totals it adds to in turn;
                // other types stop the walk here.
                if (total.FinObjectTypeID == FinancialObjectType.AccountTotal)
                {
                    this.CascadeBudgetTotal(total, dt, inputVal, columnName, totalColumnName, percentColumnName, totalActualColName, showPercentage);
                }
            }
        }
        #endregion

        /// <summary>
        /// Profit and loss with budget report with last years totals compared
        /// </summary>
        /// <param name="parameters">Paramters</param>
        public DataTable FinProfitLossWithBudgetsLastYearReport(ParameterCollection parameters)
        {
            // The budget report runs twice on the same ParameterCollection, the second time with
            // Date set one year earlier; Date is restored afterwards so later reads see the
            // original value.
            DataTable resultsThisYear = FinProfitLossWithBudgetsReport(parameters);

            DateTime trueDate = Convert.ToDateTime(parameters["Date"].Value);

            // The shifted date is stored as text because the budget report reads Date through
            // Convert.ToDateTime.
            parameters["Date"].Value = trueDate.AddYears(-1).ToString();

            DataTable resultsLastYear = FinProfitLossWithBudgetsReport(parameters);
            parameters["Date"].Value = trueDate.ToString();

            bool showPercentageOf = Convert.ToBoolean(parameters["ShowPercentageOf"].Value);
            bool showDetail = Convert.ToBoolean(parameters["ShowDetail"].Value);

            DataRow newRow = null;
            DataRow matchRow = null;

            // All merged columns are string columns, so copied amounts are held as text and
            // reparsed before any percentage is worked out.
            DataTable resultTable = new DataTable();
            resultTable.Columns.Add("AccountID");
            resultTable.Columns.Add("AccountCode");
            resultTable.Columns.Add("Description");
            resultTable.Columns.Add("IsForeignCurrency");
            resultTable.Columns.Add("CurrencyCode");
            resultTable.Columns.Add("GroupID");
            resultTable.Columns.Add("Emphasize");
            resultTable.Columns.Add("GroupDescription");
            resultTable.Columns.Add("TotalDescription");
            resultTable.Columns.Add("IsHeader");
            resultTable.Columns.Add("IsFooter"); // this is used to show the row is a footer or a new group header.
            resultTable.Columns.Add("IsConsolidation"); // used to determin whether the group header row should be shown
            resultTable.Columns.Add("YTDActualThisYear");
            resultTable.Columns.Add("YTDActualLastYear");
            resultTable.Columns.Add("YTDActualPercent");
            resultTable.Columns.Add("YTDBudgetThisYear");
            resultTable.Columns.Add("YTDBudgetLastYear");
            resultTable.Columns.Add("YTDBudgetPercent");
            resultTable.Columns.Add("AnnualBudgetThisYear");
            resultTable.Columns.Add("AnnualBudgetLastYear");
            resultTable.Columns.Add("AnnualPercent");
            resultTable.Columns.Add("YearStarted");

            // Last year's rows set the layout of the merged table, and each kept row is paired
            // with the first this-year row that has an equal AccountID.
            foreach (DataRow row in resultsLastYear.Rows)
            {
                // Without ShowDetail, only header, footer and consolidation rows are kept; each
                // flag is converted from its text form.
                if (showDetail || Convert.ToBoolean(row["IsHeader"].ToString()) || Convert.ToBoolean(row["IsFooter"].ToString()) || Convert.ToBoolean(row["IsConsolidation"].ToString()))
                {
                    newRow = resultTable.NewRow();
                    matchRow = null;


                    foreach (DataRow checkRow in resultsThisYear.Rows)
                    {
                        if (row["AccountID"].Equals(checkRow["AccountID"]))
                        {
                            matchRow = checkRow;
                            break;
                        }
                    }


                    newRow["AccountID"] = row["AccountID"];
                    newRow["AccountCode"] = row["AccountCode"];
                    newRow["Description"] = row["Description"];
                    newRow["IsForeignCurrency"] = row["IsForeignCurrency"];
                    newRow["Emphasize"] = row["Emphasize"];
                    newRow["CurrencyCode"] = row["CurrencyCode"];
                    newRow["GroupID"] = row["GroupID"];
                    newRow["GroupDescription"] = row["GroupDescription"];
                    newRow["TotalDescription"] = row["TotalDescription"];
                    newRow["IsHeader"] = row["IsHeader"];
                    newRow["IsFooter"] = row["IsFooter"];
                    newRow["IsConsolidation"] = row["IsConsolidation"];
                    newRow["YTDActualLastYear"] = row["YTD"];
                    newRow["YTDBudgetLastYear"] = row["YTDBudget"];
                    newRow["AnnualBudgetLastYear"] = row["AnnualBudget"];

                    // Without a this-year match, the this-year and percentage cells stay null.
                    if (matchRow != null)
                    {
                        newRow["YTDActualThisYear"] = matchRow["YTD"];
                        newRow["YTDBudgetThisYear"] = matchRow["YTDBudget"];
                        newRow["AnnualBudgetThisYear"] = matchRow["AnnualBudget"];

                        if (showPercentageOf)
                        {
                            decimal ytdActualThis = 0;

                            decimal ytdActualLast = 0;
                            decimal ytdBudgetThis = 0;
                            decimal ytdBudgetLast = 0;
                            decimal annualThis = 0;
                            decimal annualLast = 0;

                            decimal.TryParse(newRow["YTDActualLastYear"].ToString(), out ytdActualLast);
                            decimal.TryParse(newRow["YTDActualThisYear"].ToString(), out ytdActualThis);
                            decimal.TryParse(newRow["YTDBudgetLastYear"].ToString(), out ytdBudgetLast);
                            decimal.TryParse(newRow["YTDBudgetThisYear"].ToString(), out ytdBudgetThis);
                            decimal.TryParse(newRow["AnnualBudgetLastYear"].ToString(), out annualLast);
                            decimal.TryParse(newRow["AnnualBudgetThisYear"].ToString(), out annualThis);

                            // Each ratio is this year over last year and is set only when both are
                            // nonzero. A YTD actual of 1200 against 1000 gives 1.2, and a zero on
                            // either side leaves the cell null.
                            if (ytdActualLast != 0 && ytdActualThis != 0)
                                newRow["YTDActualPercent"] = ytdActualThis/ytdActualLast;
                            if (ytdBudgetLast != 0 && ytdBudgetThis != 0)
                                newRow["YTDBudgetPercent"] = ytdBudgetThis/ytdBudgetLast;
                            if (annualLast != 0 && annualThis != 0)
                                newRow["AnnualPercent"] = annualThis/annualLast;

                        }
                    }
                    resultTable.Rows.Add(newRow);
                }
            }
            // With ShowDetail, a second pass adds each this-year row whose AccountID is not yet in
            // the merged table, giving it last-year values of 0. A blank AccountID always counts
            // as already present.
            bool isMatch = false;
            foreach (DataRow thisYearRow in resultsThisYear.Rows)
            {
                isMatch = false;
                foreach (DataRow check in resultTable.Rows)
                {
                    if (string.IsNullOrWhiteSpace(thisYearRow["AccountID"].ToString()) || thisYearRow["AccountID"].Equals(check["AccountID"]))
                    {
                        isMatch = true;
                        break;
                    }
                }
                if (isMatch || !showDetail)
                    continue;

                newRow = resultTable.NewRow();
                newRow["AccountID"] = thisYearRow["AccountID"];
                newRow["AccountCode"] = thisYearRow["AccountCode"];
                newRow["Description"] = thisYearRow["Description"];
                newRow["IsForeignCurrency"] = thisYearRow["IsForeignCurrency"];
                newRow["Emphasize"] = thisYearRow["Emphasize"];
                newRow["CurrencyCode"] = thisYearRow["CurrencyCode"];
                newRow["GroupID"] = thisYearRow["GroupID"];
                newRow["GroupDescription"] = thisYearRow["GroupDescription"];
                newRow["IsHeader"] = thisYearRow["IsHeader"];
                newRow["IsFooter"] = thisYearRow["IsFooter"];
                newRow["IsConsolidation"] = thisYearRow["IsConsolidation"];
                newRow["YTDActualLastYear"] = 0;
                newRow["YTDBudgetLastYear"] = 0;
                newRow["AnnualBudgetLastYear"] = 0;
                newRow["YTDActualThisYear"] = thisYearRow["YTD"];
                newRow["YTDBudgetThisYear"] = thisYearRow["YTDBudget"];
                newRow["AnnualBudgetThisYear"] = thisYearRow["AnnualBudget"];
                newRow["TotalDescription"] = thisYearRow["TotalDescription"];

                DataRow totalRow = null;
                // The loop keeps overwriting totalRow, so it ends at the last merged row that
                // shares this TotalDescription.
                foreach (DataRow checkRow in resultTable.Rows)
                {
                    if (checkRow["TotalDescription"].Equals(thisYearRow["TotalDescription"]))
                    {
                        totalRow = checkRow;
                    }
                }

                // The new row is inserted at one less than the total row's index, so one row sits
                // between it and that total. When no row shares the TotalDescription, the new row
                // is not added at all.
                if (totalRow != null)
                    resultTable.Rows.InsertAt(newRow, resultTable.Rows.IndexOf(totalRow) - 1);
            }
            return resultTable;
        }

        /// <summary>
        /// Profit and loss report for last year
        /// </summary>
        /// <param name="parameters">Paramters</param>
        public DataTable FinProfitLossLastYearReport(ParameterCollection parameters)
        {
            // The caller's zero-balance choice is saved and the parameter forced to true, so both
            // year runs return every account and rows can be paired; the saved choice is applied
            // at the end instead.
            bool showZero = Convert.ToBoolean(parameters["ShowZeroBalanceAccs"].Value);
            parameters["ShowZeroBalanceAccs"].Value = "true";
            DataTable resultsThisYear = FinProfitLossYearMonthReport(parameters);

            DateTime date = Convert.ToDateTime(parameters["Date"].Value);

            // Date is moved back one year for the second run and restored to its original text
            // afterwards.
            parameters["Date"].Value = date.AddYears(-1).ToString();

            DataTable resultsLastYear = FinProfitLossYearMonthReport(parameters);
            parameters["Date"].Value = date.ToString();

            DataRow newRow = null;
            DataRow matchRow = null;

            DataTable resultTable = new DataTable();
            resultTable.Columns.Add("AccountID");
            resultTable.Columns.Add("AccountCode");
            resultTable.Columns.Add("Description");
            resultTable.Columns.Add("MTDThisYear");
            resultTable.Columns.Add("MTDLastYear");
            resultTable.Columns.Add("MTDPercent");
            resultTable.Columns.Add("YTDThisYear");
            resultTable.Columns.Add("YTDLastYear");
            resultTable.Columns.Add("YTDPercent");
            resultTable.Columns.Add("IsForeignCurrency");
            resultTable.Columns.Add("CurrencyCode");
            resultTable.Columns.Add("GroupID");
            resultTable.Columns.Add("GroupDescription");
            resultTable.Columns.Add("TotalDescription");
            resultTable.Columns.Add("Emphasize");
            resultTable.Columns.Add("IsHeader");
            resultTable.Columns.Add("IsFooter"); // this is used to show the row is a footer or a new group header.
            resultTable.Columns.Add("IsConsolidation"); // used to determin whether the group header row should be shown


            // Every last-year row is copied into the merged table, with percentage cells empty
            // unless they are computed below.
            foreach (DataRow row in resultsLastYear.Rows)
            {

                newRow = resultTable.NewRow();
                matchRow = null;

                foreach (DataRow checkRow in resultsThisYear.Rows)
                {
                    // A pair needs an equal GroupDescription as well as an equal AccountID, so the
                    // same AccountID under another group is not paired.
                    if (checkRow["GroupDescription"].Equals(row["GroupDescription"]))
                    {
                        if (row["AccountID"].Equals(checkRow["AccountID"]))
                        {

                            matchRow = checkRow;

                            break;
                        }
                    }
                }

                newRow["AccountID"] = row["AccountID"];
                newRow["AccountCode"] = row["AccountCode"];
                newRow["Description"] = row["Description"];
                newRow["IsForeignCurrency"] = row["IsForeignCurrency"];
                newRow["Emphasize"] = row["Emphasize"];
                newRow["CurrencyCode"] = row["CurrencyCode"];
                newRow["GroupID"] = row["GroupID"];
                newRow["GroupDescription"] = row["GroupDescription"];
                newRow["IsHeader"] = row["IsHeader"];
                newRow["IsFooter"] = row["IsFooter"];
                newRow["IsConsolidation"] = row["IsConsolidation"];
                // Last year's MTD and YTD fill the LastYear columns; the ThisYear columns are
                // filled only from a paired row.
                newRow["MTDLastYear"] = row["MTD"];
                newRow["YTDLastYear"] = row["YTD"];
                newRow["MTDPercent"] = string.Empty;
                newRow["YTDPercent"] = string.Empty;
                newRow["TotalDescription"] = row["TotalDescription"];


                if (matchRow != null)
                {
                    newRow["MTDThisYear"] = matchRow["MTD"];
                    newRow["YTDThisYear"] = matchRow["YTD"];
                    if (Convert.ToBoolean(parameters["ShowPercentageOf"].Value))
                    {
                        // Each percentage is computed by CalcPercentageOf with this year's value
                        // first and last year's second.
                        newRow["MTDPercent"] = CalcPercentageOf(newRow["MTDThisYear"].ToString(), newRow["MTDLastYear"].ToString());
                        newRow["YTDPercent"] = CalcPercentageOf(newRow["YTDThisYear"].ToString(), newRow["YTDLastYear"].ToString());
                    }
                }
                resultTable.Rows.Add(newRow);
            }

            // This-year rows whose AccountID is absent from the merged table are appended at the
            // end with only this-year values, leaving last-year and percentage cells null.
            bool isMatch = false;
            foreach (DataRow thisYearRow in resultsThisYear.Rows)
            {
                isMatch = false;
                foreach (DataRow check in resultTable.Rows)
                {
                    // A blank AccountID counts as a match, so this-year rows without one are never
                    // added.
                    if (string.IsNullOrWhiteSpace(thisYearRow["AccountID"].ToString()) || thisYearRow["AccountID"].Equals(check["AccountID"]))
                        {
                            isMatch = true;
                            break;
                        }
                    
                }


                if (!isMatch)
                {
                    newRow = resultTable.NewRow();
                    newRow["AccountID"] = thisYearRow["AccountID"];
                    newRow["AccountCode"] = thisYearRow["AccountCode"];
                    newRow["Description"] = thisYearRow["Description"];
                    newRow["IsForeignCurrency"] = thisYearRow["IsForeignCurrency"];
                    newRow["Emphasize"] = thisYearRow["Emphasize"];
                    newRow["CurrencyCode"] = thisYearRow["CurrencyCode"];
                    newRow["GroupID"] = thisYearRow["GroupID"];
                    newRow["GroupDescription"] = thisYearRow["GroupDescription"];
                    newRow["IsHeader"] = thisYearRow["IsHeader"];
                    newRow["IsFooter"] = thisYearRow["IsFooter"];
                    newRow["IsConsolidation"] = thisYearRow["IsConsolidation"];
                    newRow["MTDThisYear"] = thisYearRow["MTD"];
                    newRow["YTDThisYear"] = thisYearRow["YTD"];
                    newRow["TotalDescription"] = thisYearRow["TotalDescription"];
                    resultTable.Rows.Add(newRow);
                }
            }

            // Rows are checked from the end back to the start so that RemoveAt does not shift rows
            // still to be checked.
            if (!showZero)
            {
                for (int i = resultTable.Rows.Count - 1; i >= 0; i--)
                {
                    // A row is removed only when all four amounts are blank or exactly the text 0,
                    // so a cell reading 0.00 does not count as zero.
                    if (string.IsNullOrWhiteSpace(resultTable.Rows[i]["MTDThisYear"].ToString()) || resultTable.Rows[i]["MTDThisYear"].ToString().Equals("0"))
                    {
                        if (string.IsNullOrWhiteSpace(resultTable.Rows[i]["MTDLastYear"].ToString()) || resultTable.Rows[i]["MTDLastYear"].ToString().Equals("0"))
                        {
                            if (string.IsNullOrWhiteSpace(resultTable.Rows[i]["YTDThisYear"].ToString()) || resultTable.Rows[i]["YTDThisYear"].ToString().Equals("0"))
                            {
                                if (string.IsNullOrWhiteSpace(resultTable.Rows[i]["YTDLastYear"].ToString()) || resultTable.Rows[i]["YTDLastYear"].ToString().Equals("0"))
                                {
                                    // Rows without an account code are never removed, whatever
                                    // their amounts.
                                    if (!string.IsNullOrWhiteSpace(resultTable.Rows[i]["AccountCode"].ToString()))
                                    {
                                        resultTable.Rows.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return resultTable;
        }
    }
}
