/*
 * Decides what the preview tabs show when the object being previewed is an attachment. When a tab
 * is selected, the view's presenter type picks the path. Mail views (property, normal, hex) and
 * contact views get the item fetched through GetItem from the attachment's ID, cast to Mail or
 * ContactItem, and loaded. Every other view falls through to the base preview behavior.
 * CompareObjects lets the base class tell whether a new attachment is the same one already shown,
 * by comparing unique ID strings.
 */
using System;

using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using CDT.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysAttachmentPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        /// <summary>
        /// Replaced in the constructor with the runtime type name, so a subclass logs under its own
        /// name.
        /// </summary>
        private readonly String CLASS_NAME = "SysAttachmentPreviewTabControlPresenter";

        public SysAttachmentPreviewTabControlPresenter()
            : base()
        {
            try
            {
                this.CLASS_NAME = Convert.ToString(GetType().Name);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }

        public override void OnTabSelected(ViewUserControl p_argument)
        {
            try
            {
                // Matching is on the exact presenter type, so a subclass of one of these
                // presenters takes the base class path.
                Type ObjType = p_argument.ObjViewPresenter.GetType();

                if (ObjType == typeof(MailPropertyViewPresenter)
                    || ObjType == typeof(NormalMailViewPresenter)
                    || ObjType == typeof(MailHexViewPresenter)
                    )
                {
                    Mail mail = null;

                    try
                    {
                        // If ObjectToView is not an Attachment or has no ID, mail stays null and
                        // the view is loaded with null. An item that is not a Mail makes the cast
                        // throw; that is logged and LoadView is skipped.
                        if (ObjectToView is Attachment && null != (ObjectToView as Attachment).Attachment_ID)
                            mail = (Mail)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);

                        p_argument.LoadView(mail);
                    }
                    catch (Exception exp)
                    {
                        MainUserControl.LogError(CLASS_NAME, "OnTabSelected", exp);
                    }
                    finally
                    {
                    }
                }
                else if (ObjType == typeof(ContactPropertyViewPresenter)
                    || ObjType == typeof(NormalContactViewPresenter)
                    )
                {
                    ContactItem contact = null;

                    try
                    {
                        // Same rule as the mail branch, with the fetched item cast to ContactItem
                        // instead.
                        if (ObjectToView is Attachment && null != (ObjectToView as Attachment).Attachment_ID)
                            contact = (ContactItem)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);

                        p_argument.LoadView(contact);
                    }
                    catch (Exception exp)
                    {
                        MainUserControl.LogError(CLASS_NAME, "OnTabSelected", exp);
                    }
                    finally
                    {
                    }
                }
                else
                {
                    base.OnTabSelected(p_argument);
                }

            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", exp);
            }
        }

        #region "CompareObjects"
        /// <summary>
        /// Returns true when both objects are null, or when both carry IDs whose GetUniqueID
        /// strings compare equal. One null side gives false. An argument that is not an Attachment
        /// makes the cast throw, which is logged and yields false.
        /// </summary>
        protected override bool CompareObjects(object p_currentObject, object p_newObject)
        {
            string funcName = "CompareObjects";
            bool retVal = false;
            Attachment CurrentObject = null;
            Attachment NewObject = null;
            string currID = null;
            string newID = null;

            try
            {
                CurrentObject = (Attachment)p_currentObject;
                NewObject = (Attachment)p_newObject;

                if (null == CurrentObject && null == NewObject)
                    retVal = true;
                if (null != CurrentObject && null != NewObject && null != CurrentObject.Attachment_ID && null != NewObject.Attachment_ID)
                {
                    currID = CurrentObject.Attachment_ID.GetUniqueID();
                    newID = NewObject.Attachment_ID.GetUniqueID();

                    // String.Compare here is case-sensitive, and two null unique IDs compare as 0,
                    // so they count as equal.
                    if (0 == String.Compare(currID, newID))
                        retVal = true;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, funcName, exp);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
                CurrentObject = null;
                NewObject = null;
                currID = null;
                newID = null;
            }

            return retVal;
        }
        #endregion
    }
}
