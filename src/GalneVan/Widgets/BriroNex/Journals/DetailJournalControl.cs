/*
 * Shows one JournalItem: a label of captioned fields at the top, a strip of attachment items from
 * AttachmentPresenter beneath it, and the read-only body filling the rest. Most fields come from
 * the journal itself, but Duration and Contact are read from the matching row of the journal
 * DataTable passed to the constructor. When the presenter needs an attachment's bytes, the request
 * is relayed to EventGetSelectedAttachmentData.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CDT.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.Journals
{
    /// <summary>
    /// The detail pane of a journal entry: its fields, its body and its attachments as links.
    /// </summary>
    internal class DetailJournalControl : UserControl
    {
        private const string CLASS_NAME = "DetailJournalControl";
        private readonly Label m_lblDetails = new Label();
        private readonly TextBox m_txtBody = new TextBox();
        /// <summary>
        /// Not readonly because it is passed by ref to AddAttachments, which the language forbids
        /// for a readonly field outside the constructor.
        /// </summary>
        private ToolStrip m_attachmentStrip = new ToolStrip();
        private readonly AttachmentPresenter m_attachmentPresenter = new AttachmentPresenter();
        private JournalItem m_journal;
        /// <summary>
        /// Must contain JournalID, Duration and Contact columns, or ChangeLanguage fails on the
        /// missing column.
        /// </summary>
        private readonly DataTable m_journalDT;

        public delegate byte[] GetAttachmentData(object SelectedAttachmentID);
        public event GetAttachmentData EventGetSelectedAttachmentData;

        public DetailJournalControl(DataTable p_journalDT)
        {
            m_journalDT = p_journalDT;
            this.BackColor = Color.White;
            m_lblDetails.Dock = DockStyle.Top;
            m_lblDetails.AutoSize = true;
            m_attachmentStrip.Dock = DockStyle.Top;
            m_attachmentStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_txtBody.Dock = DockStyle.Fill;
            m_txtBody.Multiline = true;
            m_txtBody.ReadOnly = true;
            m_txtBody.ScrollBars = ScrollBars.Vertical;
            // Docked controls are laid out from the last added to the first: the label takes the
            // top, the strip goes below it, and the body, added first, fills what remains.
            this.Controls.Add(m_txtBody);
            this.Controls.Add(m_attachmentStrip);
            this.Controls.Add(m_lblDetails);
            // The relay looks up the handler each time it is called, so handlers subscribed later
            // are used; with no handler the presenter gets null.
            m_attachmentPresenter.EventGetSelectedAttachmentData += delegate(object p_attachmentID)
            {
                return null == EventGetSelectedAttachmentData ? null : EventGetSelectedAttachmentData(p_attachmentID);
            };
        }

        /// <summary>
        /// A non-JournalItem gives an empty body, an empty label and no attachments; the strip is
        /// cleared first so items never pile up across calls, and exceptions are logged rather than
        /// rethrown.
        /// </summary>
        public void AssignValues(object p_journal)
        {
            try
            {
                m_journal = p_journal as JournalItem;
                m_attachmentStrip.Items.Clear();
                m_txtBody.Text = null == m_journal ? string.Empty : m_journal.Body;
                ChangeLanguage();
                if (null != m_journal)
                    m_attachmentPresenter.AddAttachments(m_journal.Attachments, ref m_attachmentStrip);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AssignValues", ex);
            }
        }

        public void ChangeLanguage()
        {
            if (null == m_journal)
            {
                m_lblDetails.Text = string.Empty;
                return;
            }
            // Falls back to a detached new row whose Duration and Contact are DBNull and print as
            // empty text; if several rows share the ID, the last one wins.
            DataRow row = m_journalDT.NewRow();
            foreach (DataRow listed in m_journalDT.Rows)
                if (Equals(m_journal.Journal_ID, listed["JournalID"]))
                    row = listed;
            StringBuilder text = new StringBuilder();
            text.AppendLine(ResourceFetcher.JournalGridColDispNames.SUBJECT + ": " + m_journal.Subject);
            text.AppendLine(ResourceFetcher.JournalGridColDispNames.ENTRYTYPE + ": " + m_journal.Type);
            text.AppendLine(ResourceFetcher.JournalGridColDispNames.START + ": " + m_journal.Start);
            text.AppendLine(ResourceFetcher.JournalGridColDispNames.DURATION + ": " + row["Duration"]);
            text.AppendLine(ResourceFetcher.JournalGridColDispNames.COMPANY + ": " + m_journal.Companies);
            text.AppendLine(ResourceFetcher.JournalGridColDispNames.CONTACTNAME + ": " + row["Contact"]);
            // The last field is appended without a newline, so the label ends without a blank
            // line.
            text.Append(ResourceFetcher.JournalGridColDispNames.CATEGORY + ": " + m_journal.Categories);
            m_lblDetails.Text = text.ToString();
        }
    }
}
