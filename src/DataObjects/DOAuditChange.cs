using Mellelix.CommonUtilities;

namespace Mellelix.DataObjects
{
    /// <summary>
    /// The audit keys of the entities' audited values. A key's name starts with the name of the
    /// MellelixEntity it belongs to.
    /// </summary>
    public enum AuditChangeEntityKey
    {
        CustomerCreditLimit = 1,
        CustomerIsStopCredit = 2,
        CustomerInvoiceTotal = 3,
        FixedAssetLocation = 4,
        ProductCostPrice = 5,
        ProductSellPrice = 6
    }

    /// <summary>
    /// One recorded change of an audited value of an entity, as text before and after.
    /// CreatedByName is filled when the changes are read.
    /// </summary>
    public class DOAuditChange : DOBase
    {
        public int AuditChangeID { get; set; }
        public MellelixEntity Entity { get; set; }
        public int EntityID { get; set; }
        public AuditChangeEntityKey AuditKey { get; set; }
        public string AuditDesc { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public string CreatedByName { get; set; }
    }
}
