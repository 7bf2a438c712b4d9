/*
 * Builds a CustomPropertyGridClass that describes one Mail for a property grid, through its
 * override of InitViewDetails. Each row's label, category and description come from
 * ResourceFetcher keys. The value comes from the Mail, either directly, through Convert.ToString,
 * or through helpers that turn flags into Yes or No text and importance numbers into words. After
 * the fixed rows, every Internet header stored on the mail is appended under a literal category.
 * Errors are logged, never thrown, and the method returns whatever grid was built up to that
 * point.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.ItemViewUserControls;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class MailPropertyViewPresenter : ViewPresenter
    {
        #region Member Variables
        /// <summary>
        /// Contains the name of the class
        /// </summary>
        private string CLASS_NAME;
        #endregion

        #region Constructor
        /// <summary>
        /// Parameterless constructor of class.
        /// </summary>
        public MailPropertyViewPresenter()
        {
            CLASS_NAME = "MailPropertyViewPresenter";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", e);
            }
        }
        #endregion

        #region Public Events
        #endregion

        #region Internal and Private methods
        /// <summary>
        /// Returns null when the argument is null, because no grid is created, or when it is not a
        /// Mail, because the cast throws and is logged. If a later step throws, the rows added so
        /// far are still returned, because the grid is assigned before any row is added.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            Mail objMail = null;
            string strPropertyname = "";
            string strCategory = "";
            string strDesc = "";
            CustomProperty custProperty = null;
            CustomPropertyGridClass propertyGridClass = null;
            try
            {
                objMail = (Mail)p_objectToView;
                if (objMail != null)
                {
                    propertyGridClass = new CustomPropertyGridClass();
                    // Every row follows the same pattern: fetch the display name, category and
                    // description by resource key, build a CustomProperty from the mail value with
                    // the two true flags, then add it. Rows are added in the order written here.
                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGHEADERID");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGHEADERID");
                    // The message ID, class, MD5, recipients, sender fields, subject and bodies
                    // are passed exactly as they are on the Mail, with no conversion.
                    custProperty = new CustomProperty(strPropertyname, objMail.InternetMessageID, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGCLASS");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGCLASS");
                    custProperty = new CustomProperty(strPropertyname, objMail.MessageClass, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGSIZE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGSIZE");
                    // Size and the two dates below go through Convert.ToString, so they are
                    // formatted with the current culture, and a null value gives an empty string.
                    custProperty = new CustomProperty(strPropertyname, Convert.ToString(objMail.Size), true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_MD5");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MD5");
                    custProperty = new CustomProperty(strPropertyname, objMail.MD5, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_RECEIVED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_DATES");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_RECEIVED");
                    custProperty = new CustomProperty(strPropertyname, Convert.ToString(objMail.ReceivedDateTime), true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_SENT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_DATES");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SENT");
                    custProperty = new CustomProperty(strPropertyname, Convert.ToString(objMail.SentOn), true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_DELETED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_DELETED");
                    // The deleted, has-attachment and read rows hold Yes or No text from the
                    // helper methods below, not the raw values.
                    custProperty = new CustomProperty(strPropertyname, IsMailDeleted(objMail), true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_ENCRYPTED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_ENCRYPTED");
                    // The encrypted row is always added with an empty value; nothing on the mail
                    // is read for it.
                    custProperty = new CustomProperty(strPropertyname, "", true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_HASATTACHMENT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HASATTACHMENT");
                    custProperty = new CustomProperty(strPropertyname, HasAttachments(objMail), true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_IMPOERTANCE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_IMPORTANCE");
                    // GetImportanceString maps importance to Low, Normal or High; any other number
                    // leaves the value empty.
                    custProperty = new CustomProperty(strPropertyname, GetImportanceString(objMail.Importance), true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_READ");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_READ");
                    custProperty = new CustomProperty(strPropertyname, IsMailRead(objMail), true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_TO");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_RECEPIENTS");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_TO");
                    custProperty = new CustomProperty(strPropertyname, objMail.To, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    // The sender address and name appear under both the represent-sender and the
                    // sender-detail categories. Within sender-detail, the address appears twice,
                    // under the FROM and the EMAIL labels.
                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_REPRESENTSENDER");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_EMAIL");
                    custProperty = new CustomProperty(strPropertyname, objMail.SenderEmailAddress, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_NAME");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_REPRESENTSENDER");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_NAME");
                    custProperty = new CustomProperty(strPropertyname, objMail.SenderName, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_FROM");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_FROM");
                    custProperty = new CustomProperty(strPropertyname, objMail.SenderEmailAddress, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_NAME");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_NAME");
                    custProperty = new CustomProperty(strPropertyname, objMail.SenderName, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_ADDRESSTYPE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_ADDRESSTYPE");
                    custProperty = new CustomProperty(strPropertyname, objMail.SenderEmailType, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_EMAIL");
                    custProperty = new CustomProperty(strPropertyname, objMail.SenderEmailAddress, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SUBJECT");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SUBJECT");
                    custProperty = new CustomProperty(strPropertyname, objMail.Subject, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    // The plain, RTF and HTML bodies are each passed whole as row values.
                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_BODY");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_BODY");
                    custProperty = new CustomProperty(strPropertyname, objMail.Body, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_RTF");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_RTF");
                    custProperty = new CustomProperty(strPropertyname, objMail.RTFBody, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);
                    



                    strPropertyname = ResourceFetcher.GetString("MAILLIST_PROPERTY_HTML");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HTML");
                    custProperty = new CustomProperty(strPropertyname, objMail.HTMLBody, true, true, strCategory, strDesc);
                    propertyGridClass.Add(custProperty);

                    // Each header key maps to a list of values; a null or empty list adds no row.
                    Dictionary<string, System.Collections.ArrayList> m_dictInetProps = objMail.m_dictInternetHeaderProps;
                    if (m_dictInetProps != null && m_dictInetProps.Count > 0)
                    {
                        foreach (KeyValuePair<string, System.Collections.ArrayList> pair in m_dictInetProps)
                        {
                            System.Collections.ArrayList arrInter = pair.Value;
                            if (arrInter != null && arrInter.Count > 0)
                            {
                                // A key with several values becomes one row per non-null value,
                                // named key_1, key_2 and so on, counting only non-null entries;
                                // e.g. Received with [a, null, b] gives Received_1 = a and
                                // Received_2 = b. The row name also serves as its description.
                                if (arrInter.Count > 1)
                                {
                                    int cnt = 0;
                                    for (int index = 0; index < arrInter.Count; index++)
                                    {
                                        if (arrInter[index] != null)
                                        {
                                            cnt = cnt + 1;
                                            custProperty = new CustomProperty(pair.Key + "_" + cnt, arrInter[index], true, true, "Internet Header Details", pair.Key + "_" + cnt);
                                            propertyGridClass.Add(custProperty);
                                        }
                                    }
                                }
                                else
                                {
                                    // A key with exactly one value keeps its plain name and is
                                    // added only when propertyGridClass.Contains does not report
                                    // it as already present; the single value is used even when it
                                    // is null.
                                    custProperty = new CustomProperty(pair.Key, pair.Value[0], true, true, "Internet Header Details", pair.Key);
                                    if (!propertyGridClass.Contains(custProperty))
                                        propertyGridClass.Add(custProperty);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                objMail = null;
                strPropertyname = null;
                strCategory = null;
                strDesc = null;
                custProperty = null;
            }
            // propertyGridClass is not cleared in the finally block, so the caller receives it.
            return propertyGridClass;
        }
        /// <summary>
        /// Returns Yes when IsDeleted converts to text equal to true in any case, and No for any
        /// other text or an empty conversion. A null mail throws inside the try, which is logged
        /// and yields an empty string.
        /// </summary>
        private string IsMailDeleted(Mail p_objMail)
        {
            string strMailDeleted = string.Empty;
            try
            {
                string strIsDeleted = Convert.ToString(p_objMail.IsDeleted);
                if (!string.IsNullOrEmpty(strIsDeleted))
                {
                    if (strIsDeleted.ToLower() == "true")
                    {
                        strMailDeleted = "Yes";
                    }
                    else
                    {
                        strMailDeleted = "No";
                    }
                }
                else
                {
                    strMailDeleted = "No";
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsMailDeleted", ex);
            }
            return strMailDeleted;
        }

        /// <summary>
        /// Yes when the Attachments list exists and has at least one entry, No when it is null or
        /// empty, and an empty string for a null mail.
        /// </summary>
        private string HasAttachments(Mail p_objMail)
        {
            string strHasAttachment = string.Empty;
            try
            {
                if (p_objMail != null)
                {
                    System.Collections.ArrayList objAttsList = p_objMail.Attachments;
                    if (objAttsList != null && objAttsList.Count > 0)
                    {
                        strHasAttachment = "Yes";
                    }
                    else
                    {
                        strHasAttachment = "No";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "HasAttachments", ex);
            }
            return strHasAttachment;
        }

        /// <summary>
        /// Inverts UnRead: text equal to true in any case gives No, anything else gives Yes, and a
        /// null mail gives an empty string.
        /// </summary>
        private string IsMailRead(Mail p_objMail)
        {
            string strMailStatus = string.Empty;
            try
            {
                if (p_objMail != null)
                {
                    string objIsMailRead = p_objMail.UnRead.ToString();
                    if (!string.IsNullOrEmpty(objIsMailRead))
                    {
                        if (objIsMailRead.ToLower() == "true")
                        {
                            strMailStatus = "No";
                        }
                        else
                        {
                            strMailStatus = "Yes";
                        }
                    }
                    else
                    {
                        strMailStatus = "Yes";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsMailRead", ex);
            }
            return strMailStatus;
        }
        /// <summary>
        /// Compares the number's text against 0, 1 and 2 to return Low, Normal and High; any other
        /// value, such as 3 or -1, returns an empty string.
        /// </summary>
        internal string GetImportanceString(int p_Importance)
        {
            string strImpotanceString = string.Empty;
            try
            {
                switch (p_Importance.ToString())
                {
                    case "0":
                        strImpotanceString = "Low";
                        break;
                    case "1":
                        strImpotanceString = "Normal";
                        break;
                    case "2":
                        strImpotanceString = "High";
                        break;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetImportanceString", ex);
            }
            return strImpotanceString;
        }
        #endregion
    }
}
