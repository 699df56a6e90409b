using Mellelix.DataObjects.Financials;

namespace Mellelix.DataObjects.Products
{
    /// <summary>A product with its prices, its GL accounts and how its serial numbers are tracked.</summary>
    public class DOProduct : DOBase
    {
        public int ProductID { get; set; }
        public string ProductCode { get; set; }
        public string Description { get; set; }
        public decimal BaseSellValue { get; set; }
        public decimal AverageLandedCost { get; set; }
        public decimal LatestLandedCost { get; set; }
        public bool IsSystem { get; set; }
        public bool IsTradeIn { get; set; }
        public bool TrackPurchasedSerialNumbers { get; set; }
        public bool TrackSoldSerialNumbers { get; set; }
        public int SalesAccountID { get; set; }
        public int PurchaseAccountID { get; set; }

        /// <summary>The sales account, when a caller has filled it; not persisted.</summary>
        public DOFinAccountGL SalesAccountObject { get; set; }

        /// <summary>The purchases account, when a caller has filled it; not persisted.</summary>
        public DOFinAccountGL PurchaseAccountObject { get; set; }
    }
}
