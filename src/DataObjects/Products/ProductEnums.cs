namespace Mellelix.DataObjects.Products
{
    /// <summary>The kind of a product transaction.</summary>
    public enum ProductTransactionType
    {
        CustomerInvoice = 1
    }

    /// <summary>The kind of a line of a product transaction.</summary>
    public enum ProductTransactionLineType
    {
        Product = 1,
        Note = 2,
        Subtotal = 3,
        Trade = 4
    }
}
