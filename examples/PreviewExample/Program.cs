/*
 * Loads every .eml path from the command line into a Mail and builds one window with a mail list
 * above a preview pane in a horizontal split. Each Mail travels in a hidden "Tag" column of a
 * DataTable that feeds the list. Picking a row stores that mail in the shared local selected and
 * hands it to the preview. The preview's callbacks read and write per-mail comments keyed by that
 * selection, and they resolve attachment IDs against the loaded mails. Every path is loaded before
 * the window exists, so one unreadable file stops start-up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex;
using GalneVan.Widgets.BriroNex.TabControls;

namespace PreviewExample
{
    /// <summary>
    /// A window that lists the .eml files given on the command line and previews the one selected:
    ///   mono PreviewExample.exe a.eml b.eml ...
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Visual styles are enabled before any control is created, and the window runs on this STA
        /// thread until it is closed; with no arguments the list is simply empty.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Select is lazy, so ToList runs Load for each argument here, in argument order; an
            // IOException from Load leaves Main before any window appears.
            Application.Run(CreateWindow(args.Select(Messages.Load).ToList()));
        }

        /// <summary>
        /// Builds the form and wires its parts, but fills the list only when the form is first
        /// shown; p_mails is captured by the attachment lookup and is read at lookup time.
        /// </summary>
        public static Form CreateWindow(List<Mail> p_mails)
        {
            // Both preview paths sit under the temp folder, e.g. <temp>/PreviewExample/preview and
            // <temp>/PreviewExample/eml; CreateDirectory also makes the parent and returns an
            // existing folder unchanged, and the two properties are static, so every preview
            // control shares them.
            string folder = Path.Combine(Path.GetTempPath(), "PreviewExample");
            SysPreviewTabControl.PreviewFolderPath = Directory.CreateDirectory(Path.Combine(folder, "preview")).FullName;
            SysPreviewTabControl.AppDestinationPath = Directory.CreateDirectory(Path.Combine(folder, "eml")).FullName;

            DataTable table = new DataTable();
            table.Columns.Add("Select All", typeof(bool));
            table.Columns.Add("Subject");
            table.Columns.Add("From");
            table.Columns.Add("Date");
            // The Tag column carries the Mail object itself, so a row leads back to its mail, and
            // it is flagged Hidden through ExtendedProperties; each row starts unchecked and rows
            // follow the order of p_mails.
            table.Columns.Add("Tag", typeof(object)).ExtendedProperties["Hidden"] = true;
            foreach (Mail mail in p_mails)
                table.Rows.Add(false, mail.Subject, mail.SenderEmailAddress, mail.SentOn, mail);

            // Comments live only in memory, one string per mail, and are lost when the window
            // closes.
            Dictionary<Mail, string> comments = new Dictionary<Mail, string>();
            // Shared by the list handler that sets it and the comment handlers that read it; until
            // a row is picked, comments read as empty and submitted text is dropped.
            Mail selected = null;
            SysMailPreviewTabControl preview = new SysMailPreviewTabControl { Dock = DockStyle.Fill };
            preview.TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails();
            // Scans the attachments of all loaded mails in order and returns the first whose ID
            // Equals the requested one, or null; mails with null Attachments are skipped.
            preview.OnRequestItem += id => p_mails.Where(m => m.Attachments != null).SelectMany(m => m.Attachments.Cast<Attachment>())
                .FirstOrDefault(a => a.Attachment_ID.Equals(id));
            preview.OnGetComments += () => selected != null && comments.ContainsKey(selected) ? comments[selected] : string.Empty;
            preview.OnSubmitComments += text => { if (selected != null) comments[selected] = text; };

            MailsViewUserControl list = new MailsViewUserControl(table) { Dock = DockStyle.Fill };
            // The cast requires the row's object to be a Mail; selected is set before
            // SetObjectToView, so comment callbacks made while the preview loads already see the
            // new mail.
            list.eGetMailObject += mail => { selected = (Mail)mail; preview.SetObjectToView(mail); };

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(list);
            split.Panel2.Controls.Add(preview);
            Form window = new Form { Text = "Preview example", Width = 1000, Height = 750 };
            window.Controls.Add(split);
            // On first show the splitter is placed 150 pixels from the top, then the table is
            // assigned and the list refreshed.
            window.Shown += delegate
            {
                split.SplitterDistance = 150;
                list.AssignDataTable(table);
                list.UpdateMailsViewUserCtrl();
            };
            return window;
        }
    }

    /// <summary>Builds the data model's Mail from an .eml file, as a host does.</summary>
    public static class Messages
    {
        /// <summary>
        /// Copies one .eml file's fields into a new Mail; a file the library cannot load raises
        /// IOException naming the path. The full path serves as the file path and as the item ID
        /// inside a "files" folder ID built from its directory.
        /// </summary>
        public static Mail Load(string p_emlPath)
        {
            Chilkat.Email email = new Chilkat.Email();
            if (!email.LoadEml(p_emlPath))
                throw new IOException("Cannot read " + p_emlPath);
            string entryID = Path.GetFullPath(p_emlPath);
            Mail mail = new Mail
            {
                m_strEMLFilePath = entryID,
                m_objMail_ID = new MailID(new FolderID("files", Path.GetDirectoryName(entryID)), entryID),
                Subject = email.Subject,
                Body = email.Body,
                HTMLBody = email.GetHtmlBody(),
                SentOn = email.LocalDate,
                ReceivedDateTime = email.EmailDate,
                SenderName = email.FromName,
                SenderEmailAddress = email.FromAddress,
                To = email.To,
                CC = email.CC,
                TransportMessageHeader = email.Header,
                m_dictInternetHeaderProps = new Dictionary<string, ArrayList>(),
                Attachments = new ArrayList()
            };
            // Unfolds the header: CRLF becomes LF, then a break followed by a tab or space joins
            // the continuation, e.g. "Subject: a\n b" becomes "Subject: a b". Each line is then
            // split at its first colon, and lines with no colon or a leading colon are skipped.
            foreach (string line in email.Header.Replace("\r\n", "\n").Replace("\n\t", " ").Replace("\n ", " ").Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                string name = line.Substring(0, colon);
                // Repeated headers such as several Received lines collect in one list in their
                // order; names are kept as written, so case variants become separate keys, and
                // values are trimmed.
                if (!mail.m_dictInternetHeaderProps.ContainsKey(name))
                    mail.m_dictInternetHeaderProps[name] = new ArrayList();
                mail.m_dictInternetHeaderProps[name].Add(line.Substring(colon + 1).Trim());
            }
            // Attachments are taken by index, and that index, as a string, goes into each
            // AttachmentID alongside the mail's path.
            for (int i = 0; i < email.NumAttachments; i++)
            {
                string name = email.GetAttachmentFilename(i);
                Attachment attachment = new Attachment
                {
                    FileName = name,
                    DisplayName = name,
                    AsArray = email.GetAttachmentData(i),
                    FileSize = email.GetAttachmentSize(i),
                    Extension = Path.GetExtension(name),
                    Attachment_ID = new AttachmentID("files", Path.GetDirectoryName(entryID), entryID, i.ToString(), name)
                };
                // Points the attachment ID back at the mail's ID so the attachment can be traced
                // to its message.
                attachment.Attachment_ID.m_objItemID = mail.m_objMail_ID;
                mail.Attachments.Add(attachment);
            }
            return mail;
        }
    }
}
