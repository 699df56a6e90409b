namespace Mellelix.DataObjects.Financials
{
    /// <summary>The kind of a GL account; assets and expenditure carry debit balances, the others credit.</summary>
    public enum FinancialAccountType
    {
        Asset = 1,
        Liability = 2,
        Equity = 3,
        Revenue = 4,
        Expenditure = 5
    }

    /// <summary>What a line of the GL chart is: a posting account, a total, closing stock or a consolidation.</summary>
    public enum FinancialObjectType
    {
        Account = 1,
        AccountTotal = 2,
        ClosingStock = 3,
        Consolidation = 4
    }

    /// <summary>The part of the application that wrote a journal.</summary>
    public enum FinJournalSource
    {
        GeneralLedger = 1
    }
}
