/*
 * Checks the contact list grid, the business card view, the contact preview tabs and the
 * serialization of the contact table. List builds the DataTable the way a host would, with one
 * ContactPresenter.AddContact call per contact. It then hands the table to a ContactListView whose
 * OnFetchingContact handler looks each contact up by ID and can record every ID it is asked for.
 * Folders are picked with SetContactOfSelectedFolder, whose return value the tests compare with
 * the number of contacts in the folder. Selection, removal and round trips are then checked
 * against grid cells and table rows.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Widgets.BriroNex.Contacts;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.TabPages.View;
using Xunit;

namespace GalneVan.Widgets.BriroNex.Tests
{
    public class ContactTests
    {
        /// <summary>
        /// Two folders in one store: Work holds the first two contacts from Contacts and Home holds
        /// the third.
        /// </summary>
        private static readonly FolderID Work = new FolderID("store", "Work");
        private static readonly FolderID Home = new FolderID("store", "Home");

        /// <summary>
        /// Builds a new array on each call, so a test that changes a contact does not affect
        /// another. The first contact has one attachment. The second has no FullName but has title
        /// and name parts, which the grid joins into "Dr John Q Public". The third is the only one
        /// in Home.
        /// </summary>
        private static ContactItem[] Contacts()
        {
            return new[]
            {
                new ContactItem { Contact_ID = new ContactID(Work, "1"), FullName = "Alice Able", CompanyName = "Acme", JobTitle = "Buyer",
                    Email1Address = "alice@acme.example", BusinessTelephoneNumber = "555-0100", MobileTelephoneNumber = "555-0101",
                    Attachments = new ArrayList { new Attachment { FileName = "cv.txt", AsArray = new byte[] { 65 }, Extension = ".txt",
                        Attachment_ID = new AttachmentID("store", "Work", "1", "0", "cv.txt") } } },
                new ContactItem { Contact_ID = new ContactID(Work, "2"), Title = "Dr", FirstName = "John", MiddleName = "Q", LastName = "Public",
                    CompanyName = "Globex", HomeTelephoneNumber = "555-0200", BusinessAddress = "1 Main St", BusinessAddressCity = "Springfield" },
                new ContactItem { Contact_ID = new ContactID(Home, "3"), FullName = "Bob Other" }
            };
        }

        /// <summary>A list over all the contacts, built through the public ContactPresenter as a host builds it.</summary>
        private static ContactListView List(ContactItem[] p_contacts, ArrayList p_fetchedIDs = null)
        {
            // table takes the return value of each AddContact call, and the table from the last
            // call is used. The folder counts checked later, two for Work and one for Home, show
            // that it holds all three rows.
            ContactPresenter presenter = new ContactPresenter();
            DataTable table = null;
            DataRow row;
            foreach (ContactItem contact in p_contacts)
                table = presenter.AddContact(contact, out row, new ContactListView().GetAttachImageList());
            ContactListView list = new ContactListView(table);
            // FirstOrDefault returns null for an ID that matches no contact, and p_fetchedIDs
            // records every ID asked for, even unknown ones.
            list.OnFetchingContact += id =>
            {
                if (p_fetchedIDs != null)
                    p_fetchedIDs.Add(id);
                return p_contacts.FirstOrDefault(c => c.Contact_ID.Equals(id));
            };
            return list;
        }

        [Fact]
        public void TheListShowsAFolderAndSelectsItsContacts()
        {
            Ui.Run(() =>
            {
                ContactListView list = List(Contacts());
                using (Ui ui = new Ui(list))
                {
                    // Showing Work gives two rows, in the order the contacts were added.
                    Assert.Equal(2, list.SetContactOfSelectedFolder(Work));
                    SysDataGridView grid = ui.Grid;
                    Assert.Equal(new[] { "Alice Able", "Dr John Q Public" }, Enumerable.Range(0, 2).Select(i => grid["FullName", i].Value));
                    Assert.Equal("Globex", grid["Company", 1].Value);
                    Assert.Equal("555-0100", grid["BusinessPhone1", 0].Value);
                    Assert.Equal("555-0200", grid["HomePhone1", 1].Value);

                    // Clicking the header checkbox selects every shown row, and the wait condition
                    // guards against the list still being null.
                    ui.ClickHeaderCheckBox();
                    Assert.True(Ui.WaitFor(() => list.GetSelectedContactArrayList(false) != null && list.GetSelectedContactArrayList(false).Count == 2));
                    // GetSelectedContactsFolderWise gives the selected IDs in row order.
                    Assert.Equal(new[] { new ContactID(Work, "1"), new ContactID(Work, "2") }, list.GetSelectedContactsFolderWise().Cast<ContactID>());
                    Assert.Equal(2, list.GetSelectedContactDT(false).Rows.Count);

                    // The folder can also be given as its GetUniqueFolderID value. Switching
                    // folders leaves no selection, so GetSelectedContactArrayList(true) is null.
                    Assert.Equal(1, list.SetContactOfSelectedFolder(Home.GetUniqueFolderID()));
                    Assert.Equal("Bob Other", grid["FullName", 0].Value);
                    Assert.Null(list.GetSelectedContactArrayList(true));

                    // Removing a row from the table means Work shows only the second contact the
                    // next time it is picked.
                    list.Remove_Selected_Rows_FromDT(new[] { new ContactID(Work, "1") });
                    Assert.Equal(1, list.SetContactOfSelectedFolder(Work));
                    Assert.Equal("Dr John Q Public", grid["FullName", 0].Value);

                    // An ID without a row is passed over; the shown folder loses the removed contact at once.
                    list.Remove_Selected_Rows_FromDT(new[] { new ContactID(Home, "9"), new ContactID(Work, "2") });
                    // Work was still the shown folder, so its last row disappears without picking
                    // the folder again.
                    Assert.Equal(0, grid.RowCount);
                }
            });
        }

        [Fact]
        public void AClickFetchesTheContactAndADoubleClickShowsItsDetails()
        {
            Ui.Run(() =>
            {
                // Collects each ID the fetch handler is asked for, in order.
                ArrayList fetched = new ArrayList();
                ContactListView list = List(Contacts(), fetched);
                using (Ui ui = new Ui(list))
                {
                    list.SetContactOfSelectedFolder(Work);
                    // Clicking row 1 of Work must fetch the second Work contact.
                    ui.ClickCell(1, "FullName");
                    Assert.Equal(new ContactID(Work, "2"), fetched[fetched.Count - 1]);

                    // The double click is raised through the grid's OnCellDoubleClick method. The
                    // string returned by Ui.CloseDialog must hold the joined name and the business
                    // address written as street, comma, city.
                    string details = Ui.CloseDialog(() => Ui.Raise(ui.Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(ui.Grid.Columns["FullName"].Index, 1)));
                    Assert.Contains("Dr John Q Public", details);
                    Assert.Contains("1 Main St, Springfield", details);
                }
            });
        }

        [Fact]
        public void BusinessCardsShowAFolderAndADoubleClickShowsTheContact()
        {
            Ui.Run(() =>
            {
                ContactItem[] contacts = Contacts();
                // The card view gets a table built with an empty ImageList instead of the list
                // view's images.
                ContactPresenter presenter = new ContactPresenter();
                DataTable table = null;
                DataRow row;
                foreach (ContactItem contact in contacts)
                    table = presenter.AddContact(contact, out row, new ImageList());
                ContactBusinessView view = new ContactBusinessView(table);
                // First throws when no contact matches; only IDs from this table are asked for
                // here.
                view.OnFetchingContact += id => contacts.First(c => c.Contact_ID.Equals(id));
                using (new Ui(view))
                {
                    // Home gives one card and Work two; the last call leaves the Work cards on
                    // screen.
                    Assert.Equal(1, view.SetContactOfSelectedFolder(Home.GetUniqueFolderID()));
                    Assert.Equal(2, view.SetContactOfSelectedFolder(Work.GetUniqueFolderID()));
                    ContactBusinessCard[] cards = Ui.All<ContactBusinessCard>(view).ToArray();
                    Label card = Ui.All<Label>(cards[0]).Single();
                    // The card's single label holds full name, company, first email address and
                    // business phone, one per line. The test's CRLF is replaced with
                    // Environment.NewLine so the comparison follows the platform's line ending.
                    Assert.Equal("Alice Able\r\nAcme\r\nalice@acme.example\r\n555-0100".Replace("\r\n", System.Environment.NewLine), card.Text);
                    Assert.Equal(2, cards.Length);

                    // The job title is not on the card; it appears only in the details that a
                    // double click shows.
                    Assert.Contains("Buyer", Ui.CloseDialog(() => Ui.Raise(card, "OnDoubleClick", System.EventArgs.Empty)));
                }
            });
        }

        [Fact]
        public void TheTableSurvivesASerializeRestoreRoundTrip()
        {
            Ui.Run(() =>
            {
                // A fresh temporary folder keeps one run's file apart from another's.
                string path = Path.Combine(Fixtures.NewFolder(), "contacts.bin");
                ContactListView list = List(Contacts());
                using (new Ui(list))
                {
                    list.SetContactOfSelectedFolder(Work);
                    FileStream stream = File.Create(path);
                    BinaryFormatter formatter = new BinaryFormatter();
                    // Both arguments go by ref; the test closes the stream itself once SerializeDT
                    // returns.
                    list.SerializeDT(ref stream, ref formatter);
                    stream.Close();
                }

                // The restore goes into a new list that is never shown, and the stream is again
                // closed by the test.
                ContactListView restored = new ContactListView();
                FileStream input = File.OpenRead(path);
                BinaryFormatter reader = new BinaryFormatter();
                restored.DeSerializeDT(ref input, ref reader);
                input.Close();
                DataTable table = restored.ContactDataTable;
                // The restored table holds only the two Work rows that were shown when it was
                // written, in their order, with ContactID values equal to the originals.
                Assert.Equal(new object[] { "Alice Able", "Dr John Q Public" }, table.Rows.Cast<DataRow>().Select(r => r["FullName"]));
                Assert.Equal(new ContactID(Work, "2"), table.Rows[1]["ContactID"]);
                // IsAttachment holds an image for both rows, so only the HasAttachment flag tells
                // the contact with an attachment from the one without.
                Assert.IsAssignableFrom<System.Drawing.Image>(table.Rows[0]["IsAttachment"]);
                Assert.IsAssignableFrom<System.Drawing.Image>(table.Rows[1]["IsAttachment"]);
                Assert.Equal(true, table.Rows[0]["HasAttachment"]);
                Assert.Equal(false, table.Rows[1]["HasAttachment"]);
            });
        }

        [Fact]
        public void AddedContactsShowAndCaptionsFollowTheLanguage()
        {
            Ui.Run(() =>
            {
                // The list starts with no table, and AddContact builds the rows without a folder
                // being picked.
                ContactListView list = new ContactListView();
                using (Ui ui = new Ui(list))
                {
                    foreach (ContactItem contact in Contacts())
                        list.AddContact(contact);
                    // After UpdateGrid all three contacts appear, in the order they were added,
                    // since no folder filter is set.
                    list.UpdateGrid();
                    Assert.Equal(3, ui.Grid.RowCount);
                    Assert.Equal("Bob Other", ui.Grid["FullName", 2].Value);

                    // The removal shows in the grid at once, without another UpdateGrid.
                    list.Remove_Selected_Rows_FromDT(new[] { new ContactID(Work, "1") });
                    Assert.Equal(new object[] { "Dr John Q Public", "Bob Other" }, new[] { ui.Grid["FullName", 0].Value, ui.Grid["FullName", 1].Value });
                    list.Remove_All_Rows_FromDT();
                    Assert.Equal(0, ui.Grid.RowCount);
                    // With the table set to null, AddContact must still return a non-null value.
                    list.ContactDataTable = null;
                    Assert.NotNull(list.AddContact(Contacts()[0]));

                    // The header text is overwritten first so that ChangeLanguage is seen to set
                    // it again from the resources.
                    ui.Grid.Columns["FullName"].HeaderText = "stale";
                    list.ChangeLanguage("English");
                    Assert.Equal("Full Name", ui.Grid.Columns["FullName"].HeaderText);

                }
            });
        }

        [Fact]
        public void ThePreviewShowsTheContactInItsTabs()
        {
            Ui.Run(() =>
            {
                ContactItem contact = Contacts()[1];
                // The Preview gets no attachment, and its answer function returns null for every
                // ID.
                SysContactPreviewTabControl control = new SysContactPreviewTabControl();
                using (Preview preview = new Preview(control, id => null, null))
                {
                    Assert.NotNull(preview.View<NormalContactView>());
                    control.ShowAllContactTabs();
                    // The contact is set after ShowAllContactTabs, and the normal view shows the
                    // joined name and the company.
                    control.SetObjectToView(contact);
                    string text = Preview.Text(preview.Show(preview.View<NormalContactView>()));
                    Assert.Contains("Dr John Q Public", text);
                    Assert.Contains("Globex", text);

                    PropertyGrid grid = Ui.All<PropertyGrid>(preview.Show(preview.View<PropertiesView>())).Single();
                    var properties = System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject);
                    // Property names and categories come from resource strings, so the lookup uses
                    // the same keys rather than literal text.
                    Assert.Equal("John", properties[ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_FIRST")].GetValue(grid.SelectedObject));
                    Assert.Equal(ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL"),
                        properties[ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_FIRST")].Category);

                    // Switching to the first contact fills the attachment tab with its one
                    // attachment, listed by file name.
                    control.SetObjectToView(Contacts()[0]);
                    DataGridView attachments = Ui.All<DataGridView>(preview.Show(preview.View<AttachmentView>())).Single();
                    Assert.Equal("cv.txt", attachments.Rows.Cast<DataGridViewRow>().Single().Cells["ATTACHMENT_NAME"].Value);
                }
            });
        }
    }
}
