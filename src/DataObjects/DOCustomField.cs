using Mellelix.CommonUtilities;

namespace Mellelix.DataObjects
{
    /// <summary>
    /// A user-defined field of an entity; EntityTypeID narrows it to one sub-type of the entity
    /// (e.g. a fixed asset type), 0 = every record of the entity.
    /// </summary>
    public class DOCustomField : DOBase
    {
        public int CustomFieldID { get; set; }
        public MellelixEntity Entity { get; set; }
        public int EntityTypeID { get; set; }
        public string FieldDisplayName { get; set; }
    }

    /// <summary>
    /// The value of a custom field for one record (EntityID) of the entity.
    /// </summary>
    public class DOCustomFieldValue : DOBase
    {
        public int CustomFieldValueID { get; set; }
        public int CustomFieldID { get; set; }
        public DOCustomField CustomField { get; set; }
        public MellelixEntity Entity { get; set; }
        public int EntityID { get; set; }
        public string Value { get; set; }
    }
}
