/*
 * Turns contact items into rows of one contacts DataTable that the presenter keeps for its whole
 * life. The constructor loads the empty schema from DataStore. AddContact creates a row against
 * that schema, and GetContactRow copies the contact's fields and attachment icon into it. The row
 * is added to the table only after the copy succeeds, so a failed copy leaves the table unchanged.
 * Every call returns the same table instance, so callers share it and see all rows added so far.
 */
using System;
using System.Data;
using CDT.SysMessagingItems;
using System.Windows.Forms;
using System.Security.AccessControl;


namespace GalneVan.Widgets.BriroNex.Contacts
{
    public class ContactPresenter
    {
        private string CLASS_NAME;

        /// <summary>
        /// Shared table that every AddContact call appends to. Its columns come from
        /// DataStore.GetEmptyContactsFieldsDT and must include every column GetContactRow writes,
        /// or the row indexer throws.
        /// </summary>
        internal DataTable ContactDT;


        /// <summary>
        /// Starts with the empty contacts schema, so the first AddContact already has columns to
        /// build a row against.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ContactPresenter()
        {
            CLASS_NAME = "ContactPresenter";
            ContactDT = null;

            if (ContactDT == null)
            {
                ContactDT = DataStore.GetEmptyContactsFieldsDT();
            }
        }  
        #region Contact Details

        /// <summary>
        /// Returns the shared table whether or not the add worked. On failure the error is logged,
        /// contactRow comes back null and no row is added, because GetContactRow rethrows before
        /// Rows.Add runs. Callers test contactRow to tell the two cases apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable AddContact(ContactItem ContactObj, out DataRow contactRow, ImageList p_objImageList)
        {
            string METHOD_NAME = "AddContact";
            contactRow = null;
            try
            {
                
                // Rebuilds the empty schema if other code in the assembly has set the internal
                // table to null.
                if (ContactDT == null)
                    ContactDT = DataStore.GetEmptyContactsFieldsDT();


                // NewRow gives a detached row with the table's columns, and it is not part of Rows
                // until the Add below.
                contactRow = ContactDT.NewRow();
                GetContactRow(ContactObj, ref contactRow, p_objImageList);
             
                ContactDT.Rows.Add(contactRow);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
                contactRow = null;
            }
            return ContactDT;
        }

        /// <summary>
        /// Fills a row that already carries the contacts columns from one contact. Any failure is
        /// logged and rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetContactRow(ContactItem p_objContact, ref DataRow contactRow, ImageList p_objImageList)
        {
            string METHOD_NAME = "AddContact";
            try
            {
                // Setting up the check box
                contactRow["CheckBox"] = false;

                // Setting up the Attachment Flag
                if (p_objContact.Attachments != null && p_objContact.Attachments.Count > 0)
                {
                    // Both the icon and the boolean flag are set, so the grid can show an image
                    // while code tests HasAttachment. A null Attachments list counts as no
                    // attachments.
                    contactRow["IsAttachment"] = p_objImageList.Images["Attachment"];
                    contactRow["HasAttachment"] = true;
                }
                else
                {
                    contactRow["IsAttachment"] = p_objImageList.Images["Empty"];
                    contactRow["HasAttachment"] = false;
                }                

                // Setting up the Contact details
                if (string.IsNullOrEmpty(p_objContact.FullName))
                {
                    // When FullName is empty, joins Title, FirstName, MiddleName, LastName and
                    // Suffix with single spaces, skipping empty parts. Trim removes the leading
                    // space left when Title is empty: Title empty, FirstName "Jo" and LastName
                    // "Lee" give " Jo Lee", stored as "Jo Lee". If all parts are empty, an empty
                    // string is stored.
                    string Name = "";
                    if (!string.IsNullOrEmpty(p_objContact.Title))
                        Name += p_objContact.Title;

                    if (!string.IsNullOrEmpty(p_objContact.FirstName))
                        Name += " " + p_objContact.FirstName;

                    if (!string.IsNullOrEmpty(p_objContact.MiddleName))
                        Name += " " + p_objContact.MiddleName;

                    if (!string.IsNullOrEmpty(p_objContact.LastName))
                        Name += " " + p_objContact.LastName;

                    if (!string.IsNullOrEmpty(p_objContact.Suffix))
                        Name += " " + p_objContact.Suffix;

                    contactRow["FullName"] = Name.Trim();
                }
                else
                {
                    contactRow["FullName"] = p_objContact.FullName;
                }
                contactRow["Company"] = p_objContact.CompanyName;
                contactRow["Designation"] = p_objContact.JobTitle;

                contactRow["EmailAddress1"] = p_objContact.Email1Address;
                contactRow["EmailAddress2"] = p_objContact.Email2Address;
                contactRow["EmailAddress3"] = p_objContact.Email3Address;
                contactRow["HomePhone1"] = p_objContact.HomeTelephoneNumber;
                contactRow["BusinessPhone1"] = p_objContact.BusinessTelephoneNumber;
                contactRow["MobilePhone1"] = p_objContact.MobileTelephoneNumber;

                

                contactRow["ContactID"] = p_objContact.Contact_ID;
                // A null Contact_ID or m_objFolderID throws here, and the catch rethrows it, so
                // the contact gets no row.
                contactRow["FolderIDString"] = p_objContact.Contact_ID.m_objFolderID.GetUniqueFolderID();
                contactRow["UniqueContactID"] = p_objContact.Contact_ID.GetUniqueID();
                
            }
            catch (Exception ex)
            {
                  MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
                  throw;// the caller adds no half-filled row
            }
            finally
            {
                p_objContact = null;
            }
        }       
        #endregion
    }
}
