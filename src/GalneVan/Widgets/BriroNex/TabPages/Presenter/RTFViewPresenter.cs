/*
 * Supplies a mail's RTF body to an RTF view through its override of
 * MailViewPresenter.InitViewDetails, returning the Mail's RTFBody text, or an empty string when
 * there is none.
 */
using System;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class RTFViewPresenter : MailViewPresenter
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
        public RTFViewPresenter()
        {
            CLASS_NAME = "RTFViewPresenter";
            try
            {
                // The runtime type name replaces the literal, which is used only if that lookup
                // fails.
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
        /// Never returns null. A null argument, a null RTFBody, or an argument that is not a Mail
        /// all yield an empty string; in the last case the cast throws and the exception is logged.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            string strRTFContents = string.Empty;
            Mail objMail = null;
            try
            {
                objMail = (Mail)p_objectToView;
                if (objMail != null && null != objMail.RTFBody)
                    strRTFContents = objMail.RTFBody;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                objMail = null;
            }
            return strRTFContents;
        }
        #endregion
    }
}
