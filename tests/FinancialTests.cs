/*
 * Tests the financial business rules on databases created per test: the currency lists and their
 * cache, exchange rates fetched over HTTP from a local listener and borrowed when none can be
 * fetched, the GL chart with its totals and consolidations, and three profit and loss reports
 * whose expected figures are worked out in comments. Helpers build a fixed chart from
 * space-separated specs, write balances and twelve-month budgets, build report parameters and read
 * rounded figures out of the report tables. Save writes any mix of single objects and DOBase
 * arrays in one NHibernate transaction, filling generated IDs the helpers rely on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using DataDynamics.ActiveReports;
using Mellelix.CommonUtilities;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Financials;
using Mellelix.DataObjects.Transient;
using NHibernate;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    public class FinancialTests
    {
        [Fact]
        public void CurrencyListsAreCachedUntilACurrencyIsSaved()
        {
            DOUserServerSession session = TestDatabase.CreateSession("fin_currencies");
            BRFinancial financial = new BRFinancial(session);
            Assert.Equal(6, financial.GetAllCurrencies(false).Count);
            // No currency is active yet, the other list holds the five non-base ones, and NZD as
            // base is in neither.
            Assert.Empty(financial.GetCurrencies(true));
            Assert.Equal(new[] { "AUD", "EUR", "FJD", "GBP", "USD" }, financial.GetCurrencies(false).Select(x => x.ShortCode));
            Assert.Equal(5, financial.GetMajorCurrencies().Count);
            Assert.Equal("NZD", financial.GetBaseCurrency().ShortCode);
            // Currency 1 has no realised gain/loss account set.
            Assert.Null(financial.GetCurrencyByID(1).RealisedGainLossAccount);

            // XPF is written straight through NHibernate, not the business layer, so the cached
            // list still shows six and only passing true reloads it and finds seven.
            Save(session, new DOCurrency { ShortCode = "XPF", DisplayName = "CFP Franc", IsActive = false });
            Assert.Equal(6, financial.GetAllCurrencies(false).Count);
            Assert.Equal(7, financial.GetAllCurrencies(true).Count);

            DOCurrency aud = financial.GetCurrencyByID(2);
            aud.IsActive = true;
            // Saving through SaveCurrency resets the cache: the list now shows seven without
            // reloading, AUD moves to the active list, and an event titled Currency Added is
            // logged.
            financial.SaveCurrency(aud);
            Assert.Equal(7, financial.GetAllCurrencies(false).Count);
            Assert.Equal("AUD", Assert.Single(financial.GetCurrencies(true)).ShortCode);
            Assert.DoesNotContain(financial.GetCurrencies(false), x => x.ShortCode == "AUD");
            Assert.Contains(new BRAudit(session).GetAllEventLogs(), x => x.Title == "Currency Added");
        }

        [Fact]
        public void TodaysRateIsFetchedOnlineAndAnotherDayBorrowsTheLatestUnconfirmed()
        {
            DOUserServerSession session = TestDatabase.CreateSession("fin_rates");
            BRFinancial financial = new BRFinancial(session);
            DOCurrency usd = financial.GetCurrencyByID(3);
            usd.IsActive = true;
            financial.SaveCurrency(usd);
            DateTime today = DateTime.Today;

            // The responder looks up the request's s query value and writes the matching body as
            // ASCII.
            Dictionary<string, string> answers = new Dictionary<string, string> { { "NZDUSD=X", "0.6123\r\n" } };
            using (HttpListener listener = new HttpListener())
            {
                // BeginGetContext is called only once, so the responder answers only the first
                // request it receives.
                listener.Prefixes.Add("http://127.0.0.1:48721/");
                listener.Start();
                listener.BeginGetContext(result =>
                {
                    HttpListenerContext context = listener.EndGetContext(result);
                    byte[] answer = Encoding.ASCII.GetBytes(answers[context.Request.QueryString["s"]]);
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }, null);
                // With USD the only active currency, today's call fetches its rate from the
                // responder and marks it confirmed.
                DOCurrencyRate rate = Assert.Single(financial.GetCurrenciesWithRates(today, today)).CurrencyRate;
                Assert.Equal(0.6123, rate.UnitPerBase);
                Assert.True(rate.IsConfirmed);
            }

            // No responder now: today's rate is stored, a later day borrows it, GBP has none.
            Assert.True(Assert.Single(financial.GetCurrenciesWithRates(today, today)).CurrencyRate.IsConfirmed);
            // GBP is activated after the only rate was stored, so it has none to borrow and comes
            // back null.
            DOCurrency gbp = financial.GetCurrencyByID(4);
            gbp.IsActive = true;
            financial.SaveCurrency(gbp);
            // A day three ahead is not fetched: USD gets the stored value unconfirmed, and a
            // warning titled Currency Rate Unconfirmed is logged.
            List<DOCurrency> currencies = financial.GetCurrenciesWithRates(today.AddDays(3), today);
            Assert.Null(currencies.Single(x => x.ShortCode == "GBP").CurrencyRate);
            DOCurrencyRate borrowed = currencies.Single(x => x.ShortCode == "USD").CurrencyRate;
            Assert.Equal(0.6123, borrowed.UnitPerBase);
            Assert.False(borrowed.IsConfirmed);
            // Asking again still gives unconfirmed, so a borrowed rate is not turned into a
            // confirmed one by reuse.
            Assert.False(financial.GetCurrenciesWithRates(today.AddDays(3), today).Single(x => x.ShortCode == "USD").CurrencyRate.IsConfirmed);
            Assert.Contains(new BRAudit(session).GetAllEventLogs(), x => x.Level == EventLogEntryTypeMellelix.Warning && x.Title == "Currency Rate Unconfirmed");
            // Today's rate that the address cannot give borrows the latest stored one, unconfirmed.
            DOCurrencyRate unreached = financial.GetCurrenciesWithRates(today.AddDays(1), today.AddDays(1)).Single(x => x.ShortCode == "USD").CurrencyRate;
            Assert.Equal(0.6123, unreached.UnitPerBase);
            Assert.False(unreached.IsConfirmed);
        }

        [Fact]
        public void GLChartHasItsTotalsAndConsolidations()
        {
            DOUserServerSession session = TestDatabase.CreateSession("fin_chart");
            CreateChart(session);
            BRFinancial financial = new BRFinancial(session);

            // Codes come back in order without the inactive 1100; the four-argument call instead
            // includes 1100 and leaves out the consolidation 1090 and the total 5900.
            List<DOFinAccountGLResult> chart = financial.GetGLChartAccountsResult(0, true, false);
            Assert.Equal(new[] { "1000", "1010", "1090", "4000", "5000", "5100", "5800", "5900" }, chart.Select(x => x.AccountCode));
            // TotalingAddToAccounts lists the totals an account adds into and ConsolidatedAccounts
            // the members of a consolidation; sales adds into none.
            Assert.Equal("5900", Assert.Single(chart.Single(x => x.AccountCode == "5800").TotalingAddToAccounts).AccountCode);
            Assert.Empty(chart.Single(x => x.AccountCode == "4000").TotalingAddToAccounts);
            Assert.Equal(new[] { "1000", "1010" }, chart.Single(x => x.AccountCode == "1090").ConsolidatedAccounts.Select(x => x.GLAccountItem.AccountCode).OrderBy(x => x));
            Assert.Equal(new[] { "1000", "1010", "1100", "4000", "5000", "5100", "5800" }, financial.GetGLChartAccountsResult(0, true, true, true).Select(x => x.AccountCode));
        }

        [Fact]
        public void ProfitAndLossReportsGiveTheFiguresOfTheChart()
        {
            DOUserServerSession session = TestDatabase.CreateSession("fin_profitloss");
            // Interest 4100 (this year only) and sales feed revenue 4900 and consolidation 4990; 9000 = 4900, 9990 = 4900 less 5900.
            Dictionary<string, int> id = CreateChart(session, new[] { "4100 Revenue Account Interest", "4900 Revenue AccountTotal Revenue", "4990 Revenue Consolidation All Revenue",
                                                                      "9000 Revenue AccountTotal Gross", "9990 Revenue AccountTotal Net" },
                                                     "4000:4900", "4100:4900", "4000:4990", "4100:4990", "4900:9000", "4900:9990", "5900:9990");
            // Saved first so its generated LookupID exists for the budget rows and the report
            // parameters.
            DOLookupExternal budget = new DOLookupExternal { Collection = LookupExternal.Finance_Budgets, Description = "Main" };
            Save(session, budget);
            DateTime thisYear = new DateTime(2026, 4, 1), lastYear = new DateTime(2025, 4, 1);
            // Balances of April and May (financial year from April): sales, purchases, closing stock; freight has none.
            Save(session,
                 Balance(id["4000"], thisYear, 1000, 1200), Balance(id["5000"], thisYear, 400, 500), Balance(id["5800"], thisYear, 150, 200),
                 Balance(id["4000"], lastYear, 1000, 1000), Balance(id["5000"], lastYear, 300, 400), Balance(id["5800"], lastYear, 0, 100),
                 Budget(id["4000"], thisYear, budget.LookupID, 1000), Budget(id["5000"], thisYear, budget.LookupID, 400), Budget(id["5800"], thisYear, budget.LookupID, 150),
                 Budget(id["4000"], lastYear, budget.LookupID, 800), Budget(id["5000"], lastYear, budget.LookupID, 350),
                 Balance(id["4100"], thisYear, 100, 100), Budget(id["4100"], thisYear, budget.LookupID, 50));
            BRFinancial financial = new BRFinancial(session);

            // Cost of sales: purchases 500 less closing stock 200 = 300 (MTD); 900 - 200 = 700 (YTD);
            // budgets 400 - 150 = 250, 800 - 300 = 500, annual 4800 - 1800 = 3000. A total's variance is |its budget - its actual|.
            DataTable budgets = financial.FinProfitLossWithBudgetsReport(Parameters(session, budget.LookupID, false, true));
            // Sales: MTD is May's 1200, YTD 1000 + 1200 = 2200, budgets 1000, 2 × 1000 = 2000 and
            // 12 × 1000 = 12000; variances |1000 - 1200| = 200 and |2000 - 2200| = 200.
            Assert.Equal(new[] { 1200m, 2200m, 1000m, 2000m, 12000m, 200m, 200m }, Figures(Row(budgets, id["4000"]), "MTD", "YTD", "MTDBudget", "YTDBudget", "AnnualBudget", "MTDVariance", "YTDVariance"));
            // Closing stock shows its own positive figures; it is subtracted only where it rolls
            // into 5900.
            Assert.Equal(new[] { 200m, 200m, 150m, 300m, 1800m }, Figures(Row(budgets, id["5800"]), "MTD", "YTD", "MTDBudget", "YTDBudget", "AnnualBudget"));
            Assert.Equal(new[] { 300m, 700m, 250m, 500m, 3000m, 50m, 200m }, Figures(Row(budgets, id["5900"]), "MTD", "YTD", "MTDBudget", "YTDBudget", "AnnualBudget", "MTDVariance", "YTDVariance"));
            // 9000 equals 4900, the sum of 4000 and 4100: actuals 1300 and 2400 against budgets
            // 1050 and 2100 give variances 250 and 300.
            Assert.Equal(new[] { 250m, 300m }, Figures(Row(budgets, id["9000"]), "MTDVariance", "YTDVariance"));
            // 9990: budgets 1050 - 250 = 800, 2100 - 500 = 1600, annual 12600 - 3000; actuals 1300 - 300, 2400 - 700.
            Assert.Equal(new[] { 200m, 100m, 9600m }, Figures(Row(budgets, id["9990"]), "MTDVariance", "YTDVariance", "AnnualBudget"));
            // 4990 consolidates the same two accounts, so its budgets and variances match those of
            // 4900.
            Assert.Equal(new[] { 1050m, 2100m, 12600m, 250m, 300m }, Figures(Row(budgets, id["4990"]), "MTDBudget", "YTDBudget", "AnnualBudget", "MTDVariance", "YTDVariance"));
            // Percent columns stay blank because these parameters turn ShowPercentageOf off.
            Assert.Equal(string.Empty, Row(budgets, id["4000"])["MTDPercent"].ToString());

            DataTable againstLastYear = financial.FinProfitLossWithBudgetsLastYearReport(Parameters(session, budget.LookupID, true, false));
            // Each percent is this year over last year: 2200 / 2000 = 1.1, budgets 2000 / (2 ×
            // 800) = 1.25 and 12000 / (12 × 800) = 1.25.
            Assert.Equal(new[] { 2200m, 2000m, 1.1m, 2000m, 1600m, 1.25m, 12000m, 9600m, 1.25m },
                         Figures(Row(againstLastYear, id["4000"]), "YTDActualThisYear", "YTDActualLastYear", "YTDActualPercent", "YTDBudgetThisYear", "YTDBudgetLastYear", "YTDBudgetPercent", "AnnualBudgetThisYear", "AnnualBudgetLastYear", "AnnualPercent"));
            // Interest has nothing last year, so its last-year actual is 0; YTD budget 2 × 50 =
            // 100 and annual 12 × 50 = 600.
            Assert.Equal(new[] { 200m, 0m, 100m, 600m }, Figures(Row(againstLastYear, id["4100"]), "YTDActualThisYear", "YTDActualLastYear", "YTDBudgetThisYear", "AnnualBudgetThisYear"));
            // Last year's cost of sales: purchases 300 + 400 less closing stock 100 = 600; budgets
            // 2 × 350 = 700 and 12 × 350 = 4200, with no closing stock budget to subtract.
            Assert.Equal(new[] { 700m, 600m, 500m, 700m, 3000m, 4200m }, Figures(Row(againstLastYear, id["5900"]), "YTDActualThisYear", "YTDActualLastYear", "YTDBudgetThisYear", "YTDBudgetLastYear", "AnnualBudgetThisYear", "AnnualBudgetLastYear"));

            DataTable lastYearReport = financial.FinProfitLossLastYearReport(Parameters(session, budget.LookupID, true, false));
            // MTD compares May with May: 1200 / 1000 = 1.2; for cost of sales 300 against 300
            // gives 1.
            Assert.Equal(new[] { 1200m, 1000m, 1.2m, 2200m, 2000m, 1.1m }, Figures(Row(lastYearReport, id["4000"]), "MTDThisYear", "MTDLastYear", "MTDPercent", "YTDThisYear", "YTDLastYear", "YTDPercent"));
            Assert.Equal(new[] { 300m, 300m, 1m, 700m, 600m }, Figures(Row(lastYearReport, id["5900"]), "MTDThisYear", "MTDLastYear", "MTDPercent", "YTDThisYear", "YTDLastYear"));
            // Freight has no balances and is dropped because zero-balance accounts are hidden
            // here, while a header row titled Cost of Sales is present.
            Assert.DoesNotContain(lastYearReport.Rows.Cast<DataRow>(), x => x["AccountCode"].ToString() == "5100");
            Assert.Contains(lastYearReport.Rows.Cast<DataRow>(), x => x["IsHeader"].ToString() == "True" && x["Description"].ToString() == "Cost of Sales");
        }

        /// <summary>
        /// Banks 1000 and 1010 consolidated by 1090, inactive 1100; sales 4000; purchases 5000,
        /// freight 5100 and closing stock 5800 adding into the cost of sales total 5900; then any more
        /// accounts and links ("member:total") given.
        /// </summary>
        private static Dictionary<string, int> CreateChart(DOUserServerSession session, string[] moreAccounts = null, params string[] moreLinks)
        {
            // Each spec splits at its first three spaces, so "5800 Expenditure ClosingStock
            // Closing Stock" gives code 5800, type Expenditure, object type ClosingStock and the
            // name "Closing Stock"; the two middle words must be enum member names, and only 1100
            // is inactive.
            DOFinAccountGL[] accounts = new[]
            {
                "1000 Asset Account Cheque", "1010 Asset Account Savings", "1090 Asset Consolidation All Banks", "1100 Asset Account Old Bank",
                "4000 Revenue Account Sales", "5000 Expenditure Account Purchases", "5100 Expenditure Account Freight",
                "5800 Expenditure ClosingStock Closing Stock", "5900 Expenditure AccountTotal Cost of Sales"
            }.Concat(moreAccounts ?? new string[0]).Select(x => x.Split(new[] { ' ' }, 4)).Select(x => new DOFinAccountGL
            {
                AccountCode = x[0], AccountTypeID = (FinancialAccountType)Enum.Parse(typeof(FinancialAccountType), x[1]),
                FinObjectTypeID = (FinancialObjectType)Enum.Parse(typeof(FinancialObjectType), x[2]), Name = x[3], IsActive = x[0] != "1100"
            }).ToArray();
            // Saving fills each AccountID, which the dictionary then maps from account code so the
            // links can be resolved.
            Save(session, accounts);
            Dictionary<string, int> id = accounts.ToDictionary(x => x.AccountCode, x => x.AccountID);
            // Each "member:total" link becomes a consolidation with GLAccountID the member and
            // AccountID the total; a code not in the chart throws KeyNotFoundException.
            Save(session, new[] { "1000:1090", "1010:1090", "5000:5900", "5100:5900", "5800:5900" }.Concat(moreLinks)
                 .Select(x => new DOFinAccountConsolidation { GLAccountID = id[x.Split(':')[0]], AccountID = id[x.Split(':')[1]] }).ToArray());
            return id;
        }

        /// <summary>
        /// Returned as an array so Save flattens it together with the other objects in one call.
        /// </summary>
        private static DOBase[] Balance(int accountID, DateTime year, double april, double may)
        {
            return new DOBase[]
            {
                new DOFinAccountBalance { AccountID = accountID, Year = year, Month = 4, Amount = april },
                new DOFinAccountBalance { AccountID = accountID, Year = year, Month = 5, Amount = may }
            };
        }

        /// <summary>
        /// Reflection sets Month1 to Month12 to the same amount, so the annual budget is twelve
        /// times the monthly one and a two-month YTD budget is twice it.
        /// </summary>
        private static DOBase[] Budget(int accountID, DateTime year, int budgetID, double monthly)
        {
            DOFinAccountBudget budget = new DOFinAccountBudget { AccountID = accountID, FinancialYear = year, BudgetID = budgetID };
            for (int month = 1; month <= 12; month++)
            {
                typeof(DOFinAccountBudget).GetProperty("Month" + month).SetValue(budget, monthly);
            }
            return new DOBase[] { budget };
        }

        /// <summary>
        /// The report date falls at the end of May, the second month of a year from April, so MTD
        /// is May and YTD covers April and May; ShowDetail is on in every call.
        /// </summary>
        private static ParameterCollection Parameters(DOUserServerSession session, int budgetID, bool showPercentageOf, bool showZeroBalanceAccs)
        {
            BRReporting reporting = new BRReporting(session);
            ParameterCollection parameters = new ParameterCollection();
            parameters.Add(reporting.SetupParameter("Date", Parameter.DataType.Date, false, string.Empty, "2026-05-31"));
            parameters.Add(reporting.SetupParameter("Budgets", Parameter.DataType.Integer, false, string.Empty, budgetID.ToString()));
            parameters.Add(reporting.SetupParameter("ShowPercentageOf", Parameter.DataType.Boolean, false, string.Empty, showPercentageOf.ToString()));
            parameters.Add(reporting.SetupParameter("ShowZeroBalanceAccs", Parameter.DataType.Boolean, false, string.Empty, showZeroBalanceAccs.ToString()));
            parameters.Add(reporting.SetupParameter("ShowDetail", Parameter.DataType.Boolean, false, string.Empty, "true"));
            return parameters;
        }

        /// <summary>
        /// Matches AccountID as text so the lookup does not depend on the column's type; First
        /// throws if the account has no row.
        /// </summary>
        private static DataRow Row(DataTable table, int accountID)
        {
            return table.Rows.Cast<DataRow>().First(x => x["AccountID"].ToString() == accountID.ToString());
        }

        /// <summary>
        /// Rounds to four places so ratios such as 1.1 compare exactly; an empty cell would make
        /// decimal.Parse throw, which is why the blank percent is read as text instead.
        /// </summary>
        private static decimal[] Figures(DataRow row, params string[] columns)
        {
            return columns.Select(x => Math.Round(decimal.Parse(row[x].ToString()), 4)).ToArray();
        }

        /// <summary>
        /// Single objects and DOBase arrays are flattened into one list of saves and committed in
        /// one transaction, so an exception before Commit saves nothing; generated IDs are filled
        /// in on Save.
        /// </summary>
        private static void Save(DOUserServerSession session, params object[] dataObjects)
        {
            using (ISession db = new DABase(session.ConnectionString).OpenSession())
            using (ITransaction tx = db.BeginTransaction())
            {
                foreach (object dataObject in dataObjects)
                {
                    foreach (object item in dataObject as DOBase[] ?? new[] { dataObject })
                    {
                        db.Save(item);
                    }
                }
                tx.Commit();
            }
        }
    }
}
