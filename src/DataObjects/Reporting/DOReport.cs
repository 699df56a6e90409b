using System.Collections.Generic;

namespace Mellelix.DataObjects.Reporting
{
    /// <summary>
    /// A report to run: its layout file name (without ".rpx"), titles and parameters.
    /// </summary>
    public class DOReport
    {
        public DOReport()
        {
            Parameters = new List<DOReportParameter>();
        }

        public string FileName { get; set; }
        public string DefaultTitle { get; set; }
        public string DisplayName { get; set; }
        public bool IsFavourite { get; set; }
        public bool IsLabel { get; set; }
        public string SelectedGroupByFileName { get; set; }
        public List<DOReportParameter> Parameters { get; set; }
    }
}
