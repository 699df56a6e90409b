using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules shared by every module.
    /// </summary>
    public partial class BRCommon : BRBase
    {
        public BRCommon()
        {
        }

        public BRCommon(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }
    }
}
