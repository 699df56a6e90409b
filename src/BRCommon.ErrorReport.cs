using System;
using System.Configuration;
using System.Net.Configuration;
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
                    // Mono's SmtpClient does not take the delivery method and pickup directory
                    // from system.net/mailSettings, so they are applied from that section here.
                    SmtpSection smtp = ConfigurationManager.GetSection("system.net/mailSettings/smtp") as SmtpSection;
                    if (smtp != null && smtp.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                    {
                        client.DeliveryMethod = smtp.DeliveryMethod;
                        client.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
                    }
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
