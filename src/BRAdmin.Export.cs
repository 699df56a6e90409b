using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataObjects.ImportExport;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Engine;
using NHibernate.SqlCommand;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// BR Admin: the criteria and property values of the import/export routines.
    /// </summary>
    public partial class BRAdmin
    {
        /// <summary>
        /// One equality criterion per parameter with a value: the routine field the parameter
        /// names gives the property. A parameter naming a field outside the routine, or a custom
        /// field, is an error.
        /// </summary>
        private List<ICriterion> BuildExportDataCriteria(IList<DOImportExportRoutineField> fields, List<DOImportExportParameter> parameters)
        {
            List<ICriterion> criteria = new List<ICriterion>();

            foreach (DOImportExportParameter parameter in parameters.Where(x => !string.IsNullOrEmpty(x.Value)))
            {
                DOImportExportRoutineField routineField = fields.FirstOrDefault(x => x.ImportExportField.ImportExportFieldID == parameter.ImportExportFieldID);

                if ((routineField == null) || (routineField.ImportExportField.CustomFieldID != 0))
                {
                    throw new MellelixException(string.Format("The parameter field ({0}) is not a property field of the routine.", parameter.ImportExportFieldID));
                }

                criteria.Add(new TextValueEqExpression(routineField.ImportExportField.ObjectPropertyName, parameter.Value));
            }

            return criteria;
        }

        /// <summary>
        /// Equality of a property with a value given as text, converted to the property's type
        /// when the query is built (the routine does not know its entity's types).
        /// </summary>
        private class TextValueEqExpression : AbstractCriterion
        {
            private readonly string _propertyName;
            private readonly string _value;

            public TextValueEqExpression(string propertyName, string value)
            {
                _propertyName = propertyName;
                _value = value;
            }

            private ICriterion Typed(ICriteria criteria, ICriteriaQuery criteriaQuery)
            {
                Type type = criteriaQuery.GetTypeUsingProjection(criteria, _propertyName).ReturnedClass;
                return Restrictions.Eq(_propertyName, ObjectValueTypeConverter.GetObjectFromString(_value, type));
            }

            public override SqlString ToSqlString(ICriteria criteria, ICriteriaQuery criteriaQuery)
            {
                return Typed(criteria, criteriaQuery).ToSqlString(criteria, criteriaQuery);
            }

            public override TypedValue[] GetTypedValues(ICriteria criteria, ICriteriaQuery criteriaQuery)
            {
                return Typed(criteria, criteriaQuery).GetTypedValues(criteria, criteriaQuery);
            }

            public override IProjection[] GetProjections()
            {
                return null;
            }

            public override string ToString()
            {
                return _propertyName + " = " + _value;
            }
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
