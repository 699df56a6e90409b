using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules for custom fields and their values.
    /// </summary>
    public partial class BRCustomField : BRBase
    {
        public BRCustomField()
        {
        }

        public BRCustomField(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }
    }
}
