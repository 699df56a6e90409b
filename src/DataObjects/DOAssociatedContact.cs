namespace Mellelix.DataObjects
{
    /// <summary>The kind of record an associated contact belongs to.</summary>
    public enum AssociatedContactType
    {
        Customer = 1
    }

    /// <summary>
    /// A contact (e.g. a delivery address) that belongs to a record (EntityID) of a ContactType.
    /// </summary>
    public class DOAssociatedContact : DOBase
    {
        public int AssociatedContactID { get; set; }
        public AssociatedContactType ContactType { get; set; }
        public int EntityID { get; set; }
        public DOContactDetail ContactDetailObject { get; set; }
    }
}
