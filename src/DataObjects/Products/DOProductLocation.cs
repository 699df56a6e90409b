namespace Mellelix.DataObjects.Products
{
    /// <summary>A stock location with its address and the GL accounts of the products held there.</summary>
    public class DOProductLocation : DOBase
    {
        public int ProductLocationID { get; set; }
        public string Description { get; set; }
        public int SalesAccountID { get; set; }
        public int PurchasesAccountID { get; set; }
        public int ClosingStockAccountID { get; set; }
        public DOAddressDetail AddressDetail { get; set; }
    }
}
