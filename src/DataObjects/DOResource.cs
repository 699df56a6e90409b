using Mellelix.CommonUtilities;

namespace Mellelix.DataObjects
{
    /// <summary>
    /// The kinds of resource the resource manager keeps.
    /// </summary>
    public enum ResourceType
    {
        Image = 1,
        Logo = 2,
        GenericDocument = 3,
        Signature = 4
    }

    /// <summary>
    /// A resource (image, document or signature) attached to an entity. Images are kept as files
    /// at FileLocation; signatures keep their data in the row.
    /// </summary>
    public class DOResource : DOBase
    {
        public int ResourceID { get; set; }
        public int EntityID { get; set; }
        public MellelixEntity Entity { get; set; }
        public ResourceType ResourceType { get; set; }
        public string FileName { get; set; }
        public string FileLocation { get; set; }
        public string Description { get; set; }
        public byte[] ThumbnailData { get; set; }
        public byte[] OriginalData { get; set; }
    }
}
