using Mellelix.CommonUtilities;

namespace Mellelix.DataObjects
{
    /// <summary>A note kept for one record (EntityID) of an entity.</summary>
    public class DONoteValue : DOBase
    {
        public int NoteValueID { get; set; }
        public MellelixEntity Entity { get; set; }
        public int EntityID { get; set; }
        public string Data { get; set; }
    }
}
