namespace Mellelix.DataObjects.ImportExport
{
    /// <summary>
    /// A field an import/export routine can use: a property of the entity by name, or the
    /// custom field CustomFieldID (0 = a property).
    /// </summary>
    public class DOImportExportField : DOBase
    {
        public int ImportExportFieldID { get; set; }
        public string ObjectPropertyName { get; set; }
        public int CustomFieldID { get; set; }
    }

    /// <summary>A field (column) of an import/export routine.</summary>
    public class DOImportExportRoutineField : DOBase
    {
        public int ImportExportRoutineFieldID { get; set; }
        public DOImportExportField ImportExportField { get; set; }
    }

    /// <summary>
    /// A value the rows of an export must have in one of the routine's fields (ImportExportFieldID);
    /// an empty Value sets no condition.
    /// </summary>
    public class DOImportExportParameter : DOBase
    {
        public int ImportExportParameterID { get; set; }
        public int ImportExportFieldID { get; set; }
        public string Value { get; set; }
    }
}
