namespace Mellelix.DataObjects.Products
{
    /// <summary>One entry of the quantity build-up of a product transaction line (quantity times units).</summary>
    public class DOProductQuantityBuildup : DOBase
    {
        public int ProductQuantityBuildupID { get; set; }
        public int ProductTransactionLineID { get; set; }
        public double Quantity { get; set; }
        public double Units { get; set; }
    }
}
