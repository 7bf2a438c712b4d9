// Stand-in for MailControl of the maker's mail preview UI library (CoreDataTree.UI.MailPreview): shows the
// header rows, the body and the attachments it is given. It renders nothing itself: RTF goes into a
// RichTextBox, plain text and HTML (a path or markup) are shown as text.
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CoreDataTree.UI.MailPreview
{
    /// <summary>Terms to highlight in a preview (the stand-in shows them plainly).</summary>
    public class HighlightTokens
    {
    }

    public class MailControl : UserControl
    {
        public enum AttachmentUITheme { SystemTheme, HyperLink }
        public enum PreviewAttachment { None, Yes }
        public enum PreviewAttachmentInControl { None, Attachment }
        public enum BodyType { RTF, HtmlText, RichText, PlainText }
        public enum AttributeName { From, To, CC, BCC, Subject, SentOn }

        public delegate byte[] GetAttachmentData(object p_selectedAttachmentTag);
        public event GetAttachmentData EventGetSelectedAttachmentData;

        public static string m_strPreViewFolderPath;
        public static ArrayList m_objSupportedExtention;

        public AttachmentUITheme AttachmentTheme { get; set; }
        public PreviewAttachment ShowAttachmentPreview { get; set; }
        public PreviewAttachmentInControl ShowAttachmentPreviewInControl { get; set; }

        private readonly TableLayoutPanel m_header = new TableLayoutPanel();
        private readonly Label[] m_values = new Label[6];
        private readonly Label[] m_captions = new Label[6];
        private readonly RichTextBox m_body = new RichTextBox();
        private readonly FlowLayoutPanel m_attachments = new FlowLayoutPanel();
        private bool m_showBCC = true;

        public MailControl()
        {
            m_header.Dock = DockStyle.Top;
            m_header.AutoSize = true;
            m_header.ColumnCount = 2;
            for (int i = 0; i < m_values.Length; i++)
            {
                m_captions[i] = new Label { AutoSize = true };
                m_values[i] = new Label { AutoSize = true };
                m_header.Controls.Add(m_captions[i], 0, i);
                m_header.Controls.Add(m_values[i], 1, i);
            }
            OnLanguageChanged(null);
            m_attachments.Dock = DockStyle.Bottom;
            m_attachments.AutoSize = true;
            m_body.Dock = DockStyle.Fill;
            m_body.ReadOnly = true;
            Controls.Add(m_body);
            Controls.Add(m_attachments);
            Controls.Add(m_header);
            ResetMailControl();
        }

        public bool Visiblity_MailHeaderBCC
        {
            get { return m_showBCC; }
            set
            {
                m_showBCC = value;
                m_captions[(int)AttributeName.BCC].Visible = m_values[(int)AttributeName.BCC].Visible = value;
            }
        }

        public void AddValue(AttributeName p_attribute, string p_value, HighlightTokens[] p_tokens)
        {
            m_values[(int)p_attribute].Text = p_value;
        }

        /// <summary>Shows an RTF body.</summary>
        public void AddBody(string p_body)
        {
            m_body.Rtf = p_body;
        }

        public void AddBody(string p_body, BodyType p_bodyType, HighlightTokens[] p_tokens)
        {
            if (p_bodyType == BodyType.RTF || p_bodyType == BodyType.RichText)
                m_body.Rtf = p_body;
            else
                m_body.Text = p_body;
        }

        public void AddAttachment(string p_name, object p_tag, bool p_highlight, Color p_highlightColor)
        {
            LinkLabel link = new LinkLabel { Text = p_name, Tag = p_tag, AutoSize = true };
            if (p_highlight)
                link.BackColor = p_highlightColor;
            link.Click += AttachmentPreview_Click;
            m_attachments.Controls.Add(link);
        }

        public void ResetMailControl()
        {
            foreach (Label value in m_values)
                value.Text = string.Empty;
            m_body.Clear();
            m_attachments.Controls.Clear();
        }

        public void OnLanguageChanged(string p_language)
        {
            string[] captions = { "From:", "To:", "CC:", "BCC:", "Subject:", "Sent:" };
            for (int i = 0; i < captions.Length; i++)
                m_captions[i].Text = captions[i];
        }

        /// <summary>
        /// Asks for the clicked attachment's bytes, saves them in the preview folder and opens the file.
        /// </summary>
        public void AttachmentPreview_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            Control control = sender as Control;
            object tag = item != null ? item.Tag : control != null ? control.Tag : null;
            string name = item != null ? item.Text : control != null ? control.Text : null;
            if (EventGetSelectedAttachmentData == null || string.IsNullOrEmpty(name))
                return;
            byte[] data = EventGetSelectedAttachmentData(tag);
            if (data == null)
                return;
            Directory.CreateDirectory(m_strPreViewFolderPath);
            string path = Path.Combine(m_strPreViewFolderPath, Path.GetFileName(name));
            File.WriteAllBytes(path, data);
            try
            {
                Process.Start(path);
            }
            catch (Exception)
            {
                // No program is registered for the file; it stays saved in the preview folder.
            }
        }
    }
}
