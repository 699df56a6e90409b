namespace Mellelix.DataObjects.Reporting
{
    /// <summary>
    /// An editable copy of a report layout: its file name (without ".rpx") and whether it is
    /// common to every database or belongs to the current one.
    /// </summary>
    public class DOCustomReport
    {
        public string FileName { get; set; }
        public bool IsCommon { get; set; }
    }
}
