using System;
using System.Net.Mail;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.ConfigSections;
using Mellelix.CommonUtilities.Helpers;

namespace Mellelix.BRGeneral
{
    public partial class BRCommon
    {
        /// <summary>
        /// Mails an error report from the "ErrorReportFrom" address to the "ErrorReportTo" address
        /// of the "mellelix.service" settings, through the SmtpClient of the configuration's
        /// system.net/mailSettings. With no recipient configured no report is sent. A report that
        /// cannot be sent is written to the machine's event log, so reporting an error never
        /// breaks the caller.
        /// </summary>
        public void SendErrorReport(string description)
        {
            ConfigSetting to = ServerConfigSection.Settings["ErrorReportTo"];
            if (to == null || string.IsNullOrEmpty(to.Value))
            {
                return;
            }

            try
            {
                using (MailMessage message = new MailMessage(ServerConfigSection.Settings["ErrorReportFrom"].Value, to.Value))
                using (SmtpClient client = new SmtpClient())
                {
                    message.Subject = "Mellelix error report";
                    message.Body = description;
                    client.Send(message);
                }
            }
            catch (Exception ex)
            {
                WindowsLogHelper.LogEvent(ex, EventCategory.General);
            }
        }
    }
}
