using System;

namespace Mellelix.DataObjects.Financials
{
    /// <summary>
    /// The movement of a GL account for one branch and calendar month of a financial year (Year
    /// is the first day of that financial year), signed as the account's balance: positive is a
    /// debit for assets and expenditure, a credit for the other types.
    /// </summary>
    public class DOFinAccountBalance : DOBase
    {
        public int AccountBalanceID { get; set; }
        public int AccountID { get; set; }
        public int BranchID { get; set; }
        public DateTime Year { get; set; }
        public int Month { get; set; }
        public double Amount { get; set; }
    }
}
