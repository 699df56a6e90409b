using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules for upgrading a database.
    /// </summary>
    public partial class BRUpgrade : BRBase
    {
        public BRUpgrade()
        {
        }

        public BRUpgrade(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }
    }
}
