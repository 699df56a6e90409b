using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules for staff members.
    /// </summary>
    public partial class BRStaff : BRBase
    {
        public BRStaff()
        {
        }

        public BRStaff(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }
    }
}
