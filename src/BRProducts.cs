using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules for products, their locations, balances and transactions.
    /// </summary>
    public partial class BRProducts : BRBase
    {
        public BRProducts()
        {
        }

        public BRProducts(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }
    }
}
