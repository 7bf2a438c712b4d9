/*
 * Builds a property-grid model describing one contact. InitViewDetails casts the object it is
 * given to ContactItem. For each shown field it looks up a display name, category and description
 * through ResourceFetcher, then adds a CustomProperty with the field's value to a new
 * CustomPropertyGridClass. The grid is returned typed as object to fit the ViewPresenter override.
 * Failures are logged under the class name set in the constructor, and the method returns whatever
 * was built so far, or null.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CDT.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Provides the contact-specific InitViewDetails for the ViewPresenter base.
    /// </summary>
    internal class ContactPropertyViewPresenter : ViewPresenter
    {

        #region INTIALIZATIONS

        /// <summary>
        /// Used only as the class label in error logs.
        /// </summary>
        string CLASS_NAME = "";

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// ContactPropertyViewPresenter Constructor
        /// </summary>
        
        public ContactPropertyViewPresenter()
        {
            // A literal name is set first, so the catch below has a label even if the type-name
            // lookup fails.
            this.CLASS_NAME = "ContactPropertyViewPresenter";

            try
            {
                // GetType() gives the runtime type, so a subclass instance would log under its own
                // name.
                this.CLASS_NAME = Convert.ToString(this.GetType().Name);

            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", exp);
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// InitViewDetails
        /// </summary>
        /// <param name="p_objectToView"></param>
        /// <returns></returns>
        
        internal override object InitViewDetails(object p_objectToView)
        {
            //Create Instance of ContactItem
            
            ContactItem objContactItem = null;

            CustomPropertyGridClass objPropertyGrid = null;

            try
            {
                // A non-ContactItem argument throws InvalidCastException here; it is logged and
                // null is returned. A null argument passes the cast and falls to the null check.
                objContactItem = (ContactItem)p_objectToView;

                // With a null contact no grid is created, and the method returns null.
                if (objContactItem != null)
                {
                    //Create Object of CustomPropertyGridClass

                    objPropertyGrid = new CustomPropertyGridClass();

                    //Intialize Strings

                    string strDisplayName = "";
                    // These three strings are reused for every row; each block overwrites all
                    // three before building its CustomProperty, so their values never carry over
                    // between rows.
                    string strCatgName = "";
                    string strDescription = "";

                    //Create CustomProperty instance

                    CustomProperty objProperty = null;

                    //Message Type

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSGCLASS");
                    // The category key groups rows; several rows share the same key, such as the
                    // date and home ones.
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_ADDINFO");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSGCLASS");

                    // Each CustomProperty gets the display name, the value, two true flags, then
                    // category and description in that order; every row below passes the same two
                    // flags.
                    objProperty = new CustomProperty(strDisplayName,
                        objContactItem.MessageClass, true, true, strCatgName, strDescription);

                    // Rows go to the grid in the order of these Add calls.
                    objPropertyGrid.Add(objProperty);

                    //Created Time Date Stamp

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_CREATIONDATE");
                    // The creation, sent and received rows all use the same dates category key.
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_CREATIONDATE");

                    // The date is turned into text with Convert.ToString before the grid gets it,
                    // so the grid holds a string.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.CreationTime), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Sent Date Stamp

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENTDATE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENTDATE");


                    // The sent time is read from SentOn even though the item is a contact.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.SentOn), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Received Date Stamp
                    
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_RECEIVEDDATE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_RECEIVEDDATE");

                    // Received time comes from ReceivedTime and shares the dates category with the
                    // two rows above.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.ReceivedTime), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //HomeAddress  

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEADDR");
                    // The home rows from address through postal code all share the home category
                    // key.
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEADDR");

                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.HomeAddress), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Home City     

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMECITY");

                    // City, country and state are separate rows, not part of the HomeAddress value
                    // above.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.HomeAddressCity), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Home Address Country
                    
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECOUNTRY");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMECOUNTRY");

                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.HomeAddressCountry), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Home Fax
                    
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEFAX");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEFAX");

                    // Home fax is read from HomeFaxNumber.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.HomeFaxNumber), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Home Mobile

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEMOBILE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEMOBILE");

                    // The home mobile row reads MobileTelephoneNumber, a property with no home or
                    // business prefix.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.MobileTelephoneNumber), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Home Phone

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEPHONE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEPHONE");

                    // HomeTelephoneNumber is the value for the home phone row; the "other" phone
                    // comes later from OtherTelephoneNumber.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.HomeTelephoneNumber), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Home State
                    
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMESTATE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMESTATE");

                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.HomeAddressState), true, true, strCatgName, strDescription);

                    objPropertyGrid.Add(objProperty);

                    //Home Webpage

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEWEBSITE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEWEBSITE");

                    // The home website row is filled from WebPage, while the work website row
                    // below uses BusinessHomePage.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.WebPage), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Home Zip

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEZIP");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEZIP");

                    // The home postal code is the last row of the home group.
                    objProperty = new CustomProperty(strDisplayName,
                        Convert.ToString(objContactItem.HomeAddressPostalCode), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Has Attachments     

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_ATTACH");
                    // The attachment, read and importance rows share the message-flag category
                    // key.
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_ATTACH");

                    // Defaults to "NO"; "YES" only when Attachments is non-null and holds at least
                    // one entry.
                    string strHasAttachments = "NO";
                    if (objContactItem.Attachments != null && objContactItem.Attachments.Count > 0)
                        strHasAttachments = "YES";

                    objProperty = new CustomProperty(strDisplayName, strHasAttachments, true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Is Read Receipt

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_READ");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_READ");

                    string strHasReadReceipt = "NO";
                    // The shown value is the inverse of UnRead: an unread item shows "NO" and a
                    // read one shows "YES".
                    if (objContactItem.UnRead)
                        strHasReadReceipt = "NO";
                    else
                        strHasReadReceipt = "YES";

                    objProperty = new CustomProperty(strDisplayName, strHasReadReceipt, true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Importance Attached/or not Attached     

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_IMP");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_IMP");

                    // Importance is passed as it is, with no Convert.ToString call, so the grid
                    // gets its native value.
                    objProperty = new CustomProperty(strDisplayName, objContactItem.Importance, true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Notes

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_NOTES");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_NOTES");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_NOTES");

                    // Notes are taken from the item's Body text.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.Body), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Other email address

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_OTHEREMAIL");
                    // The other-email and other-phone rows share the "other" category key.
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_OTHER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_OTHEREMAIL");

                    objProperty = new CustomProperty(strDisplayName, "", true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Other telephone number

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_OTHERPHONE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_OTHER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_OTHERPHONE");

                    // The other phone number comes from OtherTelephoneNumber, separate from the
                    // home and business numbers.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.OtherTelephoneNumber), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Home Personal email address

                    string szPersonalEmailAddress = "";
                    // Up to three addresses are joined with "; " separators, skipping null or
                    // empty ones. For example, Email1 empty, Email2 "x" and Email3 "y" give "x;
                    // y". If all three are empty, the value is "".
                    if (!String.IsNullOrEmpty(objContactItem.Email1Address))
                        szPersonalEmailAddress += objContactItem.Email1Address;

                    if (!String.IsNullOrEmpty(objContactItem.Email2Address))
                        szPersonalEmailAddress += (szPersonalEmailAddress.Length > 0 ? "; " : "") + objContactItem.Email2Address;

                    if (!String.IsNullOrEmpty(objContactItem.Email3Address))
                        szPersonalEmailAddress += (szPersonalEmailAddress.Length > 0 ? "; " : "") + objContactItem.Email3Address;

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_EMAILS");
                    // The personal email and name rows share the personal category key.
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_EMAILS");

                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(szPersonalEmailAddress), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Personal - FirstName

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_TITLE");
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_FIRST");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_FIRST");

                    // The first name is shown under the personal first-name display key set just
                    // above.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.FirstName), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Personal - MiddleName

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_MIDNAME");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_MIDNAME");

                    // Middle name sits between first and last name.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.MiddleName), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Personal - LastName

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_LASTNAME");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_LASTNAME");

                    // Last name follows the middle-name row.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.LastName), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Personal - NickName

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_NICKNAME");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_NICKNAME");

                    // Nickname is the last row in the personal group.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.NickName), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Sender
                    
                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_FROM");
                    // The three sender rows (address, address type and name) share the sender
                    // category key.
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_FROM");

                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.SenderEmailAddress), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //SenderEmailType

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_EMAILTYPE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_EMAILTYPE");

                    // SenderEmailType is shown as a string next to the sender address.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.SenderEmailType), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //SenderName

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_Name");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_Name");

                    // SenderName completes the sender group.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.SenderName), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Subject

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SUBJECT");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SUBJECT");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SUBJECT");

                    // Subject gets a category of its own.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.Subject), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Organisation

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ORG");
                    // The work rows from organisation through postal code all use the work
                    // category key.
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ORG");

                    // The organisation row shows CompanyName.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.CompanyName), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Title

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_TITLE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_TITLE");

                    // The job title row reads Title.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.Title), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - Address

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ADDR");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ADDR");

                    // Business address, city, country, state and postal code are separate rows,
                    // like the home ones.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddress), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - city

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_CITY");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_CITY");

                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddressCity), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - country

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_COUNTRY");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_COUNTRY");

                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddressCountry), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - fax

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_FAX");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_FAX");

                    // The work fax number comes from BusinessFaxNumber.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessFaxNumber), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - mobile

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_MOBILE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_MOBILE");

                    // The work mobile row reads Business2TelephoneNumber, not
                    // MobileTelephoneNumber, which feeds the home mobile row.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.Business2TelephoneNumber), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - phone

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_PHONE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_PHONE");

                    // The main work phone comes from BusinessTelephoneNumber.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessTelephoneNumber), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - state

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_STATE");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_STATE");

                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddressState), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - Webpage

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_WEB");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_WEB");

                    // The work web address comes from BusinessHomePage.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessHomePage), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);

                    //Work - zip

                    strDisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ZIP");
                    strCatgName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    strDescription = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ZIP");

                    // The business postal code is the last row added.
                    objProperty = new CustomProperty(strDisplayName, Convert.ToString(objContactItem.BusinessAddressPostalCode), true, true, strCatgName, strDescription);
                    objPropertyGrid.Add(objProperty);
                }
            }
            catch (Exception exp)
            {
                // The grid built so far is still returned after a logged failure, so callers may
                // get a partial list of rows.
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", exp);
            }

            // Returns null when the input was null or the cast failed; otherwise returns the grid.
            return objPropertyGrid;
        }

        #endregion
    }
}
