using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mellelix.DataObjects.Financials
{
    /// <summary>
    /// An account of the general ledger chart. TotalingAddToAccounts (the totals the account adds
    /// into) and ConsolidatedAccounts (the accounts a consolidation sums) are filled by BRFinancial.
    /// </summary>
    [KnownType(typeof(DOFinAccountGLResult))]
    public class DOFinAccountGL : DOBase
    {
        public int AccountID { get; set; }
        public string AccountCode { get; set; }
        public string Name { get; set; }
        public FinancialAccountType AccountTypeID { get; set; }
        public FinancialObjectType FinObjectTypeID { get; set; }
        /// <summary>The account's currency; 0 for the base currency.</summary>
        public int CurrencyID { get; set; }
        public List<DOFinAccountGL> TotalingAddToAccounts { get; set; }
        public List<DOFinAccountConsolidation> ConsolidatedAccounts { get; set; }
    }

    /// <summary>
    /// A GL account as the chart returns it, with its totals and consolidated accounts filled in.
    /// </summary>
    public class DOFinAccountGLResult : DOFinAccountGL
    {
    }

    /// <summary>
    /// A link from a total or consolidation account (AccountID) to an account it sums
    /// (GLAccountID). GLAccountItem is filled by BRFinancial.
    /// </summary>
    public class DOFinAccountConsolidation : DOBase
    {
        public int ConsolidationID { get; set; }
        public int AccountID { get; set; }
        public int GLAccountID { get; set; }
        public DOFinAccountGL GLAccountItem { get; set; }
    }
}
