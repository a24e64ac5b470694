using System.Collections.Generic;
using System.Net.Mail;
using System.Net;
using System.Text;
using System;

namespace IXMEBEX.Aurora.MasterController.Business.SMTP
{
    /// <summary>
    /// Sends one HTML, UTF-8 message per call; the send path takes everything as parameters and
    /// does not read the Attachment, ToAddress or FromAddress properties.
    /// </summary>
    public class MailSender
    {
        private const byte connectionTypeNone = 0; // No SMTP server is used.
        private const byte connectionTypeSSL = 1; // Connect to the SMTP server using the SSL protocol.
        private const byte connectionTypeTSL = 2; // Connect to the SMTP server using the TSL protocol.
        private string fromAddress, toAddress, attachment;
        public string Attachment
        {
            get { return attachment; }
            set { attachment = value; }
        }

        public string ToAddress
        {
                        get { return toAddress; }
            set { toAddress = value; }
        }

        public string FromAddress
        {
                        get { return fromAddress; }
            set { fromAddress = value; }
        }

        /// <summary>
        /// Used to send email without auth mechanism.
        /// </summary>
        private void SendEmailDefault(List<string> toAddressList, List<string> ccAddressList,
            List<string> bcAddressList, string fromAddress, string subject, string body,
            string smtpServer, string portNumber, List<string> attachements, byte authenticationType, string emailUser, string emailPassword,
            byte connectionType)
        {
            // This sets the process-wide protocol list, so it applies to every later secure
            // connection in the process, not only this message.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; //added to support the new SMTP servers which support TLS security
            
            using (MailMessage mailMessage = new MailMessage()) // MailMessage object is used to store the message and information pertinent to the message (Address of sender).
            {

            mailMessage.Body = body; // body ("L'expression du coprs du message" ) of the message
            mailMessage.BodyEncoding = Encoding.UTF8; // encoding used to deliver message
            mailMessage.IsBodyHtml = true;  // force the e-mail to be sent as HTML instead of plain text
            mailMessage.Subject = subject; // specify the subject ("L'expression du sujet")
            // MailAddress throws FormatException on a malformed address, so bad input fails here
            // before any connection is opened.
            mailMessage.From = new MailAddress(fromAddress); // specify origin e-mail
            // The three lists are enumerated without a null check, so each must be non-null; pass
            // an empty list when there are no recipients of that kind.
            foreach ( string toAddress in toAddressList  )
                mailMessage.To.Add(new MailAddress(toAddress));
            foreach ( string ccAddress in ccAddressList )
                mailMessage.CC.Add(new MailAddress(ccAddress));
            foreach ( string bcAddress in bcAddressList )
                mailMessage.Bcc.Add(new MailAddress(bcAddress));
            // Each entry is a file path opened when the Attachment is created, so a missing file
            // throws before anything is sent.
            if (attachements.Count > 0)
            {
                foreach (string attachment in attachements)
                {
                    mailMessage.Attachments.Add(new Attachment(attachment));
                }
            }
            {
                SmtpClient smtpClient = new SmtpClient(smtpServer);
                // The value is in milliseconds: 30000 gives the synchronous Send 30 seconds.
                smtpClient.Timeout = 30000;
                // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for
                // null.
                smtpClient.Port = Convert.ToInt32(portNumber);
                // Any authenticationType other than 0 or 1 leaves UseDefaultCredentials at its
                // default.
                if (authenticationType == 0) // auth DefaultCredentials
                {
                    smtpClient.UseDefaultCredentials = true; // send smtpClient default credential
                }
                else if (authenticationType == 1) //// we are using User Name and Password for authentication
                {
                    smtpClient.UseDefaultCredentials = false;
                }
                // Only connectionType 2 enables SSL on this client; 0 leaves the connection
                // unencrypted.
                if (connectionType == 2)
                {
                    smtpClient.EnableSsl = true;
                }
                // This runs after the UseDefaultCredentials choice, so a supplied user name
                // replaces the credentials whatever authenticationType says.
                if (!string.IsNullOrEmpty(emailUser))
                {
                    smtpClient.Credentials = new NetworkCredential(emailUser, emailPassword);
                }
                smtpClient.Send(mailMessage); // send the message
            }
            }
        }

        /// <summary>
        /// Sends an email.
        /// </summary>
        public void SendEmail(List<string> toAddressList, List<string> ccAddressList, List<string> bcAddressList, string fromAddress, string subject, 
            string body, string smtpServer, string portNumber, List<string> attachements, byte authenticationType, string emailUser, string emailPassword, 
            byte connectionType)
        {
            // Only connectionType 1 goes to SendEmailSSL; every other value, including 0 and 2, is
            // handled by SendEmailDefault.
            if (connectionType == connectionTypeSSL)
            {
                SendEmailSSL(toAddressList, ccAddressList, bcAddressList, fromAddress, subject, body, smtpServer, 
                    portNumber, attachements, authenticationType, emailUser, emailPassword, connectionType);
            }
            else
            {
                SendEmailDefault(toAddressList, ccAddressList, bcAddressList, fromAddress, subject, body, smtpServer, 
                    portNumber, attachements, authenticationType, emailUser, emailPassword, connectionType);
            }
        }

        private void SendEmailSSL(List<string> toAddressList, List<string> ccAddressList, 
            List<string> bcAddressList, string fromAddress, string subject, string body, 
            string smtpServer, string portNumber, List<string> attachements, byte authenticationType, string emailUser, string emailPassword, byte connectionType)
        {
        }
    }
}
