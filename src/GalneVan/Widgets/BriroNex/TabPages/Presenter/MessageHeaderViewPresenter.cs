/*
 * Picks the header text a Mail shows. When its .eml path is set, the file exists and it loads
 * through Chilkat.Email, the header section of that file is returned; otherwise the stored
 * TransportMessageHeader is returned. Any other input gives null, and an exception is logged and
 * also gives null.
 */
using System;
using System.IO;
using CDT.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Gives the transport headers of a mail: read from its .eml, else its TransportMessageHeader.
    /// </summary>
    internal class MessageHeaderViewPresenter : ViewPresenter
    {
        private readonly string CLASS_NAME = "MessageHeaderViewPresenter";

        internal override object InitViewDetails(object p_objectToView)
        {
            Mail objMail = p_objectToView as Mail;
            try
            {
                if (null == objMail)
                    return null;
                if (!string.IsNullOrEmpty(objMail.m_strEMLFilePath) && File.Exists(objMail.m_strEMLFilePath))
                {
                    Chilkat.Email objEmail = new Chilkat.Email();
                    // A failed load falls through to the stored header instead of returning null.
                    if (objEmail.LoadEml(objMail.m_strEMLFilePath))
                        return objEmail.Header;
                }
                return objMail.TransportMessageHeader;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            return null;
        }
    }
}
