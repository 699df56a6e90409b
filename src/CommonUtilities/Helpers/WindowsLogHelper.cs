using System;
using System.Diagnostics;

namespace Mellelix.CommonUtilities.Helpers
{
    /// <summary>
    /// Writes to the machine's event log when the application's own log cannot be written.
    /// </summary>
    public static class WindowsLogHelper
    {
        public const string Source = "Mellelix";

        public static void LogEvent(Exception ex, EventCategory category)
        {
            EventLog.WriteEntry(Source, ex.ToString(), EventLogEntryType.Error, (int)category);
        }
    }
}
