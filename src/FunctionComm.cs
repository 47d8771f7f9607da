/*
 * Sends e-mail and SMS messages either directly from this machine or through the server. Both
 * methods check the main window's selected connection. For "Local" they deliver the message
 * themselves, with MailKit over SMTP or with the Twilio REST API, once for each
 * semicolon-separated recipient. For any other type they pass the message object to the main
 * window's web service and turn any reply other than "OK" into a fixed error text. Exceptions are
 * caught and their message returned, so callers learn of every failure from the returned string.
 */
using Emgu.CV.Structure;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

namespace RaldeDex
{
    public class FunctionComm
    {
        /// <summary>
        /// Supplies the connection type, the image converter and the web service that both send
        /// methods use.
        /// </summary>
        public MainWindow mainWindow;
        public FunctionComm(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// Each recipient gets its own message, SMTP connection and login. If one recipient fails,
        /// the ones before it have already been sent and the exception text is returned.
        /// </summary>
        public string SendEmail(RaldeDexWS_IIS.ObjectSystemConfiguration _config, RaldeDexWS_IIS.ObjectEmail _email)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Splits on ';' only, and each part is trimmed below, so "first; second" gives
                    // two recipients, the second without its leading space.
                    string[] arrrecipients = _email.Recipients.Split(';');

                    foreach (string dest_email in arrrecipients)
                    {
                        MimeMessage message = new MimeMessage();
                        var client = new MailKit.Net.Smtp.SmtpClient();

                        // Boolean.Parse and Int32.Parse throw on text that is not a boolean or a
                        // whole number, and the outer catch then returns that message.
                        if (_config.ActiveEmail == "SMTP" && Boolean.Parse(_config.EmailSslSmtp))
                        {
                            client.Connect(_config.EmailServerIpSmtp, Int32.Parse(_config.EmailPortSmtp), SecureSocketOptions.SslOnConnect);
                            client.Authenticate(_config.EmailUsernameSmtp, _config.EmailPasswordSmtp);
                            message.From.Add(MailboxAddress.Parse(_config.EmailFromSmtp));
                        }

                        else if (_config.ActiveEmail == "SMTP")
                        {
                            client.Connect(_config.EmailServerIpSmtp, Int32.Parse(_config.EmailPortSmtp), SecureSocketOptions.None);

                            // Login is optional here. It happens only when both username and
                            // password are non-empty, so a relay that takes anonymous mail works
                            // with blank credentials.
                            if (_config.EmailUsernameSmtp != "" && _config.EmailPasswordSmtp != "")
                            {
                                client.Authenticate(_config.EmailUsernameSmtp, _config.EmailPasswordSmtp);
                            }

                            message.From.Add(MailboxAddress.Parse(_config.EmailFromSmtp));
                        }

                        else if (_config.ActiveEmail == "Google")
                        {
                            // This mode ignores the SMTP host and port settings. It always uses
                            // Google's server on port 465 with implicit SSL and sends from the
                            // Google username.
                            client.Connect("smtp.gmail.com", 465, SecureSocketOptions.SslOnConnect);
                            client.Authenticate(_config.EmailUsernameGoogle, _config.EmailPasswordGoogle);
                            message.From.Add(MailboxAddress.Parse(_config.EmailUsernameGoogle));
                        }

                        message.To.Add(MailboxAddress.Parse(dest_email.Trim()));
                        message.Subject = _email.Subject;

                        BodyBuilder builder = new BodyBuilder();
                        builder.HtmlBody = _email.Description;
                        if (_email.Attachment != null)
                        {
                            // Whatever image format the bytes hold, they are decoded and
                            // re-encoded as a JPEG at quality 100 with the WPF encoder. The result
                            // is attached under the subject plus ".jpg".
                            System.Drawing.Image imageAttachment = mainWindow.CONVERT.ByteArrayToDrawingImage(_email.Attachment);
                            var stream = new MemoryStream();
                            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                            BitmapFrame frame = BitmapFrame.Create(mainWindow.CONVERT.DrawingImageToBitmapSource(imageAttachment));
                            encoder.Frames.Add(frame);
                            encoder.QualityLevel = 100;
                            encoder.Save(stream);

                            // Rewinds the stream: after Save its position is at the end, and
                            // MimeKit reads the attachment from the current position.
                            stream.Position = 0;
                            builder.Attachments.Add(_email.Subject + ".jpg", stream);
                        }
                        message.Body = builder.ToMessageBody();

                        client.Send(message);
                    }
                }
                else
                {
                    string response = mainWindow.webService.Server_SendEmail(_email);
                    if (response != "OK") return "There was a problem with sending e-mail. Please contact your administrator.";
                }
                

                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Keeps the same "OK"-or-message contract as SendEmail. Local sends initialise the Twilio
        /// client with the configured SID and token before the loop.
        /// </summary>
        public string SendSms(RaldeDexWS_IIS.ObjectSystemConfiguration _config, RaldeDexWS_IIS.ObjectSms _sms)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    TwilioClient.Init(_config.SmsSID, _config.SmsToken);

                    string[] arrrecipients = _sms.Recipients.Split(';');

                    foreach (string dest_phone in arrrecipients)
                    {
                        string recipient = dest_phone.Trim();
                        // Adds a '+' when it is missing, so "15551234567" becomes "+15551234567";
                        // numbers must already carry their country code.
                        if (!recipient.StartsWith("+"))
                        {
                            recipient = "+" + recipient;
                        }

                        MessageResource.Create(
                        new PhoneNumber(recipient.Trim()),
                        from: new PhoneNumber(_config.SmsSenderPhone),
                        body: _sms.Description);
                    }
                }
                else
                {
                    string response = mainWindow.webService.Server_SendSms(_sms);
                    if (response != "OK") return "There was a problem with sending SMS. Please contact your administrator.";
                }

                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
