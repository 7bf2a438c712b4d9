/*
 * A fixed-size card whose single label shows a contact's trimmed name, company, first e-mail
 * address and a phone, all read from a contact list DataRow. A double-click passes the stored
 * ContactID to OnFetchingContact and shows the returned contact in a modal DetailContactControl.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    /// <summary>
    /// A card with a contact's name, company, e-mail and phone; a double-click shows the whole contact.
    /// </summary>
    internal class ContactBusinessCard : UserControl
    {
        private const string CLASS_NAME = "ContactBusinessCard";
        private readonly Label m_lblCard = new Label();
        private object m_contactID;

        /// <summary>
        /// The handler maps a ContactID to a contact object; a null result, or no handler, means
        /// nothing is shown.
        /// </summary>
        public delegate object FetchContactObject(object p_obj);
        public event FetchContactObject OnFetchingContact;

        public ContactBusinessCard()
        {
            this.Size = new Size(220, 90);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.BackColor = Color.White;
            m_lblCard.Dock = DockStyle.Fill;
            // The label fills the whole card, so its double-click is wired as well as the card's
            // own.
            m_lblCard.DoubleClick += ContactBusinessCard_DoubleClick;
            this.DoubleClick += ContactBusinessCard_DoubleClick;
            this.Controls.Add(m_lblCard);
        }

        /// <summary>
        /// Expects a DataRow with ContactID, BusinessPhone1, MobilePhone1, FullName, Company and
        /// EmailAddress1 columns; null or DBNull values become empty lines, and the business phone
        /// falls back to the mobile phone when it is empty.
        /// </summary>
        public void InitValues(object p_dataRow)
        {
            DataRow row = (DataRow)p_dataRow;
            m_contactID = row["ContactID"];
            string phone = Convert.ToString(row["BusinessPhone1"]);
            if (string.IsNullOrEmpty(phone))
                phone = Convert.ToString(row["MobilePhone1"]);
            m_lblCard.Text = string.Join(Environment.NewLine, new string[] {
                Convert.ToString(row["FullName"]).Trim(), Convert.ToString(row["Company"]), Convert.ToString(row["EmailAddress1"]), phone });
        }

        private void ContactBusinessCard_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                object contact = null == OnFetchingContact ? null : OnFetchingContact(m_contactID);
                if (null == contact)
                    return;
                // The dialog is disposed as soon as ShowDialog returns.
                using (DetailContactControl objDetailContact = new DetailContactControl())
                {
                    objDetailContact.AssignValues(contact, null);
                    objDetailContact.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged under this class and method name and is not rethrown.
                MainUserControl.LogError(CLASS_NAME, "ContactBusinessCard_DoubleClick", ex);
            }
        }
    }
}
