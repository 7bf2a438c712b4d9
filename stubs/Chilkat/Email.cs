// Stand-in for Chilkat.Email of the commercial Chilkat .NET library: loads, reads and composes an e-mail,
// handing the MIME work on to MimeKit.
using System;
using System.IO;
using System.Linq;
using MimeKit;

namespace Chilkat
{
    public class Email
    {
        private MimeMessage m_message;
        private BodyBuilder m_builder;
        private string m_fromName;
        private string m_fromAddress;

        public bool LoadEml(string p_path)
        {
            try
            {
                m_message = MimeMessage.Load(p_path);
                m_builder = null;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The whole message as MIME text; throws when there is no message.</summary>
        public string GetMime()
        {
            // Throws here when nothing has been loaded or composed, unlike Chilkat, whose methods
            // report failure through return values and LastErrorText instead of exceptions.
            if (m_message == null)
                throw new InvalidOperationException("No e-mail is loaded.");
            using (MemoryStream stream = new MemoryStream())
            {
                m_message.WriteTo(stream);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>The header section of the message as text.</summary>
        public string Header
        {
            get
            {
                if (m_message == null)
                    return string.Empty;
                using (MemoryStream stream = new MemoryStream())
                {
                    m_message.Headers.WriteTo(stream);
                    return System.Text.Encoding.UTF8.GetString(stream.ToArray());
                }
            }
        }

        private MimeMessage Message
        {
            get { return m_message ?? (m_message = new MimeMessage()); }
        }

        private void SetFrom()
        {
            Message.From.Clear();
            if (!string.IsNullOrEmpty(m_fromAddress))
                Message.From.Add(new MailboxAddress(m_fromName, m_fromAddress));
        }

        public string FromName
        {
            get { return m_message == null ? null : m_message.From.Mailboxes.Select(m => m.Name).FirstOrDefault(); }
            set { m_fromName = value; SetFrom(); }
        }

        public string FromAddress
        {
            get { return m_message == null ? null : m_message.From.Mailboxes.Select(m => m.Address).FirstOrDefault(); }
            set { m_fromAddress = value; SetFrom(); }
        }

        public string From
        {
            get { return m_message == null ? null : m_message.From.ToString(); }
            set
            {
                MailboxAddress mailbox;
                if (value != null && MailboxAddress.TryParse(value, out mailbox))
                {
                    if (!string.IsNullOrEmpty(mailbox.Name))
                        m_fromName = mailbox.Name;
                    m_fromAddress = mailbox.Address;
                    SetFrom();
                }
            }
        }

        /// <summary>The To: recipients as text.</summary>
        public string To
        {
            get { return m_message == null ? null : m_message.To.ToString(); }
        }

        /// <summary>The CC: recipients as text.</summary>
        public string CC
        {
            get { return m_message == null ? null : m_message.Cc.ToString(); }
        }

        public string Subject
        {
            get { return m_message == null ? null : m_message.Subject; }
            set { Message.Subject = value; }
        }

        /// <summary>The plain text body, or the HTML body when there is no plain one.</summary>
        public string Body
        {
            get { return m_message == null ? null : (m_message.TextBody ?? m_message.HtmlBody); }
            set { Builder.TextBody = value; Rebuild(); }
        }

        public string GetHtmlBody()
        {
            return m_message == null ? null : m_message.HtmlBody;
        }

        public DateTime LocalDate
        {
            get { return m_message == null ? DateTime.MinValue : m_message.Date.LocalDateTime; }
            set { Message.Date = value; }
        }

        public DateTime EmailDate
        {
            get { return LocalDate; }
            set { LocalDate = value; }
        }

        private BodyBuilder Builder
        {
            get { return m_builder ?? (m_builder = new BodyBuilder()); }
        }

        private void Rebuild()
        {
            Message.Body = m_builder.ToMessageBody();
        }

        private bool AddAddresses(InternetAddressList p_list, string p_addresses)
        {
            InternetAddressList parsed;
            if (string.IsNullOrEmpty(p_addresses) || !InternetAddressList.TryParse(p_addresses.Replace(';', ','), out parsed))
                return false;
            p_list.AddRange(parsed);
            return true;
        }

        public bool AddMultipleTo(string p_addresses)
        {
            return AddAddresses(Message.To, p_addresses);
        }

        public bool AddMultipleCC(string p_addresses)
        {
            return AddAddresses(Message.Cc, p_addresses);
        }

        public bool AddMultipleBcc(string p_addresses)
        {
            return AddAddresses(Message.Bcc, p_addresses);
        }

        public bool AddHtmlAlternativeBody(string p_html)
        {
            if (p_html == null)
                return false;
            Builder.HtmlBody = p_html;
            Rebuild();
            return true;
        }

        /// <summary>Attaches a file; returns its content type, or null when it cannot be read.</summary>
        public string AddFileAttachment(string p_path)
        {
            if (!File.Exists(p_path))
                return null;
            MimeEntity attachment = Builder.Attachments.Add(p_path);
            Rebuild();
            return attachment.ContentType.MimeType;
        }

        public int NumAttachments
        {
            get { return m_message == null ? 0 : m_message.Attachments.Count(); }
        }

        private MimeEntity GetAttachment(int p_index)
        {
            // An index out of range, or no message at all, throws here, unlike Chilkat, which
            // reports such failures by return value and LastErrorText rather than exceptions.
            return m_message.Attachments.ElementAt(p_index);
        }

        public string GetAttachmentFilename(int p_index)
        {
            MimeEntity entity = GetAttachment(p_index);
            return (entity.ContentDisposition != null ? entity.ContentDisposition.FileName : null) ?? entity.ContentType.Name;
        }

        public byte[] GetAttachmentData(int p_index)
        {
            MimeEntity entity = GetAttachment(p_index);
            using (MemoryStream stream = new MemoryStream())
            {
                MimePart part = entity as MimePart;
                if (part != null)
                    part.Content.DecodeTo(stream);
                else
                    ((MessagePart)entity).Message.WriteTo(stream);
                return stream.ToArray();
            }
        }

        public int GetAttachmentSize(int p_index)
        {
            return GetAttachmentData(p_index).Length;
        }
    }
}
