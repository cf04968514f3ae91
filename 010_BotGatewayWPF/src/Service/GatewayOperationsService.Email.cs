using System;
using System.Net.Mail;
using BotGateway.Services.Logger;

namespace BotGateway.WPF.Service
{
    public partial class GatewayOperationsService
    {
        /// <summary>
        /// Sends through the SMTP server and sender of the program's configuration
        /// (system.net/mailSettings in BotGateway.WPF.exe.config). A failure is logged, not returned.
        /// </summary>
        public void SendEmailToAny(string subject, string message, string[] emailAddresses)
        {
            try
            {
                using (var mail = new MailMessage())
                using (var smtp = new SmtpClient())
                {
                    foreach (var address in emailAddresses)
                    {
                        mail.To.Add(address);
                    }
                    mail.Subject = subject;
                    mail.Body = message;
                    smtp.Send(mail);
                }
            }
            catch (Exception ex)
            {
                LogFactory.Current.TraceError("Failed to send email: " + ex.ToString());
            }
        }
    }
}
