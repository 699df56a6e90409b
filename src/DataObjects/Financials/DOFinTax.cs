using System;

namespace Mellelix.DataObjects.Financials
{
    /// <summary>A tax group (e.g. GST), whose rate changes over time through DOFinTaxRate.</summary>
    public class DOFinTaxGroup : DOBase
    {
        public int TaxGroupID { get; set; }
        public string TaxGroup { get; set; }
    }

    /// <summary>The percentage of a tax group from its effective date on.</summary>
    public class DOFinTaxRate : DOBase
    {
        public int FinTaxRateID { get; set; }
        public int TaxGroupID { get; set; }
        public string Name { get; set; }
        public double Rate { get; set; }
        public DateTime EffectiveDate { get; set; }
    }

    /// <summary>A taxed amount of a transaction (read by the transaction history).</summary>
    public class DOFinTaxDetail : DOBase
    {
        public int FinTaxDetailID { get; set; }
        public DateTime TransDate { get; set; }
        public double TotalAmount { get; set; }
        public double TaxAmount { get; set; }
        public string TransDescription { get; set; }
        public int TaxRateID { get; set; }
        public int AuditNum { get; set; }
    }
}
