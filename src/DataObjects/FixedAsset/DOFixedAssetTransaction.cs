using System;

namespace Mellelix.DataObjects.FixedAsset
{
    /// <summary>The kinds of fixed asset transaction.</summary>
    public enum FixedAssetTransactionType
    {
        Purchase = 1,
        Sale = 2
    }

    /// <summary>
    /// A transaction of an asset (table FixedAssetTransaction). CanAdjust is cleared once its
    /// financial year is closed.
    /// </summary>
    public class DOFixedAssetTransaction : DOBase
    {
        public int FixedAssetTransactionID { get; set; }
        public int AssetID { get; set; }
        public FixedAssetTransactionType TransactionType { get; set; }
        public DateTime TransactionDate { get; set; }
        public double Debit { get; set; }
        public double Credit { get; set; }
        public string Detail { get; set; }
        public int AuditNum { get; set; }
        public bool CanAdjust { get; set; }
    }

    /// <summary>
    /// A depreciation journal of an asset for one depreciation (table FixedAssetJournal).
    /// CanAdjust is cleared once its financial year is closed.
    /// </summary>
    public class DOFixedAssetJournal : DOBase
    {
        public int FixedAssetJournalID { get; set; }
        public int AssetID { get; set; }
        public int DepreciationID { get; set; }
        public DateTime TransactionDate { get; set; }
        public double Debit { get; set; }
        public double Credit { get; set; }
        public string Notes { get; set; }
        public int AuditNum { get; set; }
        public bool CanAdjust { get; set; }
    }

    /// <summary>An export of fixed asset journals to the general ledger.</summary>
    public class DOFixedAssetJournalExport : DOBase
    {
        public int FixedAssetJournalExportID { get; set; }
        public DateTime ExportDate { get; set; }
        public string Notes { get; set; }
    }
}
