using System;
using System.Data;
using Mellelix.CommonUtilities;

namespace Mellelix.BRGeneral {

	public class BRConversionBase : BRBase {

      public BRConversionBase() {
      }

      public BRConversionBase(Mellelix.DataObjects.Transient.DOUserServerSession userServerSession)
         : base(userServerSession) {
      }

     
      public bool PurgeAllData { get; set; }

      /// <summary>
      /// If the desired column is null, an empty string is returned.
      /// </summary>
      protected string GetValueFromRow(DataRow row, string columnName) {
         // A DBNull value converts to an empty string. Only trailing spaces are removed; leading
         // spaces stay.
         string returnString = row[columnName].ToString().TrimEnd();
         if (string.IsNullOrEmpty(returnString)) {
            returnString = string.Empty;
         }
         return returnString;
      }

      /// <summary>
      ///  Column might not contain a valid date
      /// If so the default value
      ///  is returned.
      ///  If the column contains a value less than minimumdate, it is converted to minimum
      ///  If the column contains a value greater than maximumdate, it is converted to maximumdate
      /// </summary>
      protected DateTime GetValueFromRowAsDateTime(DataRow row, string columnName, DateTime defaultDatetime) {
         DateTime tempDateTime = defaultDatetime;

         if (DateTime.TryParse(row[columnName].ToString().Trim(), out tempDateTime)) {
            // A parsed date outside the system minimum and maximum dates is clamped to them,
            // whatever the default.
            if (tempDateTime < GlobalConstants.MinimumDate) {
               tempDateTime = GlobalConstants.MinimumDate;
            } else if (tempDateTime > GlobalConstants.MaximumDate) {
               tempDateTime = GlobalConstants.MaximumDate;
            }
         } else {
            // A failed TryParse leaves the out variable at DateTime.MinValue, not at the default,
            // so the default has to be restored here.
            tempDateTime = defaultDatetime;
         }
         return tempDateTime;
      }
   }
}
