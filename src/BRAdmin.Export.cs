using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataObjects.FixedAsset;
using Mellelix.DataObjects.ImportExport;
using NHibernate.Criterion;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// BR Admin: the criteria and property values of the import/export routines.
    /// </summary>
    public partial class BRAdmin
    {
        /// <summary>
        /// One equality criterion per parameter with a value: the routine field the parameter
        /// names gives the fixed asset property, and the text is converted to its type. A
        /// parameter naming a field outside the routine, or a custom field, is skipped.
        /// </summary>
        private List<ICriterion> BuildExportDataCriteria(IList<DOImportExportRoutineField> fields, List<DOImportExportParameter> parameters)
        {
            List<ICriterion> criteria = new List<ICriterion>();

            foreach (DOImportExportParameter parameter in parameters.Where(x => !string.IsNullOrEmpty(x.Value)))
            {
                DOImportExportRoutineField routineField = fields.FirstOrDefault(x => x.ImportExportField.ImportExportFieldID == parameter.ImportExportFieldID);

                if ((routineField != null) && (routineField.ImportExportField.CustomFieldID == 0))
                {
                    string name = routineField.ImportExportField.ObjectPropertyName;
                    PropertyInfo property = typeof(DOFixedAsset).GetProperty(name);

                    if (property == null)
                    {
                        throw new MellelixException(string.Format("The field '{0}' cannot be used to select the fixed assets.", name));
                    }

                    criteria.Add(Restrictions.Eq(name, ObjectValueTypeConverter.GetObjectFromString(parameter.Value, property.PropertyType)));
                }
            }

            return criteria;
        }

        /// <summary>
        /// The value of the named property of the object (DBNull for null). A missing property is
        /// an error naming the record by its code.
        /// </summary>
        private object GetValue(object dataObject, string propertyName, string code)
        {
            PropertyInfo property = dataObject.GetType().GetProperty(propertyName);

            if (property == null)
            {
                throw new MellelixException(string.Format("The property '{0}' cannot be found for '{1}'.", propertyName, code));
            }

            return property.GetValue(dataObject) ?? DBNull.Value;
        }
    }
}
