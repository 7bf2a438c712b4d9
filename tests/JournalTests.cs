/*
 * Exercises SysJournalControl. Entries are added one by one to its grid, and a click on a row
 * fetches the entry through OnFetchingJournal and shows it in a DetailJournalControl. A double
 * click on one of its attachment links asks EventGetSelectedAttachmentData for the bytes, which
 * are written under the attachment's file name into MailControl's preview folder. ChangeLanguage
 * then sets the grid headers again from the resources.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.Journals;
using Xunit;

namespace GalneVan.Widgets.BriroNex.Tests
{
    public class JournalTests
    {
        /// <summary>
        /// One journal folder holds both entries.
        /// </summary>
        private static readonly FolderID Journal = new FolderID("store", "Journal");

        [Fact]
        public void TheGridListsEntriesAndAClickShowsOneWithItsAttachments()
        {
            Ui.Run(() =>
            {
                Attachment agenda = new Attachment { FileName = "agenda.txt", AsArray = new byte[] { 104, 105 },
                    Attachment_ID = new AttachmentID("store", "Journal", "2", "0", "agenda.txt") };
                Attachment minutes = new Attachment { FileName = "minutes.txt", AsArray = new byte[] { 1 },
                    Attachment_ID = new AttachmentID("store", "Journal", "2", "1", "minutes.txt") };
                // Durations are in minutes: 45 is shown as "45 minutes" and 120 as "2 hours". The
                // second entry's Contacts value fills its Contact cell.
                JournalItem[] entries =
                {
                    new JournalItem { Journal_ID = new JournalID(Journal, "1"), Type = "Phone call", Subject = "Call Alice", Start = new DateTime(2026, 12, 1, 9, 0, 0),
                        Duration = 45, Companies = "Acme", ContactNames = "Alice Able", Categories = "Sales" },
                    new JournalItem { Journal_ID = new JournalID(Journal, "2"), Type = "Meeting", Subject = "Review", Start = new DateTime(2026, 12, 2, 14, 0, 0),
                        Duration = 120, Companies = "Globex", Contacts = "John Public", Body = "Went well.", Attachments = new ArrayList { agenda, minutes } }
                };
                ArrayList asked = new ArrayList();
                SysJournalControl control = new SysJournalControl();
                control.OnFetchingJournal += id => entries.First(j => j.Journal_ID.Equals(id));
                // Every request is recorded, and the handler always answers with the agenda bytes
                // whichever ID is asked.
                control.EventGetSelectedAttachmentData += id => { asked.Add(id); return agenda.AsArray; };
                using (Ui ui = new Ui(control))
                {
                    foreach (JournalItem entry in entries)
                        control.AddJournal(entry);
                    Assert.Equal(2, ui.Grid.RowCount);
                    Assert.Equal(new object[] { "45 minutes", "2 hours" }, new[] { ui.Grid["Duration", 0].Value, ui.Grid["Duration", 1].Value });
                    // Formatting the cell leaves the item's own Duration at 120.
                    Assert.Equal(120, entries[1].Duration);
                    Assert.Equal("Phone call", ui.Grid["EntryType", 0].Value);
                    Assert.Equal("John Public", ui.Grid["Contact", 1].Value);
                    Assert.Equal("Sales", ui.Grid["Category", 0].Value);

                    // Clicking row 1 fetches and shows the meeting entry, with its body and its
                    // formatted duration and contact.
                    ui.ClickCell(1, "Subject");
                    Control pane = Ui.All<DetailJournalControl>(control).Single();
                    string text = Preview.Text(pane);
                    Assert.Contains("Review", text);
                    Assert.Contains("Went well.", text);
                    Assert.Contains("Duration: 2 hours", text);
                    Assert.Contains("Contact: John Public", text);
                    // The pane has one tool strip with a link per attachment, in list order.
                    ToolStripItem[] links = Ui.All<ToolStrip>(pane).Single().Items.Cast<ToolStripItem>().ToArray();
                    Assert.Equal(new[] { "agenda.txt", "minutes.txt" }, links.Select(l => l.Text));

                    // OnDoubleClick is not public, so the test invokes it through reflection.
                    links[0].GetType().GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(links[0], new object[] { EventArgs.Empty });
                    Assert.Equal(agenda.Attachment_ID, Assert.Single(asked));
                    // The bytes 104 and 105 are ASCII "hi", written to a file named after the
                    // attachment.
                    Assert.Equal("hi", File.ReadAllText(Path.Combine(CoreDataTree.UI.MailPreview.MailControl.m_strPreViewFolderPath, "agenda.txt")));

                    // The header is overwritten so that ChangeLanguage is seen to set it again.
                    ui.Grid.Columns["Subject"].HeaderText = "stale";
                    control.ChangeLanguage("English");
                    Assert.Equal("Subject", ui.Grid.Columns["Subject"].HeaderText);
                }
            });
        }
    }
}
