namespace Mellelix.DataAccess
{
    /// <summary>
    /// Data access for products, their locations, balances, transactions and build-ups.
    /// </summary>
    public class DAProducts : DABase
    {
        public DAProducts(string connectionString)
            : base(connectionString)
        {
        }
    }
}
