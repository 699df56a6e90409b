namespace Mellelix.DataObjects.Products
{
    /// <summary>A serial number of a product's stock.</summary>
    public class DOProductStockSerial : DOBase
    {
        public int ProductStockSerialID { get; set; }
        public int ProductID { get; set; }
        public string SerialNumber { get; set; }
    }
}
