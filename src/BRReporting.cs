using System.Data;
using System.IO;
using DataDynamics.ActiveReports;
using Mellelix.DataObjects.Reporting;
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

        /// <summary>
        /// Loads the report's layout through the resource manager, binds the table and renders it.
        /// The stream is positioned at its start; this renderer hands back no user data (null).
        /// </summary>
        public MemoryStream RunReport(DOReport report, DataTable table, out object userData)
        {
            ActiveReport rpt = CurrentResourceManager.LoadReport(null, report);
            rpt.DataSource = table;
            rpt.Run();

            MemoryStream stream = new MemoryStream();
            rpt.Save(stream);
            stream.Position = 0;
            userData = null;
            return stream;
        }

        public Parameter SetupParameter(string key, Parameter.DataType type, bool promptUser, string prompt, string value)
        {
            return new Parameter { Key = key, Type = type, PromptUser = promptUser, Prompt = prompt, Value = value };
        }
    }
}
