/*
 * Produces the raw MIME text of a mail item for display. InitViewDetails runs on the inherited
 * background worker and first writes the mail to an EML file through the inherited conversion. It
 * then loads that file with Chilkat and returns its MIME, and when loading or reading fails it
 * rebuilds MIME from the mail's own properties. The conversion updates the mail's EML path, so it
 * must run before the load.
 */
using Chilkat;
using CDT.MessagingHelper;
using CDT.SysMessagingItems;
using CoreDataTree.UI.MailPreview;
using System;
using System.Collections;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class MIMEViewPresenter: MailViewPresenter
    {
        string CLASS_NAME;
        public MIMEViewPresenter()
        {
            CLASS_NAME = "HexViewPresenter";
            try
            {
                CLASS_NAME = System.Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #region Methods

        internal override object InitViewDetails(object p_objectToView)
        {
            string l_strMimeContent = string.Empty;
            Chilkat.Email l_chkLoadEml = null;
            Mail l_objMail = null;
            
            try
            {
                // A non-Mail argument throws here and is logged, and the result stays empty.
                l_objMail = (Mail)   p_objectToView;
                if (null != l_objMail)
                {
                    /* converting the mail item to eml file */
                     ConvertEmailItemToEml(l_objMail);
                    

                    // A fresh Chilkat object is created on each call, so no state is kept between
                    // loads.
                    l_chkLoadEml = new Chilkat.Email();

                    /*Loads mimeContent to memory*/
                    bool l_blnIsLoaded = l_chkLoadEml.LoadEml(l_objMail.m_strEMLFilePath);

                    /* retrieving mimeContent from chilkat component*/
                    try
                    {
                        // Both a false load result and an exception from GetMime lead to the
                        // property-based fallback, and that fallback can return null.
                        l_strMimeContent = l_blnIsLoaded ? l_chkLoadEml.GetMime() : GetMimeContentByProperty(l_objMail);
                    }
                    catch (Exception)
                    {
                        l_strMimeContent = GetMimeContentByProperty(l_objMail);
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
                l_objMail = null;
                l_chkLoadEml = null;
            }
            return l_strMimeContent;
        }

        /// <summary>
        /// Converts item and its properties into MIME content.
        /// </summary>
        /// <param name="p_objMail">Input mail item.</param>
        /// <returns>MIME content.</returns>
        internal string GetMimeContentByProperty(Mail p_objMail)
        {
            string l_strMimeContent = null;
            try
            {
                // Throwing here sends a null mail through the logging catch, so the method returns
                // null rather than MIME.
                if (p_objMail == null)
                {
                    throw new Exception("Mail object is null.");
                }
                Chilkat.Email l_chkMimeProc = new Chilkat.Email();
                l_chkMimeProc.From = p_objMail.SenderEmailAddress;
                l_chkMimeProc.FromName = p_objMail.SenderName;
                l_chkMimeProc.FromAddress = p_objMail.SenderEmailAddress;
                l_chkMimeProc.AddMultipleTo(p_objMail.To);
                l_chkMimeProc.AddMultipleCC(p_objMail.CC);
                l_chkMimeProc.AddMultipleBcc(p_objMail.BCC);
                l_chkMimeProc.Subject = p_objMail.Subject;
                // The received time goes to the email's date and the sent time to its local date.
                l_chkMimeProc.EmailDate = p_objMail.ReceivedDateTime;
                l_chkMimeProc.LocalDate = p_objMail.SentOn;
                l_chkMimeProc.Body = p_objMail.Body;
                l_chkMimeProc.AddHtmlAlternativeBody(p_objMail.HTMLBody);

                ArrayList aAttachmentlist = p_objMail.Attachments;
                if ((aAttachmentlist != null) && (aAttachmentlist.Count > 0))
                {
                    for (int i = 0; i < aAttachmentlist.Count; i++)
                    {
                        try
                        {
                            if (aAttachmentlist[i] != null)
                            {
                                // Each non-null entry's text is used as the path of a file to
                                // attach; an entry that fails to attach is logged and the
                                // remaining ones are still added.
                                l_chkMimeProc.AddFileAttachment(aAttachmentlist[i].ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "GetMimeContentByPropertywhile adding attachments", ex);
                        }
                    }
                }

                // Any exception before this point is logged and leaves the result null.
                l_strMimeContent = l_chkMimeProc.GetMime();
                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetMimeContentByProperty", ex);
            }
            return l_strMimeContent;
        }

        #endregion Methods
    }
}
