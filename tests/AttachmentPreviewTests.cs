/*
 * Drives the attachment preview tab control through the Preview helper and checks what each tab
 * shows for one attachment. Make builds an Attachment whose ID can carry the ID of the item that
 * holds it. Open wraps a new SysAttachmentPreviewTabControl together with an answer function for
 * the IDs the control asks about. Each test then shows a tab view and inspects three things: the
 * view's child controls, the files written to the preview folder, and the tab list. Every test
 * body is passed to Ui.Run, and each Preview is disposed by its using block before the next one is
 * built.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxDSOFramer;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;
using MailExaminer.UserControls;
using Microsoft.Win32;
using Xunit;

namespace GalneVan.Widgets.BriroNex.Tests
{
    public class AttachmentPreviewTests
    {
        /// <summary>
        /// Registry key under the current user that the Office test creates and then deletes, so
        /// that the framer is used only while it exists. The finally block removes it so that later
        /// tests do not find it.
        /// </summary>
        private const string WordKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\winword.exe";

        /// <summary>
        /// FileSize follows the byte array and is 0 when the array is null. The extension comes
        /// from the name, so "notes.txt" gives ".txt". p_itemID goes into the ID's item field,
        /// which the mail and contact tabs use when they ask for the holding item.
        /// </summary>
        private static Attachment Make(string p_name, byte[] p_bytes, object p_itemID = null)
        {
            Attachment attachment = new Attachment
            {
                FileName = p_name, Extension = Path.GetExtension(p_name), AsArray = p_bytes, FileSize = p_bytes == null ? 0 : p_bytes.Length,
                Attachment_ID = new AttachmentID("store", "Inbox", "mail1", "0", p_name)
            };
            attachment.Attachment_ID.m_objItemID = p_itemID;
            return attachment;
        }

        /// <summary>
        /// TabsVisibility gets a fresh default details object before the Preview is built. When no
        /// answer is given, every requested ID gets null back.
        /// </summary>
        private static Preview Open(Attachment p_attachment, Func<object, object> p_answer = null)
        {
            SysAttachmentPreviewTabControl control = new SysAttachmentPreviewTabControl();
            control.TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails();
            return new Preview(control, p_answer ?? (id => null), p_attachment);
        }

        /// <summary>
        /// Returns the normal attachment view after passing it to Show, so callers can search its
        /// children.
        /// </summary>
        private static NormalAttachmentView ShowNormal(Preview p_preview)
        {
            return p_preview.Show(p_preview.View<NormalAttachmentView>());
        }

        /// <summary>
        /// True only when at least one descendant of type T is visible; a control that exists but
        /// is hidden does not count as shown.
        /// </summary>
        private static bool Shows<T>(Control p_view) where T : Control
        {
            return Ui.All<T>(p_view).Any(c => c.Visible);
        }

        [Fact]
        public void ShowsTheAttachmentInItsTabs()
        {
            Ui.Run(() =>
            {
                // 3000 bytes of 'x', which is 0x78, so the hex tab must begin with 78 bytes at
                // offset zero.
                byte[] bytes = Encoding.ASCII.GetBytes(new string('x', 3000));
                using (Preview preview = Open(Make("notes.txt", bytes)))
                {
                    Assert.True(Shows<WebBrowser>(ShowNormal(preview)));
                    // The text attachment is written into the preview folder as "Attachment" plus
                    // its own extension, byte for byte equal to the input.
                    Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(preview.PreviewFolder, "Attachment.txt")));

                    PropertyGrid grid = Ui.All<PropertyGrid>(preview.Show(preview.View<PropertiesView>())).Single();
                    AttachmentPropertyDetails details = (AttachmentPropertyDetails)grid.SelectedObject;
                    Assert.Equal("notes.txt", details.Name);
                    Assert.Equal("2", details.SizeInBytes);

                    // The hex dump line starts with an eight-digit offset followed by the byte
                    // values.
                    Assert.StartsWith("00000000  78 78 78", Preview.Text(preview.Show(preview.View<HexView>())));
                }
            });
        }

        [Fact]
        public void MailAndContactTabsShowTheItemThatHoldsTheAttachment()
        {
            Ui.Run(() =>
            {
                MailID mailID = new MailID(new FolderID("store", "Inbox"), "mail1");
                Mail mail = new Mail { m_objMail_ID = mailID, Subject = "Holder of the file", SenderEmailAddress = "a@example.org" };
                // The attachment's item ID is the mail's own ID, and the answer returns the mail
                // only for that ID. The last entry in RequestedIDs shows that the mail tab asked
                // for exactly it.
                using (Preview preview = Open(Make("notes.txt", new byte[] { 1 }, mailID), id => id.Equals(mailID) ? mail : null))
                {
                    Assert.Contains("Holder of the file", Preview.Text(preview.Show(preview.View<NormalMailView>())));
                    Assert.Equal(mailID, preview.RequestedIDs.Last());
                }

                ContactID contactID = new ContactID(new FolderID("store", "Contacts"), "c1");
                ContactItem contact = new ContactItem { Contact_ID = contactID, FullName = "Erin Example", CompanyName = "Example Ltd" };
                // Same path for a contact: the attachment's item ID is the contact's ID, and the
                // contact tab shows the fields of the contact returned for it.
                using (Preview preview = Open(Make("card.vcf", new byte[] { 1 }, contactID), id => id.Equals(contactID) ? contact : null))
                {
                    string text = Preview.Text(preview.Show(preview.View<NormalContactView>()));
                    Assert.Contains("Erin Example", text);
                    Assert.Contains("Example Ltd", text);
                }
            });
        }

        [Fact]
        public void APdfGoesToThePdfPreviewUnwritten()
        {
            Ui.Run(() =>
            {
                // 1500 zero bytes: the PDF preview must receive all of them in memory, and nothing
                // named Attachment* may appear in the folder.
                using (Preview preview = Open(Make("report.pdf", new byte[1500])))
                {
                    NormalAttachmentView view = ShowNormal(preview);
                    SysPDFPreview pdf = Ui.All<SysPDFPreview>(view).Single();
                    Assert.True(pdf.Visible);
                    Assert.Equal(1500, pdf.FileByteArray.Length);
                    // The view's text names the file by its preview name and byte count rather
                    // than by the original "report.pdf".
                    Assert.Contains("Attachment.pdf (1500 bytes)", Preview.Text(view));
                    Assert.False(Shows<WebBrowser>(view));
                    Assert.Empty(Directory.GetFiles(preview.PreviewFolder, "Attachment*"));
                }
            });
        }

        [Fact]
        public void AnOfficeFileOpensInTheFramerOnlyWhenOfficeIsInstalled()
        {
            Ui.Run(() =>
            {
                // Without the registry key the .docx falls back to the web browser, and no framer
                // is created at all.
                using (Preview preview = Open(Make("letter.docx", new byte[] { 0x50, 0x4B })))
                {
                    NormalAttachmentView view = ShowNormal(preview);
                    Assert.Empty(Ui.All<AxFramerControl>(view));
                    Assert.True(Shows<WebBrowser>(view));
                }

                // A Path value under the key is enough for the next preview to load the document
                // in a framer.
                Registry.CurrentUser.CreateSubKey(WordKey).SetValue("Path", @"C:\Program Files\Microsoft Office\Office16\");
                try
                {
                    using (Preview preview = Open(Make("letter.docx", new byte[] { 0x50, 0x4B })))
                    {
                        // The framer opens the copy written into the preview folder under the name
                        // "Attachment.docx", and that file must exist.
                        AxFramerControl framer = Ui.All<AxFramerControl>(ShowNormal(preview)).Single();
                        Assert.Equal(Path.Combine(preview.PreviewFolder, "Attachment.docx"), framer.DocumentPath);
                        Assert.True(File.Exists(framer.DocumentPath));

                        // The next Office file gets a new framer; the one it replaces is released.
                        preview.Control.SetObjectToView(Make("memo.docx", new byte[] { 0x50, 0x4B }));
                        // After a second Office file is set, the first framer must end up disposed
                        // and the view must hold exactly one framer.
                        Assert.True(Ui.WaitFor(() => framer.IsDisposed));
                        Assert.Single(Ui.All<AxFramerControl>(preview.View<NormalAttachmentView>()));
                    }
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree(WordKey);
                }
            });
        }

        [Fact]
        public void TheCallerChoosesTheTabs()
        {
            Ui.Run(() =>
            {
                using (Preview preview = Open(Make("notes.txt", new byte[] { 1 })))
                {
                    // preview.Control is the control Open created, cast back so its tab methods
                    // can be called.
                    SysAttachmentPreviewTabControl control = (SysAttachmentPreviewTabControl)preview.Control;
                    control.ShowAllContactTabsWithoutComments();
                    // ShowAllContactTabsWithoutComments gives these five tabs in this order and
                    // leaves out Comments.
                    Assert.Equal(new[] { "Attachment", "Attachment Properties", "Hex", "Contact", "Contact Properties" },
                        control.m_tabControl.TabPages.Cast<TabPage>().Select(p => p.Text));
                    // Turning off the hex, mail and contact tabs leaves attachment properties
                    // first, then attachment, then comments, which is a different order from the
                    // full set.
                    control.ShowTabs(new SysPreviewTabControl.TabsVisibilityDetails { HexView = false, NormalMailView = false, MailPropertiesView = false,
                        ContactView = false, ContactPropertyView = false });
                    Assert.Equal(new[] { "Attachment Properties", "Attachment", "Comments" }, control.m_tabControl.TabPages.Cast<TabPage>().Select(p => p.Text));
                    // ClearAllPreviewTabs leaves no page at all.
                    control.ClearAllPreviewTabs();
                    Assert.Equal(0, control.m_tabControl.TabPages.Count);
                }
            });
        }

        [Fact]
        public void AnUnsupportedExtensionOrAnAttachmentWithoutBytesShowsNothing()
        {
            Ui.Run(() =>
            {
                // Two cases: an extension with no preview, and a null byte array, which gives
                // FileSize 0. Neither may show any of the three preview controls or write a
                // preview file.
                foreach (Attachment attachment in new[] { Make("tool.xyz", new byte[] { 1 }), Make("empty.txt", null) })
                    using (Preview preview = Open(attachment))
                    {
                        NormalAttachmentView view = ShowNormal(preview);
                        Assert.False(Shows<WebBrowser>(view) || Shows<SysPDFPreview>(view) || Shows<AxFramerControl>(view));
                        Assert.Empty(Directory.GetFiles(preview.PreviewFolder, "Attachment*"));
                    }
            });
        }
    }
}
