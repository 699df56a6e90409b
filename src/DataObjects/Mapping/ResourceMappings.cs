/*
 * Maps DOResource for persistence, passing "Resource" and ResourceID to DOBaseMap and setting
 * column lengths where the defaults would be too short.
 */
namespace Mellelix.DataObjects.Mapping
{
    public class DOResourceMap : DOBaseMap<DOResource>
    {
        public DOResourceMap() : base("Resource", x => x.ResourceID)
        {
            Property(x => x.EntityID);
            Property(x => x.Entity);
            Property(x => x.ResourceType);
            Property(x => x.FileName);
            Property(x => x.FileLocation, m => m.Length(1000));
            Property(x => x.Description);
            // Both data columns take int.MaxValue as length so whole files fit.
            Property(x => x.ThumbnailData, m => m.Length(int.MaxValue));
            Property(x => x.OriginalData, m => m.Length(int.MaxValue));
        }
    }
}
