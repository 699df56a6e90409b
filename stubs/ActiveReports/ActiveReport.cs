// Plain stand-in for the commercial DataDynamics ActiveReports renderer, which is not served.
// Only the members the library calls are here. Rendering writes the layout's bound fields
// (the DataField attributes of the .rpx XML) for each data row as plain text; nothing else.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace DataDynamics.ActiveReports
{
    /// <summary>
    /// Stand-in report: a layout, a data table and a plain-text rendering.
    /// </summary>
    public class ActiveReport
    {
        private readonly List<string> dataFields = new List<string>();
        private string rendered = string.Empty;

        public object DataSource { get; set; }

        /// <summary>
        /// Reads the .rpx layout XML and keeps the names of its bound fields in document order.
        /// </summary>
        public void LoadLayout(XmlReader reader)
        {
            XmlDocument layout = new XmlDocument();
            layout.Load(reader);
            dataFields.Clear();
            foreach (XmlAttribute attribute in layout.SelectNodes("//@DataField"))
            {
                if (attribute.Value.Length > 0)
                {
                    dataFields.Add(attribute.Value);
                }
            }
        }

        /// <summary>
        /// Reads the style sheet file (its styles are not applied by this stand-in).
        /// </summary>
        public void LoadStyles(string fileName)
        {
            new XmlDocument().Load(fileName);
        }

        /// <summary>
        /// Renders one line per data row: the bound fields' values separated by tabs.
        /// </summary>
        public void Run()
        {
            StringBuilder text = new StringBuilder();
            DataTable table = DataSource as DataTable;
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    List<string> values = new List<string>();
                    foreach (string field in dataFields)
                    {
                        values.Add(row[field].ToString());
                    }
                    text.AppendLine(string.Join("\t", values));
                }
            }
            rendered = text.ToString();
        }

        /// <summary>
        /// Writes the rendered document (UTF-8 text) to the stream.
        /// </summary>
        public void Save(Stream stream)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(rendered);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
