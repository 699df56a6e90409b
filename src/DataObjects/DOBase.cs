using System;

namespace Mellelix.DataObjects
{
    /// <summary>
    /// The base of every persisted data object: record stamps, status and version.
    /// </summary>
    public class DOBase
    {
        public DOBase()
        {
            IsActive = true;
        }

        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int UpdatedBy { get; set; }
        public DateTime UpdatedDate { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public int Version { get; set; }
    }

    /// <summary>
    /// A data object sealed by a hash of its lock items, so that a change made outside the
    /// application is found when the record is loaded.
    /// </summary>
    public interface IDOLock
    {
        string Lock { get; set; }
        object[] GetLockItems();
    }
}
