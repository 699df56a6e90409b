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
}
