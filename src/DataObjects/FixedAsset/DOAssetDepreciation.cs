namespace Mellelix.DataObjects.FixedAsset
{
    /// <summary>How a depreciation reduces an asset's value each year.</summary>
    public enum DepreciationType
    {
        /// <summary>The rate of the purchase cost each year.</summary>
        StraightLine = 1,
        /// <summary>The rate of the book value at the start of each year.</summary>
        DiminishingValue = 2
    }

    /// <summary>
    /// One depreciation of an asset: Depreciation is the Depreciation lookup entry (IsSystem marks
    /// the system depreciation), DepreciationRate the annual rate in percent.
    /// </summary>
    public class DOAssetDepreciation : DOBase
    {
        public int AssetDepreciationID { get; set; }
        public int AssetID { get; set; }
        public DOLookupExternal Depreciation { get; set; }
        public DepreciationType DepreciationType { get; set; }
        public double DepreciationRate { get; set; }
    }

    /// <summary>
    /// The book value of an asset for one depreciation at a month end: the depreciation
    /// accumulated since purchase and the part of it in the financial year of that month.
    /// </summary>
    public class DOFixedAssetBookValue
    {
        public double Cost { get; set; }
        public double AccumDep { get; set; }
        public double CurrentYearDepn { get; set; }

        public double BookValue
        {
            get { return Cost - AccumDep; }
        }
    }
}
