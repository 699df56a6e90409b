using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Custom field values of fixed assets.
    /// </summary>
    public partial class BRCustomField
    {
        /// <summary>
        /// The stored values of an asset for the fixed asset custom fields of its type (or of every
        /// type, EntityTypeID 0); values of inactive fields only when asked.
        /// </summary>
        public List<DOCustomFieldValue> GetFixedAssetCustomFieldValues(int assetID, int assetTypeID, bool includeInactive)
        {
            return CurrentDACustomField.GetList(new List<Expression<Func<DOCustomFieldValue, bool>>>
                {
                    x => x.Entity == MellelixEntity.FixedAsset && x.EntityID == assetID && !x.IsDeleted
                         && x.CustomField.Entity == MellelixEntity.FixedAsset
                         && (x.CustomField.EntityTypeID == 0 || x.CustomField.EntityTypeID == assetTypeID)
                         && (includeInactive || x.CustomField.IsActive)
                }).OrderBy(x => x.CustomFieldID).ToList();
        }
    }
}
