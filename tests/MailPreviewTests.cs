/*
 * Tests the mail preview tab control by building it, through the Preview helper, around a mail
 * parsed from a fixture eml. Each test selects one tab's view, waits for its background load to
 * finish and then inspects the view. It reads either the joined text of the visible labels and
 * text boxes, or the cells of a grid or a property grid. Optional set-up delegates change the
 * control or the mail before the preview is built. Every test runs through Ui.Run, and every
 * preview is disposed so that its window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.TabPages.View;
using Xunit;

namespace GalneVan.Widgets.BriroNex.Tests
{
    public class MailPreviewTests
    {
        [Fact]
        public void NormalTabShowsTheMailAndSavesAClickedAttachment()
        {
            Ui.Run(() =>
            {
                Mail mail;
                // OfMail returns the parsed fixture mail through the out parameter, so the
                // assertions can compare against its own values.
                using (Preview preview = Preview.OfMail(out mail))
                {
                    // Show selects the view's tab and blocks until the view reports that it is
                    // loaded and not busy. Text then joins the texts of its visible labels and
                    // text boxes.
                    string text = Preview.Text(preview.Show(preview.View<NormalMailView>()));
                    // The expected texts are the sender and recipient addresses, the subject,
                    // SentOn in its default string form and the two attachment names.
                    foreach (string expected in new[] { "alice@example.org", "bob@example.net", "Quarterly report", mail.SentOn.ToString(), "notes.txt", "message.mht" })
                        Assert.Contains(expected, text);
                    // The first RichTextBox holds a file path rather than the body. The file at
                    // that path contains the HTML body.
                    Assert.Contains("<p>Hello <b>Bob</b></p>", File.ReadAllText(Ui.All<RichTextBox>(preview.View<NormalMailView>()).First().Text));

                    // Raise calls the protected OnClick of the single attachment link. Clicking
                    // the link writes the attachment into the MailControl's preview folder.
                    Ui.Raise(Ui.All<LinkLabel>(preview.View<NormalMailView>()).Single(), "OnClick", EventArgs.Empty);
                    // Trim allows surrounding whitespace in the saved file.
                    Assert.Equal("some notes", File.ReadAllText(Path.Combine(CoreDataTree.UI.MailPreview.MailControl.m_strPreViewFolderPath, "notes.txt")).Trim());
                }
                // The HTML bytes are read in the charset that the HTML declares, quoted as it usually is.
                using (Preview preview = Preview.OfMail(out mail, null, m => m.ByteArrHtmlBody =
                    System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes("<html><head><meta charset=\"iso-8859-1\"></head><p>Caf\u00e9</p></html>")))
                {
                    // The bytes were replaced before the preview was built. The é can only survive
                    // if it was decoded as ISO-8859-1, because a lone byte of that value read as
                    // UTF-8 becomes a replacement character.
                    Assert.Contains("<p>Caf\u00e9</p>", mail.HTMLBody);
                }
            });
        }

        [Fact]
        public void TheLastMailChosenWhileOneLoadsIsTheOneShown()
        {
            Ui.Run(() =>
            {
                Mail mail;
                string folder;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    // Two more mails are set at once while the first may still be loading. Replace
                    // changes only their subjects.
                    preview.Control.SetObjectToView(Fixtures.MailFromEml(Fixtures.HtmlEml.Replace("Quarterly report", "Second mail"), out folder));
                    preview.Control.SetObjectToView(Fixtures.MailFromEml(Fixtures.HtmlEml.Replace("Quarterly report", "Third mail"), out folder));
                    NormalMailView view = preview.View<NormalMailView>();
                    // WaitFor gives up after 20 seconds and returns false, so a view that never
                    // shows the third mail fails the test instead of hanging it.
                    Assert.True(Ui.WaitFor(() => Preview.Text(view).Contains("Third mail")));
                    Assert.True(Ui.WaitFor(() => !view.IsBusy));
                    // This check comes after the view stops being busy. It catches an earlier,
                    // slower load that finishes last and overwrites the third mail.
                    Assert.DoesNotContain("Second mail", Preview.Text(view));
                }
            });
        }

        [Fact]
        public void BccIsHiddenWhenAsked()
        {
            Ui.Run(() =>
            {
                Mail mail;
                // The set-up delegate runs on the control before the Preview constructor sets the
                // mail.
                using (Preview preview = Preview.OfMail(out mail, c => c.Visiblity_MailHeaderBCC = false))
                {
                    Assert.DoesNotContain("BCC:", Preview.Text(preview.Show(preview.View<NormalMailView>())));
                }
            });
        }

        [Fact]
        public void HexTabDumpsTheEmlBytes()
        {
            Ui.Run(() =>
            {
                Mail mail;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    string text = Preview.Text(preview.Show(preview.View<HexView>()));
                    // A row of the dump is an eight-digit hex offset, sixteen byte values and
                    // their text. The next row must therefore start at offset 00000010.
                    Assert.StartsWith("00000000  46 72 6F 6D 3A 20 41 6C 69 63 65 20 3C 61 6C 69  From: Alice <ali", text);
                    Assert.Contains("00000010  ", text);
                }
            });
        }

        [Fact]
        public void PropertiesTabListsTheMailsProperties()
        {
            Ui.Run(() =>
            {
                Mail mail;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    // The property grid's SelectedObject is read through TypeDescriptor, as the
                    // grid itself reads it. Property names come from the localized resource keys.
                    PropertyGrid grid = Ui.All<PropertyGrid>(preview.Show(preview.View<PropertiesView>())).Single();
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(grid.SelectedObject);
                    Assert.Equal("Quarterly report", properties[ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT")].GetValue(grid.SelectedObject));
                    Assert.Equal("alice@example.org", properties[ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL")].GetValue(grid.SelectedObject));
                    // The subject is exposed read-only.
                    Assert.True(properties[ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT")].IsReadOnly);
                    // Each Received header appears as its own numbered property in the "Internet
                    // Header Details" category.
                    Assert.StartsWith("from client.example.org (192.0.2.5)", (string)properties["Received_2"].GetValue(grid.SelectedObject));
                    Assert.Equal("Internet Header Details", properties["Received_2"].Category);
                }
            });
        }

        [Fact]
        public void HeaderTabShowsTheTransportHeaders()
        {
            Ui.Run(() =>
            {
                Mail mail;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    string text = Preview.Text(preview.Show(preview.View<MessageHeaderView>()));
                    // The header tab shows the raw header lines in "Name: value" form.
                    Assert.Contains("Received: from client.example.org (192.0.2.5)", text);
                    Assert.Contains("Subject: Quarterly report", text);
                }
            });
        }

        [Fact]
        public void MimeTabShowsTheMimeText()
        {
            Ui.Run(() =>
            {
                Mail mail;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    string text = Preview.Text(preview.Show(preview.View<MIMEView>()));
                    // The MIME tab shows the raw MIME text, including the multipart type and the
                    // attachment's disposition line.
                    Assert.Contains("Content-Type: multipart/mixed", text);
                    Assert.Contains("Content-Disposition: attachment; filename=notes.txt", text);
                }
            });
        }

        [Fact]
        public void HopTabShowsOneRowPerHop()
        {
            Ui.Run(() =>
            {
                Mail mail;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    // The fixture mail has one Received header, so the hop grid has one row.
                    DataGridView grid = Ui.All<DataGridView>(preview.Show(preview.View<EmailHopView>())).Single();
                    Assert.Equal(1, grid.Rows.Count);
                    // Column 1 holds the address from the Received header, column 4 another
                    // address and column 5 the date in upper case.
                    Assert.Equal("192.0.2.5", grid.Rows[0].Cells[1].Value);
                    Assert.Equal("198.51.100.7", grid.Rows[0].Cells[4].Value);
                    Assert.Equal("TUE, 01 DEC 2026 10:00:00 +0000", grid.Rows[0].Cells[5].Value);
                }
            });
        }

        [Fact]
        public void HtmlAndRtfTabsShowTheirBodies()
        {
            Ui.Run(() =>
            {
                Mail mail;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    // The HTML tab shows the HTML source exactly, not a rendering of it.
                    Assert.Equal("<p>Hello <b>Bob</b></p>", Preview.Text(preview.Show(preview.View<HTMLView>())));
                }
                // Clearing HTMLBody and setting an RTF body before the build makes the RTF tab
                // render it. The RTF view shows only the plain text, trimmed of any trailing line
                // break.
                using (Preview preview = Preview.OfMail(out mail, null, m => { m.HTMLBody = null; m.RTFBody = @"{\rtf1\ansi Hello RTF}"; }))
                {
                    Assert.Equal("Hello RTF", Preview.Text(preview.Show(preview.View<RTFView>())).Trim());
                }
            });
        }

        [Fact]
        public void AttachmentsTabListsThemAndAsksForTheClickedOne()
        {
            Ui.Run(() =>
            {
                Mail mail;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    AttachmentView view = preview.Show(preview.View<AttachmentView>());
                    DataGridView grid = Ui.All<DataGridView>(view).Single();
                    Assert.Equal("notes.txt", grid.Rows[0].Cells["ATTACHMENT_NAME"].Value);
                    DataGridViewColumn name = grid.Columns["ATTACHMENT_NAME"];
                    // The name column must be visible, at least 120 wide and captioned "Attachment
                    // Name". The two ID columns must stay hidden.
                    Assert.True(name.Visible && name.Width >= 120 && name.HeaderText == "Attachment Name");
                    Assert.False(grid.Columns["Mail_ID_CLASS_OBJECT"].Visible || grid.Columns["ATTACHMENT_ID_CLASS_OBJECT"].Visible);
                    Assert.Equal("Quarterly report", grid.Rows[0].Cells["MAIL_SUBJECT"].Value);
                    // The view asks the host for the attachment through OnRequestItem. Preview
                    // records each requested ID, and the last one must be the first attachment's
                    // ID.
                    Assert.Equal(((Attachment)mail.Attachments[0]).Attachment_ID, preview.RequestedIDs.Last());
                    // The attachment is saved to the preview folder in the background, so the test
                    // waits for the file to appear.
                    Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(preview.PreviewFolder, "Attachment.txt"))));
                }
            });
        }

        [Fact]
        public void CommentsRoundTripAndAnEmptyOneAlerts()
        {
            Ui.Run(() =>
            {
                Mail mail;
                using (Preview preview = Preview.OfMail(out mail))
                {
                    // SelectCommentsView must switch the tab control to the tab that holds the
                    // comments view.
                    preview.Control.SelectCommentsView();
                    Assert.Same(preview.View<CommentsView>().Parent, preview.Control.m_tabControl.SelectedTab);
                    CommentsView view = preview.Show(preview.View<CommentsView>());
                    RichTextBox box = Ui.All<RichTextBox>(view).Single();
                    // The box is filled from the host's OnGetComments handler, which Preview
                    // answers with "first comment".
                    Assert.Equal("first comment", box.Text);
                    Button submit = Ui.All<Button>(view).Single();

                    box.Text = "second comment";
                    // The submit button hands the box's text to OnSubmitComments once.
                    submit.PerformClick();
                    Assert.Equal(new[] { "second comment" }, preview.Submitted);

                    box.Text = string.Empty;
                    // An empty comment opens a modal alert, and CloseDialog returns that alert's
                    // texts. The Single assertion then confirms that nothing more was submitted.
                    Assert.Contains("Please add comments.", Ui.CloseDialog(() => submit.PerformClick()));
                    Assert.Single(preview.Submitted);
                }
            });
        }

        [Fact]
        public void TabsFollowTheVisibilityAndLanguage()
        {
            Ui.Run(() =>
            {
                Mail mail;
                // Only the Hex and MIME tabs are switched off here. The other tabs keep the
                // defaults, so they appear in the fixed order asserted below.
                using (Preview preview = Preview.OfMail(out mail, c => c.TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails { HexView = false, MIMEView = false }))
                {
                    string[] captions = preview.Control.m_tabControl.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                    Assert.DoesNotContain("Hex", captions);
                    Assert.DoesNotContain("MIME", captions);
                    Assert.Equal(new[] { "Mail", "Properties", "Message Header", "E-mail Hops", "HTML", "RTF", "Attachments", "Comments" }, captions);

                    // ShowCommentsView adds or removes the Comments tab at run time.
                    preview.Control.ShowCommentsView = false;
                    Assert.DoesNotContain("Comments", preview.Control.m_tabControl.TabPages.Cast<TabPage>().Select(p => p.Text));
                    preview.Control.ShowCommentsView = true;
                    Assert.Contains("Comments", preview.Control.m_tabControl.TabPages.Cast<TabPage>().Select(p => p.Text));

                    // A caption is overwritten with "stale" so the test can prove that
                    // OnLanguageChanged re-reads every caption from the language.
                    preview.Control.m_tabControl.TabPages[0].Text = "stale";
                    preview.Control.OnLanguageChanged("English");
                    Assert.Equal("Mail", preview.Control.m_tabControl.TabPages[0].Text);
                }
            });
        }
    }
}
