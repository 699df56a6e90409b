namespace Mellelix.DataObjects
{
    /// <summary>One named application setting, stored as text.</summary>
    public class DOApplicationSetting : DOBase
    {
        public int ApplicationSettingID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>The next number of one audit number sequence.</summary>
    public class DOAuditNumber : DOBase
    {
        public int AuditNumberID { get; set; }
        public CommonUtilities.AuditNumType AuditNumType { get; set; }
        public int NextNumber { get; set; }
    }
}
