/*
 * Builds the display model for an ordinary mail item. InitViewDetails picks one body form, adds
 * From, To, CC, BCC, Subject and date headers, each with the highlight tokens for that field, and
 * lists attachments under names made fit for saving. GetToken merges the tokens for a field with
 * those stored under the empty key. When the view asks for an attachment's bytes,
 * MailControl_EventGetSelectedAttachmentData resolves the tag through m_OnRequestItem and returns
 * data only for attachments that are not embedded.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;




namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class NormalMailViewPresenter : MailViewPresenter
    {

        private string CLASS_NAME = "NormalMailViewPresenter";      
        /// <summary>
        /// Name given to an attachment that has neither a FileName nor a DisplayName.
        /// </summary>
        private String m_defaultFileName = "Untitled";        
      
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NormalMailViewPresenter()
        {             
            try
            { 
                // Replaces the initial name with the runtime type name, so a derived class logs
                // under its own name. The initial value is used only if this lookup throws.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            { 
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex); 
            }
        }
             
      
        /// <summary>
        /// Returns null when the object is null or is not a Mail, in which case the cast throws and
        /// is logged. Otherwise it returns a filled NormalMailViewDetails. Attachment errors are
        /// caught separately, so a bad attachment list still returns the body and headers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        { 
            NormalMailViewDetails viewDetails = null;
            ArrayList attachmentArrayList = null;
            String displayHead = null;
            CDT.SysMessagingItems.Mail mailObj;
            Dictionary<String, CoreDataTree.UI.MailPreview.HighlightTokens[]> highlightTokens = null;
             try
            {
                mailObj = (CDT.SysMessagingItems.Mail)p_objectToView;
                if (null == mailObj)
                { 
                    return viewDetails;
                }

                viewDetails = new NormalMailViewDetails();
                highlightTokens = m_OnGetHighlightTokens();
                
                
                displayHead = string.Empty;
                
                // Body precedence is HTML from ProcessHTMLBody, then RTFBody, then Body, then
                // BodyPrefix converted by m_GetHighlightedHtmlBody, and only the first non-empty
                // one is added. HTML bodies get null tokens, while RTF and plain text get the
                // "Body" tokens. If all four are empty, no body is added.
                displayHead = ProcessHTMLBody(mailObj);
                if (false == string.IsNullOrEmpty(displayHead))
                {
                    viewDetails.AddBodyDetails(displayHead, CoreDataTree.UI.MailPreview.MailControl.BodyType.HtmlText, null);
                }
                else if (false == string.IsNullOrEmpty(mailObj.RTFBody))
                {
                    displayHead = mailObj.RTFBody;
                    viewDetails.AddBodyDetails(displayHead, CoreDataTree.UI.MailPreview.MailControl.BodyType.RichText, GetToken(highlightTokens, "Body"));
                }
                else if (false == string.IsNullOrEmpty(mailObj.Body))
                {
                    displayHead = mailObj.Body;
                    viewDetails.AddBodyDetails(displayHead, CoreDataTree.UI.MailPreview.MailControl.BodyType.PlainText, GetToken(highlightTokens, "Body"));
                }
                else if (false == string.IsNullOrEmpty(mailObj.BodyPrefix))
                {
                    displayHead = m_GetHighlightedHtmlBody(mailObj.BodyPrefix);
                    viewDetails.AddBodyDetails(displayHead, CoreDataTree.UI.MailPreview.MailControl.BodyType.HtmlText, null);
                }
               
                // From falls back to SenderName, but the tokens looked up are the
                // "SenderEmailAddress" ones either way.
                displayHead = mailObj.SenderEmailAddress;
                if (string.IsNullOrEmpty(displayHead))
                {
                    displayHead = mailObj.SenderName;
                }
                viewDetails.AddHeaderDetails(CoreDataTree.UI.MailPreview.MailControl.AttributeName.From, displayHead, GetToken(highlightTokens, "SenderEmailAddress"));
                
                displayHead = mailObj.To;
                viewDetails.AddHeaderDetails(CoreDataTree.UI.MailPreview.MailControl.AttributeName.To, displayHead, GetToken(highlightTokens, "To"));

                displayHead = mailObj.CC;
                viewDetails.AddHeaderDetails(CoreDataTree.UI.MailPreview.MailControl.AttributeName.CC, displayHead, GetToken(highlightTokens, "CC"));

                displayHead = mailObj.BCC;
                viewDetails.AddHeaderDetails(CoreDataTree.UI.MailPreview.MailControl.AttributeName.BCC, displayHead, GetToken(highlightTokens, "BCC"));

                displayHead = mailObj.Subject;
                viewDetails.AddHeaderDetails(CoreDataTree.UI.MailPreview.MailControl.AttributeName.Subject, displayHead, GetToken(highlightTokens, "Subject"));
                // A SentOn of DateTime.MinValue counts as unset, and the received time is shown
                // instead. Both are formatted with DateTime.ToString in the current culture.
                if (DateTime.MinValue != mailObj.SentOn)
                    displayHead = mailObj.SentOn.ToString();
                else
                    displayHead = (mailObj.ReceivedDateTime).ToString();
                viewDetails.AddHeaderDetails(CoreDataTree.UI.MailPreview.MailControl.AttributeName.SentOn, displayHead, GetToken(highlightTokens, "SentOn"));
              

                attachmentArrayList = mailObj.Attachments;
                 try
                 {
                     AddAttachments(attachmentArrayList, ref viewDetails);
                 }
                 catch (Exception exception)
                 {
                     MainUserControl.LogError(CLASS_NAME, "InitViewDetails error while copying attachments list.", exception);
                 }
                 finally
                 {
                     attachmentArrayList = null; ;
                 }
                 
                return viewDetails;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                mailObj = null;
                attachmentArrayList = null;
            }
            return viewDetails;
        }

        /// <summary>
        /// Tokens under the empty key apply to every field and come first, followed by those for
        /// p_tokenName. For example, {"": [a], "To": [b]} gives [a, b] for "To" and [a] for "CC".
        /// Never returns null: a null dictionary gives an empty array, and an error returns
        /// whatever was gathered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CoreDataTree.UI.MailPreview.HighlightTokens[] GetToken(Dictionary<String, CoreDataTree.UI.MailPreview.HighlightTokens[]> p_highlightTokens, String p_tokenName)
        {
            List<CoreDataTree.UI.MailPreview.HighlightTokens> tokens = new List<CoreDataTree.UI.MailPreview.HighlightTokens>();
            try
            {
                if (null != p_highlightTokens)
                {
                    if (p_highlightTokens.ContainsKey(""))
                        tokens.AddRange(p_highlightTokens[""]);
                    if (p_highlightTokens.ContainsKey(p_tokenName))
                        tokens.AddRange(p_highlightTokens[p_tokenName]);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetToken", ex);
            }
            finally
            {
                p_highlightTokens = null;
                p_tokenName = null;
            }
            return tokens.ToArray();
        }

        /// <summary>
        /// Resolves the view's attachment tag through m_OnRequestItem and returns the attachment's
        /// AsArray bytes. Returns null for embedded attachments and for an unresolved tag, and also
        /// when the item is not an Attachment, since the cast throws and is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Byte[] MailControl_EventGetSelectedAttachmentData(Object p_selectedAttachmentTag)
        {
            CDT.SysMessagingItems.Attachment selectedAttachment = null;
            Byte[] selectedAttachmentByteArray = null;
            try
            {
                selectedAttachment = (CDT.SysMessagingItems.Attachment)m_OnRequestItem(p_selectedAttachmentTag);
                if (selectedAttachment != null)
                {
                    if (!selectedAttachment.IsEmbeded)
                    {
                        selectedAttachmentByteArray = selectedAttachment.AsArray;
                    }
                    else
                    {
                        selectedAttachmentByteArray = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "MailControl_EventGetSelectedAttachmentData", ex);
            }
            finally
            {
                p_selectedAttachmentTag = null;
                selectedAttachment = null;
            }
            return selectedAttachmentByteArray;
        }

        /// <summary>
        /// Adds one entry per non-null attachment in list order, using Attachment_ID as the tag and
        /// no colour. The name is FileName, else DisplayName, else "Untitled", and that choice is
        /// written back into the attachment object, so later readers see it too. A failure on one
        /// attachment skips only that attachment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddAttachments(ArrayList p_attachmentsArrayList, ref NormalMailViewDetails p_viewDetails)
        {
            CDT.SysMessagingItems.Attachment attachment = null;
            try
            {
                if (p_attachmentsArrayList != null && p_attachmentsArrayList.Count > 0)
                {
                    for (int i = 0; i < p_attachmentsArrayList.Count; i++)
                    {
                        try
                        {
                            if (null != p_attachmentsArrayList[i])
                            {
                                string _fileName = null;
                                attachment = (CDT.SysMessagingItems.Attachment)p_attachmentsArrayList[i];
                                if (string.IsNullOrEmpty(attachment.FileName))
                                {
                                    if (string.IsNullOrEmpty(attachment.DisplayName))
                                        attachment.FileName = m_defaultFileName;
                                    else
                                        attachment.FileName = attachment.DisplayName;
                                }                                

                             
                                // Trailing NUL characters are stripped, and the stripped name is
                                // also written back to the attachment.
                                attachment.FileName = attachment.FileName.TrimEnd(new char[] { '\0' });

                                // For embedded items, the cleaned name gets ".eml" when there is
                                // no extension. Otherwise the extension is appended unless the
                                // name already ends with it, compared case-sensitively. For
                                // example, "Minutes" with no extension gives "Minutes.eml", and
                                // "Plan" with ".msg" gives "Plan.msg".
                                if (attachment.IsEmbeded)
                                {
                                    String str1 = attachment.FileName;
                                    str1 = base.RemoveInvalidCharsFromFileName(str1);
                                    String str2 = attachment.FileName;
                                    str2 = base.RemoveInvalidCharsFromFileName(str2);
                                    if (string.IsNullOrEmpty(attachment.Extension))
                                    {
                                        _fileName = str2 + ".eml";
                                    }
                                    else
                                    {
                                        if (str1.EndsWith(attachment.Extension))
                                        {
                                            _fileName = str1;
                                        }
                                        else
                                        {
                                            _fileName = str1 + attachment.Extension;
                                        }
                                    }
                                }
                                else
                                {
                                    // For other attachments, the extension is appended first and
                                    // the whole name cleaned afterwards, the reverse of the
                                    // embedded branch. For example, "report" with ".pdf" becomes
                                    // "report.pdf" before cleaning.
                                    _fileName = attachment.FileName;
                                    if (!string.IsNullOrEmpty(attachment.Extension))
                                    {
                                        if (!attachment.FileName.EndsWith(attachment.Extension))
                                        {
                                            _fileName = attachment.FileName + attachment.Extension;
                                        }
                                    }
                                    _fileName = RemoveInvalidCharsFromFileName(_fileName);
                                }
                                p_viewDetails.AddAttachmentDetails(_fileName, attachment.Attachment_ID, false, Color.Empty);
                                attachment = null;

                            }
                        }
                        catch (Exception exception)
                        {
                            MainUserControl.LogError(CLASS_NAME, "AddAttachments, While adding attahments-for", exception);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachments", ex);
            }
            finally
            {
                p_attachmentsArrayList = null;
            }
        }

    }
}
