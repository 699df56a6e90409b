using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;

namespace Mellelix.CommonUtilities
{
    /// <summary>
    /// Helper functions shared by every layer.
    /// </summary>
    public static partial class GlobalFunctions
    {
        /// <summary>
        /// Returns a deep copy of a data contract object graph.
        /// </summary>
        public static T DeepClone<T>(this T source)
        {
            if (source == null)
            {
                return default(T);
            }
            DataContractSerializer serializer = new DataContractSerializer(source.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, source);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Culture independent text of a date and time.
        /// </summary>
        public static string DisplaySystemDateTime(DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The last day of the month of the given date.
        /// </summary>
        public static DateTime LastOfMonth(DateTime value)
        {
            return new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));
        }

        /// <summary>
        /// The start of the financial year that holds the date, for financial years starting in
        /// the month of financialYear.
        /// </summary>
        public static DateTime GetFinYear(DateTime financialYear, DateTime date)
        {
            DateTime start = new DateTime(date.Year, financialYear.Month, 1);
            if (start > date.Date)
            {
                start = start.AddYears(-1);
            }
            return start;
        }
    }
}
