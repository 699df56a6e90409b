/*
 * Imports the legacy FoxPro general-ledger tables into the financial objects, with one public
 * method per table. Each method hands ImportRows a title, an item name, the FoxPro SELECT, an
 * optional list of entities to purge and a lambda that receives each row with the import's
 * session. The lambda saves the row and returns null, or returns a message saying why the row was
 * skipped. Account codes are turned into account IDs by FindAccount. The chart's purge list also
 * clears the tables that hold those IDs, so the chart import belongs ahead of the account-based
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Financials;
using NHibernate;
using NHibernate.Linq;

namespace Mellelix.BRGeneral.DataConverters
{
    public partial class BRDataConvInfFoxV6
    {
        /// <summary>The account types of the FoxPro chart by their letter.</summary>
        private static readonly Dictionary<string, FinancialAccountType> FoxproAccountTypes = new Dictionary<string, FinancialAccountType>
        {
            { "A", FinancialAccountType.Asset },
            { "L", FinancialAccountType.Liability },
            { "C", FinancialAccountType.Equity },
            { "I", FinancialAccountType.Revenue },
            { "E", FinancialAccountType.Expenditure }
        };

        /// <summary>
        /// The GL chart (table glchart). Rows without a code, with a code already in the chart or
        /// with an unknown type letter are skipped; a total row becomes a totalling account. A purge
        /// first deletes the imported rows that point at the accounts.
        /// </summary>
        public string ImportChartOfAccounts()
        {
            // The purge names DOFinAccountGL last, after every entity that stores an account ID,
            // so the dependent balances, journals, payees, rules and asset GL codes go before the
            // accounts they point at.
            return ImportRows("Chart of Accounts", "Account",
                " SELECT glchart.code, glchart.name, glchart.type, glchart.total, glchart.active FROM glchart",
                new[] { "DOFinAccountBalance", "DOFinAccountBudget", "DOFinJournal", "DOFinDailyBanking", "DOFinBankReconciliation", "DOFinPayee",
                        "DOFinBankImport", "DOFinBankImportRule", "DOAssetGLCode", "DOFinAccountGL" },
                (row, session) =>
                {
                    // Taken from the row's session for each row; the duplicate-code check below
                    // tests the code against this map.
                    Dictionary<string, int> accounts = GetAccountIDs(session);
                    string code = GetValueFromRow(row, "code");
                    FinancialAccountType accountType;
                    // The blank-code check comes first, so its message can only name the account
                    // by its name.
                    if (code == string.Empty)
                    {
                        return String.Format("Account '{0}' was not imported as it has no code.", GetValueFromRow(row, "name"));
                    }
                    if (accounts.ContainsKey(code))
                    {
                        return String.Format("Account '{0}' was not imported as the account code {1} is not unique.", GetValueFromRow(row, "name"), code);
                    }
                    if (!FoxproAccountTypes.TryGetValue(GetValueFromRow(row, "type").ToUpperInvariant(), out accountType))
                    {
                        return String.Format("Account '{0}' was not imported as its type '{1}' is unknown.", code, GetValueFromRow(row, "type"));
                    }
                    DOFinAccountGL account = new DOFinAccountGL();
                    account.AccountCode = code;
                    account.Name = GetValueFromRow(row, "name");
                    account.AccountTypeID = accountType;
                    // A row flagged total becomes an AccountTotal object; every other row becomes
                    // a plain Account.
                    account.FinObjectTypeID = GetBool(row, "total") ? FinancialObjectType.AccountTotal : FinancialObjectType.Account;
                    // The FoxPro active flag is copied as is, so inactive accounts are imported
                    // too, not skipped.
                    account.IsActive = GetBool(row, "active");
                    CurrentBRSecurity.SaveOrUpdate(session, account);
                    accounts.Add(code, account.AccountID);
                    return null;
                });
        }

        /// <summary>
        /// The control links (table ctllinks): link "TradeInSales" to account code "4100" sets
        /// the setting Financials.CtlLnkTradeInSales to that account's ID. A link to an unknown
        /// account is skipped.
        /// </summary>
        public string ImportFinControlLinks()
        {
            // No purge list: existing settings are updated in place below, so rerunning the import
            // overwrites them rather than duplicating them.
            return ImportRows("Control Links", "Control Link", " SELECT ctllinks.link, ctllinks.code FROM ctllinks", null,
                (row, session) =>
                {
                    int accountID;
                    // The label names the link in the message FindAccount returns when the account
                    // is not found.
                    string skipped = FindAccount(session, row, "code", String.Format("Control link '{0}'", GetValueFromRow(row, "link")), out accountID);
                    if (skipped != null)
                    {
                        return skipped;
                    }
                    string name = "Financials.CtlLnk" + GetValueFromRow(row, "link");
                    // Reuses the setting of that name when one exists, so a link imported twice
                    // keeps one setting holding the last account ID.
                    DOApplicationSetting setting = session.Query<DOApplicationSetting>().FirstOrDefault(x => x.Name == name)
                                                   ?? new DOApplicationSetting { Name = name };
                    // Stored as culture-independent text, since the setting's Value is a string.
                    setting.Value = accountID.ToString(CultureInfo.InvariantCulture);
                    CurrentBRSecurity.SaveOrUpdate(session, setting);
                    return null;
                });
        }

        /// <summary>
        /// The monthly account movements (table glbal) per branch number and financial year.
        /// Rows of unknown accounts or with a month outside 1 to 12 are skipped.
        /// </summary>
        public string ImportAccountBalances()
        {
            // Only the balances are purged; the accounts they point at stay.
            return ImportRows("Account Balances", "Account Balance",
                " SELECT glbal.code, glbal.branch, glbal.year, glbal.month, glbal.amount FROM glbal", new[] { "DOFinAccountBalance" },
                (row, session) =>
                {
                    int accountID;
                    // Balances have no descriptive field, so the skip label is just 'A balance'.
                    string skipped = FindAccount(session, row, "code", "A balance", out accountID);
                    if (skipped != null)
                    {
                        return skipped;
                    }
                    // A month of 0 or 13, for example, skips the row, with the account code and
                    // the month in its message.
                    if (GetInt(row, "month") < 1 || GetInt(row, "month") > 12)
                    {
                        return String.Format("A balance of account {0} was not imported as its month {1} is not 1 to 12.", GetValueFromRow(row, "code"), GetValueFromRow(row, "month"));
                    }
                    DOFinAccountBalance balance = new DOFinAccountBalance();
                    balance.AccountID = accountID;
                    // The FoxPro branch number is stored as the BranchID unchanged.
                    balance.BranchID = GetInt(row, "branch");
                    // A blank year falls back to GlobalConstants.MinimumDate rather than skipping
                    // the row.
                    balance.Year = GetValueFromRowAsDateTime(row, "year", GlobalConstants.MinimumDate);
                    balance.Month = GetInt(row, "month");
                    balance.Amount = GetDouble(row, "amount");
                    CurrentBRSecurity.SaveOrUpdate(session, balance);
                    return null;
                });
        }

        /// <summary>
        /// The monthly budgets (table glbudget, m1 = first month of the year) into the first
        /// Finance_Budgets budget, created as "Budget" when there is none. Rows of unknown
        /// accounts are skipped.
        /// </summary>
        public string ImportAccountBudgets()
        {
            // Held outside the lambda so the budget is found or created once and then shared by
            // every later row of this import.
            DOLookupExternal budget = null;
            return ImportRows("Account Budgets", "Account Budget",
                " SELECT glbudget.code, glbudget.year, glbudget.m1, glbudget.m2, glbudget.m3, glbudget.m4, glbudget.m5, glbudget.m6,"
                + " glbudget.m7, glbudget.m8, glbudget.m9, glbudget.m10, glbudget.m11, glbudget.m12 FROM glbudget", new[] { "DOFinAccountBudget" },
                (row, session) =>
                {
                    int accountID;
                    // Like balances, budgets get only a generic label in a skip message.
                    string skipped = FindAccount(session, row, "code", "A budget", out accountID);
                    if (skipped != null)
                    {
                        return skipped;
                    }
                    // Resolved on the first row whose account is found, so a glbudget table with
                    // no known accounts creates no budget at all.
                    if (budget == null)
                    {
                        // When several Finance_Budgets lookups exist, the first one returned
                        // receives all the imported budgets.
                        budget = CurrentBRLookup.GetLookupExternals(LookupExternal.Finance_Budgets).FirstOrDefault();
                        if (budget == null)
                        {
                            budget = CurrentBRLookup.CreateLookupExternal(LookupExternal.Finance_Budgets);
                            budget.Description = "Budget";
                            CurrentBRSecurity.SaveOrUpdate(session, budget);
                            // Called only when a lookup was created here; an existing budget is
                            // used without clearing anything.
                            ClearCache();
                        }
                    }
                    DOFinAccountBudget accountBudget = new DOFinAccountBudget();
                    accountBudget.AccountID = accountID;
                    // Every row of this import goes into the one budget, whatever its year.
                    accountBudget.BudgetID = budget.LookupID;
                    accountBudget.FinancialYear = GetValueFromRowAsDateTime(row, "year", GlobalConstants.MinimumDate);
                    // Columns m1 to m12 map one to one onto Month1 to Month12, with no shift
                    // applied for the financial year.
                    accountBudget.Month1 = GetDouble(row, "m1");
                    accountBudget.Month2 = GetDouble(row, "m2");
                    accountBudget.Month3 = GetDouble(row, "m3");
                    accountBudget.Month4 = GetDouble(row, "m4");
                    accountBudget.Month5 = GetDouble(row, "m5");
                    accountBudget.Month6 = GetDouble(row, "m6");
                    accountBudget.Month7 = GetDouble(row, "m7");
                    accountBudget.Month8 = GetDouble(row, "m8");
                    accountBudget.Month9 = GetDouble(row, "m9");
                    accountBudget.Month10 = GetDouble(row, "m10");
                    accountBudget.Month11 = GetDouble(row, "m11");
                    accountBudget.Month12 = GetDouble(row, "m12");
                    CurrentBRSecurity.SaveOrUpdate(session, accountBudget);
                    return null;
                });
        }

        /// <summary>The journal batches (table glbatch); a purge first deletes the journals.</summary>
        public string ImportFinJournalBatches()
        {
            return ImportRows("Journal Batches", "Journal Batch",
                " SELECT glbatch.batch, glbatch.date, glbatch.desc, glbatch.posted FROM glbatch", new[] { "DOFinJournal", "DOFinJournalBatch" },
                (row, session) =>
                {
                    // Batches need no account, so nothing here skips a glbatch row.
                    DOFinJournalBatch batch = new DOFinJournalBatch();
                    // Kept as the FoxPro number, the same value ImportFinJournals passes from
                    // gljnl.batch, so journals and batches match by it.
                    batch.BatchNumber = GetInt(row, "batch");
                    batch.BatchDate = GetValueFromRowAsDateTime(row, "date", GlobalConstants.MinimumDate);
                    batch.Description = GetValueFromRow(row, "desc");
                    batch.IsPosted = GetBool(row, "posted");
                    CurrentBRSecurity.SaveOrUpdate(session, batch);
                    return null;
                });
        }

        /// <summary>
        /// The GL journals (table gljnl). A journal's batch ID is its FoxPro batch number, the
        /// batch audit number, as journals carry it (BRAdmin's year close). Journals of unknown
        /// accounts are skipped.
        /// </summary>
        public string ImportFinJournals()
        {
            // Only journals are purged here; the batches from ImportFinJournalBatches are left in
            // place.
            return ImportRows("Journals", "Journal",
                " SELECT gljnl.code, gljnl.branch, gljnl.date, gljnl.batch, gljnl.audit, gljnl.debit, gljnl.credit, gljnl.desc, gljnl.ref FROM gljnl", new[] { "DOFinJournal" },
                (row, session) =>
                {
                    int accountID;
                    string skipped = FindAccount(session, row, "code", String.Format("Journal '{0}'", GetValueFromRow(row, "desc")), out accountID);
                    if (skipped != null)
                    {
                        return skipped;
                    }
                    // One date serves as both date arguments of CreateFinJournal.
                    DateTime transactionDate = GetValueFromRowAsDateTime(row, "date", GlobalConstants.MinimumDate);
                    // Debit and credit are passed as two separate amounts, as gljnl holds them,
                    // and the FoxPro audit number and branch are carried across.
                    DOFinJournal journal = CurrentBRFinancial.CreateFinJournal(GetInt(row, "batch"), transactionDate, transactionDate, accountID, GetDouble(row, "debit"), GetDouble(row, "credit"),
                                                                              GetValueFromRow(row, "desc"), GetInt(row, "audit"), FinJournalSource.GeneralLedger, GetValueFromRow(row, "ref"), false, GetInt(row, "branch"));
                    // The balances are imported from glbal, so the journals do not add into them.
                    CurrentBRFinancial.SaveFinJournalsInternal(new List<DOFinJournal> { journal }, session, false);
                    return null;
                });
        }

        /// <summary>The daily bankings (table banking) of the bank accounts; unknown accounts are skipped.</summary>
        public string ImportFinDailyBankings()
        {
            // The bank-based tables name their account in the column bank, so FindAccount is given
            // 'bank' instead of 'code'.
            return ImportRows("Daily Bankings", "Daily Banking",
                " SELECT banking.bank, banking.date, banking.amount, banking.ref, banking.banked FROM banking", new[] { "DOFinDailyBanking" },
                (row, session) =>
                {
                    int accountID;
                    // The daily banking's reference labels it in a skip message.
                    string skipped = FindAccount(session, row, "bank", String.Format("Daily banking '{0}'", GetValueFromRow(row, "ref")), out accountID);
                    if (skipped != null)
                    {
                        return skipped;
                    }
                    DOFinDailyBanking banking = new DOFinDailyBanking();
                    banking.AccountID = accountID;
                    banking.BankingDate = GetValueFromRowAsDateTime(row, "date", GlobalConstants.MinimumDate);
                    banking.Amount = GetDouble(row, "amount");
                    banking.Reference = GetValueFromRow(row, "ref");
                    banking.IsBanked = GetBool(row, "banked");
                    CurrentBRSecurity.SaveOrUpdate(session, banking);
                    return null;
                });
        }

        /// <summary>The bank reconciliations (table bankrec); unknown bank accounts are skipped.</summary>
        public string ImportFinBankReconciliation()
        {
            // Only reconciliations are purged; each FoxPro row gives one statement date, balance
            // and completion flag for its account.
            return ImportRows("Bank Reconciliations", "Bank Reconciliation",
                " SELECT bankrec.bank, bankrec.stmtdate, bankrec.stmtbal, bankrec.complete FROM bankrec", new[] { "DOFinBankReconciliation" },
                (row, session) =>
                {
                    int accountID;
                    string skipped = FindAccount(session, row, "bank", "A bank reconciliation", out accountID);
                    if (skipped != null)
                    {
                        return skipped;
                    }
                    DOFinBankReconciliation reconciliation = new DOFinBankReconciliation();
                    reconciliation.AccountID = accountID;
                    reconciliation.StatementDate = GetValueFromRowAsDateTime(row, "stmtdate", GlobalConstants.MinimumDate);
                    reconciliation.StatementBalance = GetDouble(row, "stmtbal");
                    // The complete flag is copied, so an incomplete reconciliation is imported as
                    // it stands.
                    reconciliation.IsComplete = GetBool(row, "complete");
                    CurrentBRSecurity.SaveOrUpdate(session, reconciliation);
                    return null;
                });
        }

        /// <summary>
        /// The payees (table payees). A payee without a name is skipped; an unknown default
        /// account leaves the payee without one (0).
        /// </summary>
        public string ImportFinPayees()
        {
            // A payee's account is optional here, unlike in the other account-based imports.
            return ImportRows("Payees", "Payee",
                " SELECT payees.name, payees.bankacct, payees.code, payees.ref FROM payees", new[] { "DOFinPayee" },
                (row, session) =>
                {
                    // The name check runs before the account lookup, so a nameless payee is
                    // skipped even when its code is valid.
                    if (GetValueFromRow(row, "name") == string.Empty)
                    {
                        return String.Format("A payee of bank account '{0}' was not imported as it has no name.", GetValueFromRow(row, "bankacct"));
                    }
                    int accountID;
                    // The returned message is discarded and no label is given, so an unknown code
                    // never skips the payee.
                    FindAccount(session, row, "code", null, out accountID);
                    DOFinPayee payee = new DOFinPayee();
                    payee.Name = GetValueFromRow(row, "name");
                    payee.BankAccountNumber = GetValueFromRow(row, "bankacct");
                    payee.AccountID = accountID;
                    payee.Reference = GetValueFromRow(row, "ref");
                    CurrentBRSecurity.SaveOrUpdate(session, payee);
                    return null;
                });
        }

        /// <summary>The reports kept for reprinting (table reprints); a row without a report name is skipped.</summary>
        public string ImportFinReportReprints()
        {
            // A purge replaces all reprints; the rows need no account.
            return ImportRows("Report Reprints", "Report Reprint",
                " SELECT reprints.report, reprints.title, reprints.date, reprints.audit FROM reprints", new[] { "DOFinReportReprint" },
                (row, session) =>
                {
                    // The title identifies a skipped row, since the report name is the blank
                    // field.
                    if (GetValueFromRow(row, "report") == string.Empty)
                    {
                        return String.Format("Report reprint '{0}' was not imported as it has no report name.", GetValueFromRow(row, "title"));
                    }
                    DOFinReportReprint reprint = new DOFinReportReprint();
                    reprint.ReportName = GetValueFromRow(row, "report");
                    reprint.Title = GetValueFromRow(row, "title");
                    reprint.ReportDate = GetValueFromRowAsDateTime(row, "date", GlobalConstants.MinimumDate);
                    // The FoxPro audit number is kept as it is rather than drawn from the audit
                    // number sequences.
                    reprint.AuditNumber = GetInt(row, "audit");
                    CurrentBRSecurity.SaveOrUpdate(session, reprint);
                    return null;
                });
        }

        /// <summary>The imported bank statement lines (table bankimp); unknown bank accounts are skipped.</summary>
        public string ImportFinBankImports()
        {
            // Only bank imports are purged, so the coding rules survive a rerun of this table.
            return ImportRows("Bank Imports", "Bank Import",
                " SELECT bankimp.bank, bankimp.date, bankimp.amount, bankimp.other, bankimp.partic, bankimp.ref, bankimp.done FROM bankimp", new[] { "DOFinBankImport" },
                (row, session) =>
                {
                    int accountID;
                    // The other party's name labels a skipped line.
                    string skipped = FindAccount(session, row, "bank", String.Format("Bank import '{0}'", GetValueFromRow(row, "other")), out accountID);
                    if (skipped != null)
                    {
                        return skipped;
                    }
                    DOFinBankImport bankImport = new DOFinBankImport();
                    bankImport.AccountID = accountID;
                    bankImport.TransactionDate = GetValueFromRowAsDateTime(row, "date", GlobalConstants.MinimumDate);
                    bankImport.Amount = GetDouble(row, "amount");
                    bankImport.OtherParty = GetValueFromRow(row, "other");
                    bankImport.Particulars = GetValueFromRow(row, "partic");
                    bankImport.Reference = GetValueFromRow(row, "ref");
                    // The FoxPro done flag marks a line that has already been processed.
                    bankImport.IsProcessed = GetBool(row, "done");
                    CurrentBRSecurity.SaveOrUpdate(session, bankImport);
                    return null;
                });
        }

        /// <summary>
        /// The bank import coding rules (table bankrule); a rule without match text or with an
        /// unknown account is skipped.
        /// </summary>
        public string ImportFinBankImportRules()
        {
            // Rules are purged on their own; the accounts they code to are left.
            return ImportRows("Bank Import Rules", "Bank Import Rule",
                " SELECT bankrule.matchtext, bankrule.code, bankrule.desc FROM bankrule", new[] { "DOFinBankImportRule" },
                (row, session) =>
                {
                    int accountID;
                    // The || stops at a blank match text, so FindAccount runs only for rows that
                    // have one; accountID is read below only when both tests pass.
                    if (GetValueFromRow(row, "matchtext") == string.Empty || FindAccount(session, row, "code", null, out accountID) != null)
                    {
                        // One message covers both causes, so it names the description and the code
                        // whichever test failed.
                        return String.Format("Bank import rule '{0}' was not imported as it has no match text or its account {1} does not exist.", GetValueFromRow(row, "desc"), GetValueFromRow(row, "code"));
                    }
                    DOFinBankImportRule rule = new DOFinBankImportRule();
                    rule.MatchText = GetValueFromRow(row, "matchtext");
                    rule.AccountID = accountID;
                    rule.Description = GetValueFromRow(row, "desc");
                    CurrentBRSecurity.SaveOrUpdate(session, rule);
                    return null;
                });
        }

        /// <summary>
        /// The GST codes and their rates (table gsttax, one row per code and effective date). A
        /// code becomes a tax group, kept and reused when it exists; a purge replaces the rates.
        /// </summary>
        public string ImportFinTaxDetail()
        {
            // Only rates are purged; tax groups stay, so a rerun attaches the new rates to the
            // groups already there.
            return ImportRows("Tax Detail", "Tax Rate",
                " SELECT gsttax.code, gsttax.desc, gsttax.rate, gsttax.date FROM gsttax", new[] { "DOFinTaxRate" },
                (row, session) =>
                {
                    string code = GetValueFromRow(row, "code");
                    // A blank code cannot name a group, so the row is skipped and named by its
                    // description.
                    if (code == string.Empty)
                    {
                        return String.Format("Tax rate '{0}' was not imported as it has no GST code.", GetValueFromRow(row, "desc"));
                    }
                    DOFinTaxGroup taxGroup = session.Query<DOFinTaxGroup>().FirstOrDefault(x => x.TaxGroup == code);
                    if (taxGroup == null)
                    {
                        taxGroup = new DOFinTaxGroup { TaxGroup = code };
                        CurrentBRSecurity.SaveOrUpdate(session, taxGroup);
                    }
                    DOFinTaxRate taxRate = new DOFinTaxRate();
                    taxRate.TaxGroupID = taxGroup.TaxGroupID;
                    // The description names the rate, not the group, so rates of one code may
                    // carry different names.
                    taxRate.Name = GetValueFromRow(row, "desc");
                    // Rate is stored as the FoxPro number, with no conversion between percent and
                    // fraction.
                    taxRate.Rate = GetDouble(row, "rate");
                    // The effective date lets one code keep several rates over time; a blank date
                    // falls back to MinimumDate.
                    taxRate.EffectiveDate = GetValueFromRowAsDateTime(row, "date", GlobalConstants.MinimumDate);
                    CurrentBRSecurity.SaveOrUpdate(session, taxRate);
                    return null;
                });
        }
    }
}
