namespace Mellelix.DataObjects.Products
{
    /// <summary>A product's stock at one location, with the GL accounts that override the location's.</summary>
    public class DOProductBalance : DOBase
    {
        public int ProductBalanceID { get; set; }
        public int ProductID { get; set; }
        public int ProductLocationID { get; set; }
        public double Allocated { get; set; }
        public int SalesAccountID { get; set; }
        public int PurchaseAccountID { get; set; }
    }
}
