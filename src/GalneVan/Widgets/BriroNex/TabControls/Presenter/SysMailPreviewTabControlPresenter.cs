/*
 * Specializes the preview presenter so that two mail items count as the same item when both are
 * null, or when both have an ID object and those objects give equal unique IDs. The base class's
 * SetObjectToView calls CompareObjects to decide whether a newly selected item replaces the
 * current one. This equality rule therefore controls when the shown mail and the files created for
 * it are discarded.
 */
using System;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabPages.View;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    internal class SysMailPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        private string CLASS_NAME;

         /// <summary>
        /// Constructor
        /// </summary>
        public SysMailPreviewTabControlPresenter()
        {
            CLASS_NAME = "SysMailPreviewTabControlPresenter";
            try
            {
 
                CLASS_NAME = Convert.ToString(this.GetType().Name);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        protected override bool CompareObjects(object p_currentObject, object p_newObject)
        {
            string methodName = "CompareObjects";
            bool retVal = false;
            Mail objMailCurrent = null;
            Mail objMailNew = null;
            string uniqueIDCurrent = null;
            string uniqueIDNew = null;
            try
            {
                // A non-null argument that is not a Mail throws here. The catch logs the exception
                // and the method returns false, so the new object is treated as different.
                objMailCurrent = (Mail)p_currentObject;
                objMailNew = (Mail)p_newObject;
                if ((null == objMailCurrent) && (null == objMailNew))
                    retVal = true;
                // When one mail is null and the other is not, neither branch sets the result, so
                // false is returned and the selection counts as changed.
                if ((null != objMailCurrent) && (null != objMailNew))
                {
                    // Mails that lack an ID object compare as different, even if the same instance
                    // is passed twice.
                    if ((null != objMailCurrent.m_objMail_ID) && (null != objMailNew.m_objMail_ID))
                    {
                        uniqueIDCurrent = objMailCurrent.m_objMail_ID.GetUniqueID();
                        uniqueIDNew = objMailNew.m_objMail_ID.GetUniqueID();
                        // String.Compare compares case-sensitively using the current culture, and
                        // it treats two null IDs as equal.
                        if (0 == String.Compare(uniqueIDCurrent, uniqueIDNew))
                            retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, methodName, ex);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
                objMailCurrent = null;
                objMailNew = null;
                uniqueIDCurrent = null;
                uniqueIDNew = null;
            }
            return retVal;
        }

    }
}
