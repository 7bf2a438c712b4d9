/*
 * A fixed-size dialog whose read-only multiline text box lists one contact's details, titled with
 * the contact's full name. AssignValues keeps the object only if it is a ContactItem and renders
 * it through ChangeLanguage. DescribeContact builds the text by filling a detached row through
 * ContactPresenter, the same row shape the contact list uses, and takes every caption from
 * ResourceFetcher, so the labels follow the string resources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using CoreDataTree.UI.MailPreview;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    /// <summary>
    /// Dialog with the details of one contact.
    /// </summary>
    internal class DetailContactControl : Form
    {
        private const string CLASS_NAME = "DetailContactControl";
        private readonly TextBox m_txtDetails = new TextBox();
        private ContactItem m_contact;

        public DetailContactControl()
        {
            this.Size = new Size(420, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            m_txtDetails.Dock = DockStyle.Fill;
            m_txtDetails.Multiline = true;
            m_txtDetails.ReadOnly = true;
            m_txtDetails.ScrollBars = ScrollBars.Vertical;
            m_txtDetails.BackColor = Color.White;
            this.Controls.Add(m_txtDetails);
        }

        public void AssignValues(object p_contact, Dictionary<string, HighlightTokens[]> p_highlightTokens)
        {
            try
            {
                // Anything that is not a ContactItem leaves m_contact null, so ChangeLanguage
                // keeps the current text and title; exceptions are logged and not rethrown.
                m_contact = p_contact as ContactItem;
                ChangeLanguage(ResourceMapper.SelectedLanguage);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AssignValues", ex);
            }
        }

        public void ChangeLanguage(string p_language)
        {
            if (null == m_contact)
                return;
            m_txtDetails.Text = DescribeContact(m_contact);
            this.Text = Convert.ToString(m_contact.FullName);
        }

        /// <summary>
        /// The contact's details, a line each: the list's fields (name built as the list builds it), then its addresses.
        /// </summary>
        internal static string DescribeContact(ContactItem p_contact)
        {
            // The row comes from NewRow and is never added to the presenter's table; GetContactRow
            // fills it from the contact, given a fresh ImageList for its image column.
            ContactPresenter presenter = new ContactPresenter();
            DataRow row = presenter.ContactDT.NewRow();
            presenter.GetContactRow(p_contact, ref row, new ImageList());
            StringBuilder text = new StringBuilder();
            // The fields follow in a fixed order: name, company, designation, three e-mail
            // addresses and three phones, then the work and home addresses.
            AddLine(text, ResourceFetcher.ContactGridColDispNames.FULLNAME, Convert.ToString(row["FullName"]).Trim());
            AddLine(text, ResourceFetcher.ContactGridColDispNames.COMPANY, row["Company"]);
            AddLine(text, ResourceFetcher.ContactGridColDispNames.DESIGNATION, row["Designation"]);
            AddLine(text, ResourceFetcher.ContactGridColDispNames.EMAILADDRESS1, row["EmailAddress1"]);
            AddLine(text, ResourceFetcher.ContactGridColDispNames.EMAILADDRESS2, row["EmailAddress2"]);
            AddLine(text, ResourceFetcher.ContactGridColDispNames.EMAILADDRESS3, row["EmailAddress3"]);
            AddLine(text, ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1, row["BusinessPhone1"]);
            AddLine(text, ResourceFetcher.ContactGridColDispNames.HOMEPHONE1, row["HomePhone1"]);
            AddLine(text, ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1, row["MobilePhone1"]);
            // Address parts are joined with ", " and stripped of commas and spaces only at the
            // ends, e.g. "1 Main St", "", "", "", "" gives "1 Main St", while "", "Leeds", "", "",
            // "UK" gives "Leeds, , , UK"; null parts count as empty, and an address with no parts
            // gives no line.
            AddLine(text, ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ADDR"), string.Join(", ", new string[] {
                p_contact.BusinessAddress, p_contact.BusinessAddressCity, p_contact.BusinessAddressState,
                p_contact.BusinessAddressPostalCode, p_contact.BusinessAddressCountry }).Trim(',', ' '));
            AddLine(text, ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEADDR"), string.Join(", ", new string[] {
                p_contact.HomeAddress, p_contact.HomeAddressCity, p_contact.HomeAddressState,
                p_contact.HomeAddressPostalCode, p_contact.HomeAddressCountry }).Trim(',', ' '));
            return text.ToString();
        }

        /// <summary>
        /// Null and DBNull convert to an empty string and are skipped, so a contact with only a
        /// name and an e-mail yields two lines, each ending in a newline.
        /// </summary>
        private static void AddLine(StringBuilder p_text, string p_caption, object p_value)
        {
            string value = Convert.ToString(p_value);
            if (!string.IsNullOrEmpty(value))
                p_text.Append(p_caption).Append(": ").AppendLine(value);
        }
    }
}
