/*
 * Supplies the HTML shown for a mail message: InitViewDetails casts the object to Mail and returns
 * its HTMLBody, or, when that is null or empty, the text built by GetHtmlBodyFromByteArr.
 */
#region USING...

using System;
using CDT.SysMessagingItems;


#endregion

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class HTMLViewPresenter : MailViewPresenter
    {
        #region DECLARATION...

        /// <summary>
        /// Source label for error logs; the constructor replaces the literal with the runtime type
        /// name, so subclasses log under their own name.
        /// </summary>
        private string CLASS_NAME;

        #endregion DECLARATION...

        #region CONSTRUCTOR...
        public HTMLViewPresenter()
        {
            CLASS_NAME = "HexViewPresenter";

            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion CONSTRUCTOR...

        #region METHOD DEFINITION...
        #region INTERNAL METHODS...

        #region METHOD INHERETED FROM ViewPresenter (Overriding)

        /// <summary>
        /// Returns an empty string when the object is null; a non-Mail object makes the cast throw,
        /// which is logged, and an empty string is returned as well.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            string strBody = string.Empty;
            Mail message = null;
            try
            {
                message = ((Mail)p_objectToView);
                if (null != message)
                {
                    if (!string.IsNullOrEmpty(message.HTMLBody))
                    {
                        strBody = message.HTMLBody;
                    }
                    else
                    {
                        strBody = this.GetHtmlBodyFromByteArr(message);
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
                message = null;
            }

            return strBody;
        }

        #endregion METHOD INHERETED FROM ViewPresenter (Overriding)

        #endregion INTERNAL METHODS...
        #endregion METHOD DEFINITION...
    }
}
