/*
 * Copies the user-defined text and date fields of an imported invoice row onto the customer
 * invoice's custom field values. A separate header row supplies each field's display name. For
 * each field the method updates a matching existing value, or creates one from the customer
 * invoice custom field definition with that name.
 */
using System;
using System.Data;
using System.Linq;
using Mellelix.BRGeneral.Interfaces;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Customers;
using Mellelix.DataObjects.Products;
using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral.DataConverters
{
    public partial class BRDataConvInfFoxV6 : BRConversionBase, IDataConverter
    {
        /// <summary>
        /// Handles six text fields, itext1 to itext6, read from columns U1 to U6, and two date
        /// fields, idate1 and idate2, read from Date1 and Date2. A blank display name falls back to
        /// the column name, so a blank itext3 is matched as U3. Matching uses an exact,
        /// case-sensitive FieldDisplayName.
        /// </summary>
        private void SetCustomerInvoiceCustomFieldValues(DOCustomerInvoice customerInvoice, DataRow row, DataRow fieldNames)
        {
            var customFields = CurrentBRCustomField.GetCustomFields(MellelixEntity.CustomerInvoice, 0, true);

            string fieldIndex = string.Empty;
            string fieldName = string.Empty;

            //Set Custom Fields Name
            for (int i = 1; i <= 6; i++)
            {
                fieldIndex = string.Format("itext{0}", i);
                // A DBNull header cell converts to an empty string, so it also takes the fallback
                // name.
                fieldName = fieldNames[fieldIndex].ToString();
                if (fieldName == string.Empty)
                    fieldName = string.Format("U{0}", i);
                //Edit Existing value
                var customFieldValue = customerInvoice.CustomFields.FirstOrDefault(x => x.CustomField.FieldDisplayName.Equals(fieldName));

                if (customFieldValue != null)
                {
                    customFieldValue.Value = GetValueFromRow(row, string.Format("U{0}", i));
                    continue;
                }


                // FirstOrDefault yields null when no definition has this display name, and that
                // null is passed on to CreateCustomFieldValue.
                var customField = customFields.FirstOrDefault(x => x.FieldDisplayName.Equals(fieldName));
                customFieldValue = CurrentBRCustomField.CreateCustomFieldValue(customerInvoice.InvoiceID, MellelixEntity.CustomerInvoice, 0, customField);
                customFieldValue.Value = GetValueFromRow(row, string.Format("U{0}", i));
                customerInvoice.CustomFields.Add(customFieldValue);
            }

            for (int i = 1; i <= 2; i++)
            {

                fieldIndex = String.Format("idate{0}", i);
                fieldName = fieldNames[fieldIndex].ToString();

                if (fieldName == string.Empty)
                    fieldName = string.Format("Date{0}", i);

                //Edit Existing value
                var customFieldValue = customerInvoice.CustomFields.FirstOrDefault(x => x.CustomField.FieldDisplayName.Equals(fieldName));
                if (customFieldValue != null)
                {
                    // An existing date value is set through GetValueFromRow, while a newly created
                    // one below is stored as ticks.
                    customFieldValue.Value = GetValueFromRow(row, string.Format("Date{0}", i));
                    continue;
                }

                var customField = customFields.FirstOrDefault(x => x.FieldDisplayName.Equals(fieldName));
                customFieldValue = CurrentBRCustomField.CreateCustomFieldValue(customerInvoice.InvoiceID, MellelixEntity.CustomerInvoice, 0, customField);
                var imported = string.Format("Date{0}", i);
                // A null date leaves the value empty.
                if (row[imported] is DateTime date)
                    customFieldValue.Value = date.Ticks.ToString();
                customerInvoice.CustomFields.Add(customFieldValue);
            }
        }
    }
}
