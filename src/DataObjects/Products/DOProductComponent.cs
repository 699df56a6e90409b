namespace Mellelix.DataObjects.Products
{
    /// <summary>A component of a product build-up: ComponentID is used Quantity times in ProductID.</summary>
    public interface IDOProductComponent
    {
        int ComponentID { get; set; }
        decimal Quantity { get; set; }
        DOProduct ProductObject { get; set; }
        DOProduct ComponentObject { get; set; }
    }

    /// <summary>A product's default component.</summary>
    public class DOProductComponent : DOBase, IDOProductComponent
    {
        public int ProductComponentID { get; set; }
        public int ProductID { get; set; }
        public int ComponentID { get; set; }
        public decimal Quantity { get; set; }
        public DOProduct ProductObject { get; set; }
        public DOProduct ComponentObject { get; set; }
    }

    /// <summary>A component of a product on one transaction line, in place of the product's defaults.</summary>
    public class DOProductComponentCustom : DOBase, IDOProductComponent
    {
        public int ProductComponentCustomID { get; set; }
        public int ProductTransactionLineID { get; set; }
        public int ProductID { get; set; }
        public int ComponentID { get; set; }
        public decimal Quantity { get; set; }
        public DOProduct ProductObject { get; set; }
        public DOProduct ComponentObject { get; set; }
    }
}
