// Stand-in for MailManipulator of the maker's messaging helper library (CDT.MessagingHelper): writes a
// Mail item as an RFC 5322 / MIME .eml file, handing the MIME work on to MimeKit.
using System;
using System.IO;
using System.Text;
using CDT.SysMessagingItems;
using MimeKit;

namespace CDT.MessagingHelper
{
    public class MailManipulator
    {
        public bool convertEmailItemToEml(ref Mail p_objMail, string p_strEmlFilePath, string p_strDestinationFolder)
        {
            if (p_objMail == null || string.IsNullOrEmpty(p_strEmlFilePath))
                return false;

            MimeMessage message = new MimeMessage();
            AddTransportHeaders(message, p_objMail.TransportMessageHeader);
            if (!string.IsNullOrEmpty(p_objMail.SenderEmailAddress))
                message.From.Add(new MailboxAddress(p_objMail.SenderName, p_objMail.SenderEmailAddress));
            AddAddresses(message.To, p_objMail.To);
            AddAddresses(message.Cc, p_objMail.CC);
            AddAddresses(message.Bcc, p_objMail.BCC);
            message.Subject = p_objMail.Subject ?? string.Empty;
            if (p_objMail.SentOn != DateTime.MinValue)
                message.Date = p_objMail.SentOn;
            if (!string.IsNullOrEmpty(p_objMail.InternetMessageID))
                message.MessageId = p_objMail.InternetMessageID.Trim('<', '>');

            BodyBuilder builder = new BodyBuilder();
            builder.TextBody = p_objMail.Body;
            builder.HtmlBody = p_objMail.HTMLBody;
            if (p_objMail.Attachments != null)
            {
                foreach (object item in p_objMail.Attachments)
                {
                    Attachment attachment = item as Attachment;
                    if (attachment != null && attachment.AsArray != null)
                        builder.Attachments.Add(Path.GetFileName(attachment.FileName ?? attachment.DisplayName ?? "attachment"), attachment.AsArray);
                }
            }
            message.Body = builder.ToMessageBody();

            if (!string.IsNullOrEmpty(p_strDestinationFolder))
                Directory.CreateDirectory(p_strDestinationFolder);
            message.WriteTo(p_strEmlFilePath);
            return true;
        }

        /// <summary>Keeps the mail's transport headers (Received: and the like) that it does not set itself.</summary>
        private static void AddTransportHeaders(MimeMessage p_message, string p_transportHeader)
        {
            if (string.IsNullOrEmpty(p_transportHeader))
                return;
            HeaderList headers = HeaderList.Load(new MemoryStream(Encoding.UTF8.GetBytes(p_transportHeader.TrimEnd() + "\r\n\r\n")));
            foreach (Header header in headers)
            {
                if (Array.IndexOf(s_ownHeaders, header.Id) < 0 && !header.Field.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    p_message.Headers.Add(header);
            }
        }

        private static readonly HeaderId[] s_ownHeaders = { HeaderId.From, HeaderId.To, HeaderId.Cc, HeaderId.Bcc, HeaderId.Subject,
            HeaderId.Date, HeaderId.MessageId, HeaderId.MimeVersion };

        private static void AddAddresses(InternetAddressList p_list, string p_addresses)
        {
            InternetAddressList parsed;
            if (!string.IsNullOrEmpty(p_addresses) && InternetAddressList.TryParse(p_addresses.Replace(';', ','), out parsed))
                p_list.AddRange(parsed);
        }
    }
}
