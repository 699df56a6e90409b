using System;

namespace Mellelix.CommonUtilities
{
    /// <summary>
    /// Values shared by every layer.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>The date that stands for "no date" in the database.</summary>
        public static readonly DateTime MinimumDate = new DateTime(1900, 1, 1);

        /// <summary>The latest date the application stores.</summary>
        public static readonly DateTime MaximumDate = new DateTime(9999, 12, 31);
    }
}
