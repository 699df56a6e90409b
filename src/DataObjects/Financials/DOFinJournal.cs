using System;

namespace Mellelix.DataObjects.Financials
{
    /// <summary>
    /// A journal line of the general ledger: a debit or credit to one account on one day, sealed
    /// against changes made outside the application.
    /// </summary>
    public class DOFinJournal : DOBase, IDOLock
    {
        public int JournalID { get; set; }
        public int BatchID { get; set; }
        public DateTime TransactionDate { get; set; }
        public DateTime DateEntered { get; set; }
        public int AccountID { get; set; }
        public int BranchID { get; set; }
        public double Debit { get; set; }
        public double Credit { get; set; }
        public string Notes { get; set; }
        public int FinAuditNum { get; set; }
        public FinJournalSource Source { get; set; }
        public string Reference { get; set; }
        public bool IsReconciled { get; set; }
        public string Lock { get; set; }

        public object[] GetLockItems()
        {
            return new object[] { AccountID, Debit, Credit, TransactionDate, DateEntered };
        }
    }
}
