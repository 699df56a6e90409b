/*
 * Turns stored strings into values of a requested type and values back into strings, using the
 * invariant culture so the text does not depend on the machine's culture.
 */
using System;
using System.Globalization;

namespace Mellelix.CommonUtilities
{
    /// <summary>
    /// Converts values to and from the culture independent strings they are stored as.
    /// </summary>
    public static class ObjectValueTypeConverter
    {
        public static object GetObjectFromString(string value, Type type)
        {
            // A nullable type is converted as its underlying type, so an empty string for int?
            // still gives 0 from the check below, not null.
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string))
            {
                return value;
            }
            if (string.IsNullOrEmpty(value))
            {
                return target.IsValueType ? Activator.CreateInstance(target) : null;
            }
            if (target.IsEnum)
            {
                return Enum.Parse(target, value, true);
            }
            if (target == typeof(bool))
            {
                // Only "1", "true" and "on" read as true, and the two words in any case; every
                // other text, such as "0" or "yes", is false.
                return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("on", StringComparison.OrdinalIgnoreCase);
            }
            if (target == typeof(Guid))
            {
                return new Guid(value);
            }
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        public static string GetStringFromObject(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                // Dates are written in the yyyy-MM-dd HH:mm:ss form, so any fraction of a second
                // is dropped.
                return GlobalFunctions.DisplaySystemDateTime((DateTime)value);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
