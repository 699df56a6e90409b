using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules for running reports.
    /// </summary>
    public partial class BRReporting : BRBase
    {
        public BRReporting()
        {
        }

        public BRReporting(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }
    }
}
