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
    /// <summary>SysMailPreviewTabControl in a window, set up and answered as a host does.</summary>
    internal sealed class MailPreview : IDisposable
    {
        public readonly Mail Mail;
        public readonly string PreviewFolder;
        public readonly SysMailPreviewTabControl Control = new SysMailPreviewTabControl();
        public readonly List<object> RequestedIDs = new List<object>();
        public readonly List<string> Submitted = new List<string>();
        private readonly Ui m_ui;

        public MailPreview(Action<SysMailPreviewTabControl> p_setUp = null, Action<Mail> p_mailSetUp = null)
        {
            string folder;
            Mail = Fixtures.MailFromEml(Fixtures.HtmlEml, out folder);
            PreviewFolder = Path.Combine(folder, "preview");
            Directory.CreateDirectory(PreviewFolder);
            SysPreviewTabControl.PreviewFolderPath = PreviewFolder;
            SysPreviewTabControl.AppDestinationPath = Path.Combine(folder, "eml");
            Control.TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails();
            Control.OnRequestItem += id => { RequestedIDs.Add(id); return Mail.Attachments.Cast<Attachment>().FirstOrDefault(a => a.Attachment_ID.Equals(id)); };
            Control.OnGetComments += () => "first comment";
            Control.OnSubmitComments += text => Submitted.Add(text);
            if (p_setUp != null)
                p_setUp(Control);
            if (p_mailSetUp != null)
                p_mailSetUp(Mail);
            m_ui = new Ui(Control);
            Control.SetObjectToView(Mail);
        }

        public T View<T>() where T : ViewUserControl
        {
            return Ui.All<T>(Control.m_tabControl).First(v => v.Parent is TabPage);
        }

        /// <summary>Selects the tab of the view and waits until it has loaded.</summary>
        public T Show<T>(T p_view) where T : ViewUserControl
        {
            Control.m_tabControl.SelectedTab = (TabPage)p_view.Parent;
            Assert.True(Ui.WaitFor(() => p_view.IsViewAlreadyLoaded && !p_view.IsBusy));
            return p_view;
        }

        public static string Text(Control p_view)
        {
            return string.Join("\n", Ui.All<Control>(p_view).Where(c => c.Visible && (c is TextBoxBase || c is Label)).Select(c => c.Text));
        }

        public void Dispose()
        {
            m_ui.Dispose();
        }
    }

    public class MailPreviewTests
    {
        [Fact]
        public void NormalTabShowsTheMailAndSavesAClickedAttachment()
        {
            Ui.Run(() =>
            {
                using (MailPreview preview = new MailPreview())
                {
                    string text = MailPreview.Text(preview.Show(preview.View<NormalMailView>()));
                    foreach (string expected in new[] { "alice@example.org", "bob@example.net", "Quarterly report", preview.Mail.SentOn.ToString(), "notes.txt", "message.mht" })
                        Assert.Contains(expected, text);
                    Assert.Contains("<p>Hello <b>Bob</b></p>", File.ReadAllText(Ui.All<RichTextBox>(preview.View<NormalMailView>()).First().Text));

                    Ui.Raise(Ui.All<LinkLabel>(preview.View<NormalMailView>()).Single(), "OnClick", EventArgs.Empty);
                    Assert.Equal("some notes", File.ReadAllText(Path.Combine(CoreDataTree.UI.MailPreview.MailControl.m_strPreViewFolderPath, "notes.txt")).Trim());
                }
            });
        }

        [Fact]
        public void BccIsHiddenWhenAsked()
        {
            Ui.Run(() =>
            {
                using (MailPreview preview = new MailPreview(c => c.Visiblity_MailHeaderBCC = false))
                {
                    Assert.DoesNotContain("BCC:", MailPreview.Text(preview.Show(preview.View<NormalMailView>())));
                }
            });
        }

        [Fact]
        public void HexTabDumpsTheEmlBytes()
        {
            Ui.Run(() =>
            {
                using (MailPreview preview = new MailPreview())
                {
                    string text = MailPreview.Text(preview.Show(preview.View<HexView>()));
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
                using (MailPreview preview = new MailPreview())
                {
                    PropertyGrid grid = Ui.All<PropertyGrid>(preview.Show(preview.View<PropertiesView>())).Single();
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(grid.SelectedObject);
                    Assert.Equal("Quarterly report", properties[ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT")].GetValue(grid.SelectedObject));
                    Assert.Equal("alice@example.org", properties[ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL")].GetValue(grid.SelectedObject));
                    Assert.True(properties[ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT")].IsReadOnly);
                }
            });
        }

        [Fact]
        public void HeaderTabShowsTheTransportHeaders()
        {
            Ui.Run(() =>
            {
                using (MailPreview preview = new MailPreview())
                {
                    string text = MailPreview.Text(preview.Show(preview.View<MessageHeaderView>()));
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
                using (MailPreview preview = new MailPreview())
                {
                    string text = MailPreview.Text(preview.Show(preview.View<MIMEView>()));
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
                using (MailPreview preview = new MailPreview())
                {
                    DataGridView grid = Ui.All<DataGridView>(preview.Show(preview.View<EmailHopView>())).Single();
                    Assert.Equal(1, grid.Rows.Count);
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
                using (MailPreview preview = new MailPreview())
                {
                    Assert.Equal("<p>Hello <b>Bob</b></p>", MailPreview.Text(preview.Show(preview.View<HTMLView>())));
                }
                using (MailPreview preview = new MailPreview(null, m => { m.HTMLBody = null; m.RTFBody = @"{\rtf1\ansi Hello RTF}"; }))
                {
                    Assert.Equal(@"{\rtf1\ansi Hello RTF}", MailPreview.Text(preview.Show(preview.View<RTFView>())));
                }
            });
        }

        [Fact]
        public void AttachmentsTabListsThemAndAsksForTheClickedOne()
        {
            Ui.Run(() =>
            {
                using (MailPreview preview = new MailPreview())
                {
                    AttachmentView view = preview.Show(preview.View<AttachmentView>());
                    DataGridView grid = Ui.All<DataGridView>(view).Single();
                    Assert.Equal("notes.txt", grid.Rows[0].Cells["ATTACHMENT_NAME"].Value);
                    Assert.Equal("Quarterly report", grid.Rows[0].Cells["MAIL_SUBJECT"].Value);
                    Assert.Equal(((Attachment)preview.Mail.Attachments[0]).Attachment_ID, preview.RequestedIDs.Last());
                    Assert.True(File.Exists(Path.Combine(preview.PreviewFolder, "Attachment.txt")));
                }
            });
        }

        [Fact]
        public void CommentsRoundTripAndAnEmptyOneAlerts()
        {
            Ui.Run(() =>
            {
                using (MailPreview preview = new MailPreview())
                {
                    preview.Control.SelectCommentsView();
                    CommentsView view = preview.Show(preview.View<CommentsView>());
                    RichTextBox box = Ui.All<RichTextBox>(view).Single();
                    Assert.Equal("first comment", box.Text);
                    Button submit = Ui.All<Button>(view).Single();

                    box.Text = "second comment";
                    submit.PerformClick();
                    Assert.Equal(new[] { "second comment" }, preview.Submitted);

                    box.Text = string.Empty;
                    Assert.Contains("Please add comments.", Ui.CloseAlert(() => submit.PerformClick()));
                    Assert.Single(preview.Submitted);
                }
            });
        }

        [Fact]
        public void TabsFollowTheVisibilityAndLanguage()
        {
            Ui.Run(() =>
            {
                using (MailPreview preview = new MailPreview(c => c.TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails { HexView = false, MIMEView = false }))
                {
                    string[] captions = preview.Control.m_tabControl.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                    Assert.DoesNotContain("Hex", captions);
                    Assert.DoesNotContain("MIME", captions);
                    Assert.Equal(new[] { "Mail", "Properties", "Message Header", "E-mail Hops", "HTML", "RTF", "Attachments", "Comments" }, captions);

                    preview.Control.m_tabControl.TabPages[0].Text = "stale";
                    preview.Control.OnLanguageChanged("English");
                    Assert.Equal("Mail", preview.Control.m_tabControl.TabPages[0].Text);
                }
            });
        }
    }
}
