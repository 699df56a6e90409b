/*
 * Maps journal batches, daily banking, bank reconciliations, payees, report reprints, imported
 * bank lines with their matching rules, and the GL accounts used for each fixed asset type, each
 * to a table named after the entity. Every map here uses only plain Property columns. Links to
 * accounts, asset types or batches are therefore held as int IDs with no mapped reference, so
 * loading one of these records never loads a related row.
 */
using Mellelix.DataObjects.Financials;
using Mellelix.DataObjects.FixedAsset;

namespace Mellelix.DataObjects.Mapping
{
    /// <summary>
    /// BatchNumber and IsPosted are stored exactly as given. No journal is tied to a batch here;
    /// DOFinJournal holds its batch only as the plain BatchID column.
    /// </summary>
    public class DOFinJournalBatchMap : DOBaseMap<DOFinJournalBatch>
    {
        public DOFinJournalBatchMap() : base("FinJournalBatch", x => x.FinJournalBatchID)
        {
            Property(x => x.BatchNumber);
            Property(x => x.BatchDate);
            Property(x => x.Description);
            Property(x => x.IsPosted);
        }
    }

    public class DOFinDailyBankingMap : DOBaseMap<DOFinDailyBanking>
    {
        public DOFinDailyBankingMap() : base("FinDailyBanking", x => x.FinDailyBankingID)
        {
            Property(x => x.AccountID);
            Property(x => x.BankingDate);
            Property(x => x.Amount);
            Property(x => x.Reference);
            Property(x => x.IsBanked);
        }
    }

    public class DOFinBankReconciliationMap : DOBaseMap<DOFinBankReconciliation>
    {
        public DOFinBankReconciliationMap() : base("FinBankReconciliation", x => x.FinBankReconciliationID)
        {
            Property(x => x.AccountID);
            Property(x => x.StatementDate);
            Property(x => x.StatementBalance);
            Property(x => x.IsComplete);
        }
    }

    public class DOFinPayeeMap : DOBaseMap<DOFinPayee>
    {
        public DOFinPayeeMap() : base("FinPayee", x => x.FinPayeeID)
        {
            Property(x => x.Name);
            Property(x => x.BankAccountNumber);
            Property(x => x.AccountID);
            Property(x => x.Reference);
        }
    }

    public class DOFinReportReprintMap : DOBaseMap<DOFinReportReprint>
    {
        public DOFinReportReprintMap() : base("FinReportReprint", x => x.FinReportReprintID)
        {
            Property(x => x.ReportName);
            Property(x => x.Title);
            Property(x => x.ReportDate);
            Property(x => x.AuditNumber);
        }
    }

    public class DOFinBankImportMap : DOBaseMap<DOFinBankImport>
    {
        public DOFinBankImportMap() : base("FinBankImport", x => x.FinBankImportID)
        {
            Property(x => x.AccountID);
            Property(x => x.TransactionDate);
            Property(x => x.Amount);
            Property(x => x.OtherParty);
            Property(x => x.Particulars);
            Property(x => x.Reference);
            Property(x => x.IsProcessed);
        }
    }

    /// <summary>
    /// A rule is just a MatchText string and an AccountID. The mapping sets no length and no unique
    /// constraint on MatchText, so two rules may hold the same text.
    /// </summary>
    public class DOFinBankImportRuleMap : DOBaseMap<DOFinBankImportRule>
    {
        public DOFinBankImportRuleMap() : base("FinBankImportRule", x => x.FinBankImportRuleID)
        {
            Property(x => x.MatchText);
            Property(x => x.AccountID);
            Property(x => x.Description);
        }
    }

    /// <summary>
    /// Holds three separate GL account IDs for one FixedAssetTypeID: the asset account, the
    /// accumulated depreciation account and the depreciation expense account. None of them is a
    /// mapped reference, so nothing at this level checks that the accounts exist.
    /// </summary>
    public class DOAssetGLCodeMap : DOBaseMap<DOAssetGLCode>
    {
        public DOAssetGLCodeMap() : base("AssetGLCode", x => x.AssetGLCodeID)
        {
            Property(x => x.FixedAssetTypeID);
            Property(x => x.AssetAccountID);
            Property(x => x.AccumDepAccountID);
            Property(x => x.DepExpenseAccountID);
        }
    }
}
