using System;

namespace Mellelix.DataObjects.Financials
{
    /// <summary>A numbered batch that journals are entered and posted in.</summary>
    public class DOFinJournalBatch : DOBase
    {
        public int FinJournalBatchID { get; set; }
        public int BatchNumber { get; set; }
        public DateTime BatchDate { get; set; }
        public string Description { get; set; }
        public bool IsPosted { get; set; }
    }

    /// <summary>The takings of one day paid into a bank account (AccountID, a GL account).</summary>
    public class DOFinDailyBanking : DOBase
    {
        public int FinDailyBankingID { get; set; }
        public int AccountID { get; set; }
        public DateTime BankingDate { get; set; }
        public double Amount { get; set; }
        public string Reference { get; set; }
        public bool IsBanked { get; set; }
    }

    /// <summary>A reconciliation of a bank account against one bank statement.</summary>
    public class DOFinBankReconciliation : DOBase
    {
        public int FinBankReconciliationID { get; set; }
        public int AccountID { get; set; }
        public DateTime StatementDate { get; set; }
        public double StatementBalance { get; set; }
        public bool IsComplete { get; set; }
    }

    /// <summary>Someone payments are made to, with the GL account a payment goes to by default.</summary>
    public class DOFinPayee : DOBase
    {
        public int FinPayeeID { get; set; }
        public string Name { get; set; }
        public string BankAccountNumber { get; set; }
        public int AccountID { get; set; }
        public string Reference { get; set; }
    }

    /// <summary>A financial report printed earlier, kept so that it can be printed again.</summary>
    public class DOFinReportReprint : DOBase
    {
        public int FinReportReprintID { get; set; }
        public string ReportName { get; set; }
        public string Title { get; set; }
        public DateTime ReportDate { get; set; }
        public int AuditNumber { get; set; }
    }

    /// <summary>A line of a bank statement imported for a bank account, waiting to be processed.</summary>
    public class DOFinBankImport : DOBase
    {
        public int FinBankImportID { get; set; }
        public int AccountID { get; set; }
        public DateTime TransactionDate { get; set; }
        public double Amount { get; set; }
        public string OtherParty { get; set; }
        public string Particulars { get; set; }
        public string Reference { get; set; }
        public bool IsProcessed { get; set; }
    }

    /// <summary>A rule that codes imported bank lines holding MatchText to a GL account.</summary>
    public class DOFinBankImportRule : DOBase
    {
        public int FinBankImportRuleID { get; set; }
        public string MatchText { get; set; }
        public int AccountID { get; set; }
        public string Description { get; set; }
    }
}
