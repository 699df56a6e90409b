/*
 * Reads the general ledger chart, budgets and tax rates through CurrentDAFinancial, saves journals
 * and updates their monthly account balances inside the caller's NHibernate session, and builds
 * the trial balance and profit and loss tables. GetGLChartAccountsResult links accounts to the
 * totals and consolidations they feed, and both reports build on that chart. The sign rule in
 * IsDebitAccount is shared by GetDebitCreditFromAmount, SaveFinJournalsInternal and
 * FinTrialBalanceReport, so stored balances, split amounts and the trial balance all follow the
 * account type's normal side. The DOFinAccountBalance rows written per account, branch, financial
 * year and month are what FinProfitLossYearMonthReport reads back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using DataDynamics.ActiveReports;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Financials;
using NHibernate;
using NHibernate.Linq;

namespace Mellelix.BRGeneral
{
    public partial class BRFinancial : BRBase
    {
        #region Chart of accounts

        /// <summary>
        /// The GL chart in account code order (viewDefID 0, the whole chart, is the only view),
        /// with each account's TotalingAddToAccounts and each consolidation's ConsolidatedAccounts
        /// filled (empty lists where there are none). With postingAccountsOnly, totals and
        /// consolidations are left out of the list.
        /// </summary>
        public List<DOFinAccountGLResult> GetGLChartAccountsResult(int viewDefID, bool includeActive, bool includeInactive, bool postingAccountsOnly)
        {
            // Each undeleted account is kept when its activity matches a flag: an active one when
            // includeActive, an inactive one when includeInactive. It is then copied into a new
            // result object whose two lists start empty, so the linking step below can fill them.
            List<DOFinAccountGLResult> accounts = CurrentDAFinancial.GetList(new List<Expression<Func<DOFinAccountGL, bool>>> { x => !x.IsDeleted })
                .Where(x => x.IsActive ? includeActive : includeInactive)
                .OrderBy(x => x.AccountCode)
                .Select(x => new DOFinAccountGLResult
                {
                    AccountID = x.AccountID, AccountCode = x.AccountCode, Name = x.Name, AccountTypeID = x.AccountTypeID,
                    FinObjectTypeID = x.FinObjectTypeID, CurrencyID = x.CurrencyID, CreatedBy = x.CreatedBy, CreatedDate = x.CreatedDate,
                    UpdatedBy = x.UpdatedBy, UpdatedDate = x.UpdatedDate, IsActive = x.IsActive, IsDeleted = x.IsDeleted, Version = x.Version,
                    TotalingAddToAccounts = new List<DOFinAccountGL>(), ConsolidatedAccounts = new List<DOFinAccountConsolidation>()
                }).ToList();

            // A link is resolved only when both of its ends survived the filter above; a link to a
            // deleted or filtered-out account is ignored.
            Dictionary<int, DOFinAccountGLResult> byID = accounts.ToDictionary(x => x.AccountID);
            foreach (DOFinAccountConsolidation link in CurrentDAFinancial.GetList(new List<Expression<Func<DOFinAccountConsolidation, bool>>> { x => !x.IsDeleted }))
            {
                DOFinAccountGLResult parent, member;
                if (byID.TryGetValue(link.AccountID, out parent) && byID.TryGetValue(link.GLAccountID, out member))
                {
                    // The link's direction depends on the parent's type. For a total, the parent
                    // is added to the member's TotalingAddToAccounts, so a member lists the totals
                    // it feeds. For a consolidation, the link itself is kept on the parent. A
                    // parent of any other type adds nothing.
                    if (parent.FinObjectTypeID == FinancialObjectType.AccountTotal)
                    {
                        member.TotalingAddToAccounts.Add(parent);
                    }
                    else if (parent.FinObjectTypeID == FinancialObjectType.Consolidation)
                    {
                        // Pointing the link at the member's result object lets the profit and loss
                        // report follow the link straight to the member's own consolidations and
                        // totals.
                        link.GLAccountItem = member;
                        parent.ConsolidatedAccounts.Add(link);
                    }
                }
            }

            // Totals and consolidations are removed only after linking, so the posting accounts
            // that remain still list the totals they feed.
            if (postingAccountsOnly)
            {
                accounts.RemoveAll(x => x.FinObjectTypeID == FinancialObjectType.AccountTotal || x.FinObjectTypeID == FinancialObjectType.Consolidation);
            }
            return accounts;
        }

        /// <summary>
        /// The account's budget of the given budget and branch (a blank branch, LookupID 0, for
        /// none) for the financial year starting on startDate, or null.
        /// </summary>
        public DOFinAccountBudget GetAccountBudget(DateTime startDate, DOLookupExternal budget, DOLookupExternal branch, int accountID)
        {
            // The ids are read into locals so that the query expression compares plain int values.
            // A null budget or branch throws here.
            int budgetID = budget.LookupID;
            int branchID = branch.LookupID;
            return CurrentDAFinancial.GetSingleOrDefault(new List<Expression<Func<DOFinAccountBudget, bool>>>
            {
                x => !x.IsDeleted && x.AccountID == accountID && x.BudgetID == budgetID && x.BranchID == branchID && x.FinancialYear == startDate
            });
        }

        /// <summary>
        /// Splits a balance signed as the account type's balance (see DOFinAccountBalance) into a
        /// debit and a credit amount.
        /// </summary>
        public void GetDebitCreditFromAmount(double amount, FinancialAccountType accountType, out double debit, out double credit)
        {
            // A credit-type balance is negated into debit terms first. A Revenue balance of 100
            // gives debitAmount -100, so debit is 0 and credit is 100. An Asset balance of -50
            // gives a credit of 50. A balance of 0 gives 0 for both.
            double debitAmount = IsDebitAccount(accountType) ? amount : -amount;
            debit = debitAmount > 0 ? debitAmount : 0;
            credit = debitAmount < 0 ? -debitAmount : 0;
        }

        private static bool IsDebitAccount(FinancialAccountType accountType)
        {
            // Only Asset and Expenditure count as debit-balance types; every other type is treated
            // as credit-balance.
            return accountType == FinancialAccountType.Asset || accountType == FinancialAccountType.Expenditure;
        }

        #endregion

        #region Journals

        /// <summary>
        /// The journal is only built here; nothing is stored until it is passed to
        /// SaveFinJournalsInternal.
        /// </summary>
        public DOFinJournal CreateFinJournal(int batchID, DateTime transactionDate, DateTime dateEntered, int accountID, double debit, double credit, string notes, int finAuditNum, FinJournalSource source, string reference, bool isReconciled, int branchID)
        {
            return new DOFinJournal
            {
                BatchID = batchID, TransactionDate = transactionDate, DateEntered = dateEntered, AccountID = accountID, Debit = debit, Credit = credit,
                Notes = notes, FinAuditNum = finAuditNum, Source = source, Reference = reference, IsReconciled = isReconciled, BranchID = branchID
            };
        }

        /// <summary>
        /// Saves the journals in the caller's session and transaction; with updateBalances each
        /// journal is also added into its account's balance for its branch and month.
        /// </summary>
        public void SaveFinJournalsInternal(List<DOFinJournal> journals, ISession session, bool updateBalances)
        {
            // The financial year setting is read once, before the loop. GetFinYear turns each
            // transaction date into the year value that balances are keyed on, which is the same
            // value the profit and loss report filters on.
            DateTime financialYear = CurrentBRSecurity.GetApplicationSettingsContext().System_FinancialYear;
            foreach (DOFinJournal journal in journals)
            {
                CurrentBRSecurity.SaveOrUpdate(session, journal);
                if (updateBalances)
                {
                    DOFinAccountGL account = session.Get<DOFinAccountGL>(journal.AccountID);
                    DateTime year = GlobalFunctions.GetFinYear(financialYear, journal.TransactionDate);
                    int month = journal.TransactionDate.Month;
                    // The account's undeleted balance for the branch, year and month is updated in
                    // place, or a new one is started with an Amount of 0.
                    DOFinAccountBalance balance = session.Query<DOFinAccountBalance>()
                        .FirstOrDefault(x => x.AccountID == journal.AccountID && x.BranchID == journal.BranchID && x.Year == year && x.Month == month && !x.IsDeleted)
                        ?? new DOFinAccountBalance { AccountID = journal.AccountID, BranchID = journal.BranchID, Year = year, Month = month };
                    // The journal adds to the balance on the account's normal side. A debit of 30
                    // to an Expenditure account adds 30, and a credit of 30 to a Revenue account
                    // also adds 30. A debit to a Revenue account lowers its balance.
                    balance.Amount += IsDebitAccount(account.AccountTypeID) ? journal.Debit - journal.Credit : journal.Credit - journal.Debit;
                    CurrentBRSecurity.SaveOrUpdate(session, balance);
                }
            }
        }

        #endregion

        #region Tax

        public List<DOFinTaxGroup> GetTaxGroups(bool includeInactive)
        {
            // Inactive groups are included only when includeInactive is set, and the list is
            // ordered by the group's TaxGroup value.
            return CurrentDAFinancial.GetList(new List<Expression<Func<DOFinTaxGroup, bool>>> { x => !x.IsDeleted && (includeInactive || x.IsActive) })
                                     .OrderBy(x => x.TaxGroup).ToList();
        }

        /// <summary>The group's rate in effect on the date (the latest one effective by then), or null.</summary>
        public DOFinTaxRate GetTaxRateByTaxGroupID(int taxGroupID, DateTime date)
        {
            // A rate whose effective date equals the given date already counts. When no rate is
            // effective by then, FirstOrDefault returns null.
            return CurrentDAFinancial.GetList(new List<Expression<Func<DOFinTaxRate, bool>>> { x => !x.IsDeleted && x.TaxGroupID == taxGroupID && x.EffectiveDate <= date })
                                     .OrderByDescending(x => x.EffectiveDate).FirstOrDefault();
        }

        #endregion

        #region Reports

        /// <summary>
        /// The balance of every active posting account from the journals dated fromDate to toDate
        /// (whole days), for one branch or all (branchID 0), signed as the account type's balance.
        /// </summary>
        public DataTable FinTrialBalanceReport(DateTime fromDate, DateTime toDate, bool includeZeroBalances, int branchID, bool includeInactiveAccounts)
        {
            // The end bound is midnight after toDate and is exclusive, so every time on toDate is
            // included: a toDate of 31 March 15:00 gives an end of 1 April 00:00. fromDate keeps
            // its time of day.
            DateTime endDate = toDate.Date.AddDays(1);
            List<Expression<Func<DOFinJournal, bool>>> criteria = new List<Expression<Func<DOFinJournal, bool>>> { x => !x.IsDeleted && x.TransactionDate >= fromDate && x.TransactionDate < endDate };
            if (branchID != 0)
            {
                criteria.Add(x => x.BranchID == branchID);
            }
            // Indexing a lookup with an account that has no journals yields an empty sequence, so
            // that account's balance sums to 0.
            ILookup<int, DOFinJournal> journals = CurrentDAFinancial.GetList(criteria).ToLookup(x => x.AccountID);

            DataTable table = new DataTable();
            table.Columns.Add("AccountID", typeof(int));
            table.Columns.Add("AccountCode");
            table.Columns.Add("Description");
            table.Columns.Add("ClosingBalance", typeof(double));
            // The chart is requested with the posting-accounts-only flag set, so no total or
            // consolidation rows appear. Active accounts are always included, and inactive ones
            // only when includeInactive is set.
            foreach (DOFinAccountGLResult account in GetGLChartAccountsResult(0, true, includeInactiveAccounts, true))
            {
                double debitBalance = journals[account.AccountID].Sum(x => x.Debit - x.Credit);
                // The debit balance is turned to the account's normal side. Journals to a Revenue
                // account with a credit of 80 and a debit of 20 give a debitBalance of -60, so its
                // balance is 60.
                double balance = IsDebitAccount(account.AccountTypeID) ? debitBalance : -debitBalance;
                if (includeZeroBalances || balance != 0)
                {
                    table.Rows.Add(account.AccountID, account.AccountCode, account.Name, balance);
                }
            }
            return table;
        }

        /// <summary>
        /// The profit and loss table that the other profit and loss reports extend: the revenue and
        /// expenditure accounts in code order from their balances for the month of the Date
        /// parameter (MTD) and its financial year up to that month (YTD), for the branch of the
        /// optional Branches parameter or all. Each group of accounts adding into a total starts
        /// with a header row and ends with the total's row (AccountID of the total, no AccountCode,
        /// IsFooter); a total adds what feeds it of its own account type and takes off the other
        /// type and closing stock (ClosingInventory on the total's row). Closing stock's
        /// YTD is its month's balance. Consolidation rows sum their accounts. Accounts with no MTD
        /// and YTD are left out when ShowZeroBalanceAccs is false. All columns hold text.
        /// </summary>
        public DataTable FinProfitLossYearMonthReport(ParameterCollection parameters)
        {
            // Date is required; Branches and ShowZeroBalanceAccs are optional. A Branches value
            // that does not parse leaves branchID at 0, which means all branches, and a missing
            // ShowZeroBalanceAccs shows zero accounts.
            DateTime date = Convert.ToDateTime(parameters["Date"].Value);
            Parameter param;
            int branchID = 0;
            if ((param = parameters["Branches"]) != null)
            {
                int.TryParse(param.Value.ToString(), out branchID);
            }
            bool showZero = (param = parameters["ShowZeroBalanceAccs"]) == null || Convert.ToBoolean(param.Value);
            DateTime startDate = GlobalFunctions.GetFinYear(CurrentBRSecurity.GetApplicationSettingsContext().System_FinancialYear, date);
            int year = 0;
            if ((param = parameters["FinancialYearStarting"]) != null)
            {
                year = Convert.ToInt32(param.Value);
            }
            // A nonzero FinancialYearStarting replaces the start's year and keeps its month, with
            // the day set to 1. For example, a computed start of 1 July 2023 with 2021 becomes 1
            // July 2021.
            if (year != 0)
            {
                startDate = new DateTime(year, startDate.Month, 1);
            }
            DateTime month = new DateTime(date.Year, date.Month, 1);

            List<Expression<Func<DOFinAccountBalance, bool>>> criteria = new List<Expression<Func<DOFinAccountBalance, bool>>> { x => !x.IsDeleted && x.Year == startDate };
            if (branchID != 0)
            {
                criteria.Add(x => x.BranchID == branchID);
            }
            // [MTD, YTD] of each account from its balances
            Dictionary<int, decimal[]> amounts = new Dictionary<int, decimal[]>();
            foreach (DOFinAccountBalance balance in CurrentDAFinancial.GetList(criteria))
            {
                // The stored month number is placed inside the financial year. With a start of 1
                // July 2023, month 9 gives 1 September 2023, while month 3 first gives 1 March
                // 2023, which is before the start and so becomes 1 March 2024.
                DateTime balanceMonth = new DateTime(startDate.Year, balance.Month, 1);
                if (balanceMonth < startDate)
                {
                    balanceMonth = balanceMonth.AddYears(1);
                }
                decimal[] amount;
                if (!amounts.TryGetValue(balance.AccountID, out amount))
                {
                    amounts[balance.AccountID] = amount = new decimal[2];
                }
                // MTD takes only the report month's balance, and YTD takes every month from the
                // start through the report month. Months after the report month count toward
                // neither.
                if (balanceMonth == month)
                {
                    amount[0] += Convert.ToDecimal(balance.Amount);
                }
                if (balanceMonth <= month)
                {
                    amount[1] += Convert.ToDecimal(balance.Amount);
                }
            }

            List<DOFinAccountGLResult> chart = GetGLChartAccountsResult(0, true, false)
                .Where(x => x.AccountTypeID == FinancialAccountType.Revenue || x.AccountTypeID == FinancialAccountType.Expenditure).ToList();
            Dictionary<int, decimal> closingStock = new Dictionary<int, decimal>();
            Dictionary<int, decimal[]> figures = new Dictionary<int, decimal[]>();
            // The local function works out the figures of any chart account on demand and keeps
            // each result in figures, so a total that feeds another total is computed only once.
            decimal[] Figures(DOFinAccountGL account)
            {
                decimal[] result;
                if (!figures.TryGetValue(account.AccountID, out result))
                {
                    result = new decimal[2];
                    if (account.FinObjectTypeID == FinancialObjectType.AccountTotal)
                    {
                        foreach (DOFinAccountGLResult feeder in chart.Where(x => x.TotalingAddToAccounts.Any(t => t.AccountID == account.AccountID)))
                        {
                            decimal[] fed = Figures(feeder);
                            // A feeder of the total's own type adds and any other feeder
                            // subtracts, and closing stock always subtracts. For a Revenue total
                            // fed by Revenue of 500 and Expenditure of 200, the total is 300.
                            int sign = feeder.FinObjectTypeID == FinancialObjectType.ClosingStock || feeder.AccountTypeID != account.AccountTypeID ? -1 : 1;
                            if (feeder.FinObjectTypeID == FinancialObjectType.ClosingStock)
                            {
                                // The MTD of closing stock is also summed per total, for that
                                // total's ClosingInventory column.
                                closingStock[account.AccountID] = (closingStock.ContainsKey(account.AccountID) ? closingStock[account.AccountID] : 0) + fed[0];
                            }
                            result[0] += sign * fed[0];
                            result[1] += sign * fed[1];
                        }
                    }
                    else if (account.FinObjectTypeID == FinancialObjectType.Consolidation)
                    {
                        foreach (DOFinAccountConsolidation consolidated in account.ConsolidatedAccounts)
                        {
                            decimal[] fed = Figures(consolidated.GLAccountItem);
                            result[0] += fed[0];
                            result[1] += fed[1];
                        }
                    }
                    else if (amounts.TryGetValue(account.AccountID, out result))
                    {
                        result = new[] { result[0], account.FinObjectTypeID == FinancialObjectType.ClosingStock ? result[0] : result[1] };
                    }
                    else
                    {
                        result = new decimal[2];
                    }
                    figures[account.AccountID] = result;
                }
                return result;
            }

            DataTable table = new DataTable();
            // The columns are added without a type, so each value is stored as text.
            foreach (string column in new[] { "AccountID", "AccountCode", "Description", "MTD", "YTD", "IsHeader", "IsFooter", "IsConsolidation", "Emphasize", "GroupID", "GroupDescription", "TotalDescription", "IsForeignCurrency", "CurrencyCode", "ClosingInventory" })
            {
                table.Columns.Add(column);
            }
            DOCurrency baseCurrency = GetBaseCurrency();
            string lastGroup = null;
            foreach (DOFinAccountGLResult account in chart)
            {
                bool isTotal = account.FinObjectTypeID == FinancialObjectType.AccountTotal;
                // A total is its own group. Any other account is grouped under the first total it
                // feeds, or under no group when it feeds none.
                DOFinAccountGL group = isTotal ? account : account.TotalingAddToAccounts.FirstOrDefault();
                string groupID = group == null ? string.Empty : group.AccountID.ToString();
                string groupName = group == null ? string.Empty : group.Name;
                decimal[] figure = Figures(account);
                // The zero filter applies only to accounts; total rows are always written.
                if (!isTotal && !showZero && figure[0] == 0 && figure[1] == 0)
                {
                    continue;
                }
                // A header is written when an account's group differs from the group of the last
                // written row. Because rows follow account code order, a group whose accounts are
                // not consecutive gets more than one header.
                if (!isTotal && group != null && groupID != lastGroup)
                {
                    table.Rows.Add(string.Empty, string.Empty, groupName, string.Empty, string.Empty, true, false, false, true, groupID, groupName, groupName, false, string.Empty, string.Empty);
                }
                lastGroup = groupID;
                // A CurrencyID of 0 means the base currency.
                bool isForeign = account.CurrencyID != 0 && account.CurrencyID != baseCurrency.CurrencyID;
                decimal closing;
                // The ClosingInventory value is filled only on total rows that closing stock
                // feeds; every other row gets an empty string.
                table.Rows.Add(account.AccountID, isTotal ? string.Empty : account.AccountCode, account.Name, figure[0], figure[1], false, isTotal,
                               account.FinObjectTypeID == FinancialObjectType.Consolidation, isTotal, groupID, groupName, groupName, isForeign,
                               isForeign ? GetCurrencyByID(account.CurrencyID).ShortCode : baseCurrency.ShortCode,
                               closingStock.TryGetValue(account.AccountID, out closing) ? (object)closing : string.Empty);
            }
            return table;
        }

        /// <summary>
        /// value as a fraction of ofValue (1200 of 1000 is 1.2); empty when either is not a number
        /// or ofValue is 0.
        /// </summary>
        public object CalcPercentageOf(string value, string ofValue)
        {
            decimal amount, ofAmount;
            // Parsing uses the current culture. Returning object lets the empty string and the
            // decimal share one return type. The result is a fraction, not a percentage: 50 of 200
            // gives 0.25.
            if (!decimal.TryParse(value, out amount) || !decimal.TryParse(ofValue, out ofAmount) || ofAmount == 0)
            {
                return string.Empty;
            }
            return amount / ofAmount;
        }

        #endregion
    }
}
