using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.CommonUtilities;
using Mellelix.DataAccess;
using Mellelix.DataObjects;

namespace Mellelix.BRGeneral
{
    public partial class BRCustomField
    {
        private DABase _currentDACustomField;

        private DABase CurrentDACustomField
        {
            get
            {
                if (_currentDACustomField == null)
                {
                    _currentDACustomField = new DABase(SessionConnectionString);
                }
                return _currentDACustomField;
            }
        }

        /// <summary>
        /// The undeleted custom fields of the entity that apply to every record (EntityTypeID 0)
        /// or to the entityTypeID given, in creation order.
        /// </summary>
        public List<DOCustomField> GetCustomFields(MellelixEntity entity, int entityTypeID, bool activeOnly)
        {
            var expressions = new List<Expression<Func<DOCustomField, bool>>>();
            expressions.Add(x => x.Entity == entity && !x.IsDeleted && (x.EntityTypeID == 0 || x.EntityTypeID == entityTypeID));
            if (activeOnly)
            {
                expressions.Add(x => x.IsActive);
            }

            return CurrentDACustomField.GetList(expressions).OrderBy(x => x.CustomFieldID).ToList();
        }

        /// <summary>
        /// The stored, undeleted custom field values of one record of the entity; with createMissing,
        /// a new empty value is added for every active field that has none yet.
        /// </summary>
        public List<DOCustomFieldValue> GetCustomFieldValues(int entityID, MellelixEntity entity, bool createMissing)
        {
            var expressions = new List<Expression<Func<DOCustomFieldValue, bool>>>();
            expressions.Add(x => x.Entity == entity && x.EntityID == entityID && !x.IsDeleted);
            var values = CurrentDACustomField.GetList(expressions);

            if (createMissing)
            {
                foreach (var customField in GetCustomFields(entity, 0, true))
                {
                    if (!values.Any(x => x.CustomFieldID == customField.CustomFieldID))
                    {
                        values.Add(CreateCustomFieldValue(entityID, entity, customField.CustomFieldID, customField));
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Creates an empty value of the custom field (customField, or else the field of
        /// customFieldID) for one record of the entity.
        /// </summary>
        public DOCustomFieldValue CreateCustomFieldValue(int entityID, MellelixEntity entity, int customFieldID, DOCustomField customField)
        {
            var value = new DOCustomFieldValue();
            value.EntityID = entityID;
            value.Entity = entity;
            value.CustomField = customField;
            value.CustomFieldID = (customField != null) ? customField.CustomFieldID : customFieldID;
            value.Value = String.Empty;

            return value;
        }
    }
}
