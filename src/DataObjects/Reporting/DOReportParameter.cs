namespace Mellelix.DataObjects.Reporting
{
    /// <summary>
    /// A report parameter: its code and value (the LabelFormat parameter holds a lookup ID).
    /// </summary>
    public class DOReportParameter
    {
        public string Code { get; set; }
        public object Value { get; set; }
    }
}
