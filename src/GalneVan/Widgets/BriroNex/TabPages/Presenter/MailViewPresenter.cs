/*
 * Shared mail-handling steps for presenters that show a mail item. The HTML body is decoded from
 * its stored bytes with an encoding picked from the mail's code page or from the charset named in
 * the HTML. It is then passed through the highlighting callback and written back into the mail.
 * Finally the mail is exported to an EML file whose contents are copied to an .mht preview file.
 * Each step changes the Mail object it is given, so later steps read the body and EML path set by
 * earlier ones.
 */
using CDT.MessagingHelper;
using CDT.SysMessagingItems;
using CoreDataTree.UI.MailPreview;
using System;
using System.IO;
using System.Text;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal abstract class MailViewPresenter : ViewPresenter
    {
        string CLASS_NAME;

        protected MailViewPresenter()
        {
            CLASS_NAME = "MailViewPresenter";
        }

        #region Methods

        /// <summary>
        /// Procedure for converting all special char, accented char, etc.
        ///into its corresponding html entity (&...;) inorder
        ///to maintain the formatting of HtmlBody.
        /// </summary>
        /// <param name="objMail">Input Mail Item.</param>
        /// <returns>HtmlBody string, null if no HtmlBody Present or Conversion Fails.</returns>
        protected string GetHtmlBodyFromByteArr(Mail objMail)
        {
            string strHtmlStr = null;
            Encoding l_EncodedStr = null;
            try
            {
                if (objMail != null)
                {
                    if (objMail.ByteArrHtmlBody != null && objMail.ByteArrHtmlBody.Length > 0)
                    {
                        // The bytes are first read as UTF-8 only to find a charset declaration in
                        // the text; they are then decoded again with the chosen encoding.
                        string l_strStringfromByteArr = new System.Text.UTF8Encoding().GetString(objMail.ByteArrHtmlBody);

                        l_EncodedStr = getEncodingFromHtmlStr(objMail, l_strStringfromByteArr);

                        if (null != l_EncodedStr)
                            strHtmlStr = l_EncodedStr.GetString(objMail.ByteArrHtmlBody);

                        l_strStringfromByteArr = null;
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "GetHtmlBody", objException);
            }
            finally
            {
                objMail = null;
                l_EncodedStr = null;
            }
            return strHtmlStr;
        }

        private Encoding getEncodingFromHtmlStr(Mail objMail, string str)
        {
            Encoding l_Encoding = null;
            string l_CharSet = getCharSet(str);
            // The mail's code page wins when it is set, with -1 and 0 meaning unset. Otherwise a
            // charset naming unicode, or no charset at all, means UTF-8, and any other name is
            // looked up: "iso-8859-1" gives Latin-1, while an unknown name falls back to UTF-8.
            if (objMail.InternetCodepage != -1 && objMail.InternetCodepage != 0)
                l_Encoding = Encoding.GetEncoding(objMail.InternetCodepage);
            else if (l_CharSet.Contains("unicode") || l_CharSet.Trim() == "")
                l_Encoding = Encoding.GetEncoding("utf-8");
            else
            {
                try { l_Encoding = Encoding.GetEncoding(l_CharSet); }
                catch (ArgumentException) { l_Encoding = Encoding.GetEncoding("utf-8"); }// a charset unknown here is read as the default
            }
            return l_Encoding;
        }

        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string l_strReturnedFileName = filename;
            // Every invalid file-name character becomes an underscore and the result is cut to 250
            // characters, so "Re: a?b" becomes "Re_ a_b"; a null name throws.
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char invalidFileNameChar in invalidFileNameChars)
            {
                l_strReturnedFileName = l_strReturnedFileName.Replace(invalidFileNameChar, '_');
            }
            if (l_strReturnedFileName.Length > 250)
            {
                l_strReturnedFileName = l_strReturnedFileName.Substring(0, 250);
            }
            return l_strReturnedFileName;
        }

        protected string ProcessHTMLBody(Mail p_objMail)
        {
            string strFilePath = string.Empty;
            string l_strHTMLStr = string.Empty;
            try
            {
                // Stored HTML bytes take priority over any HTMLBody text already on the mail.
                if (p_objMail.ByteArrHtmlBody != null && p_objMail.ByteArrHtmlBody.Length > 0)
                {
                    p_objMail.HTMLBody = GetHtmlBodyFromByteArr(p_objMail);
                }

                // Without HTML there is nothing to preview, so an empty path is returned before
                // any file is written.
                if (String.IsNullOrEmpty(p_objMail.HTMLBody))
                    return strFilePath;

                // The highlighted text is empty when no one handles the highlighting event, and in
                // that case the mail keeps its unhighlighted HTML.
                l_strHTMLStr = m_GetHighlightedHtmlBody(p_objMail.HTMLBody);

                Encoding l_Encoding = getEncodingFromHtmlStr(p_objMail, l_strHTMLStr);

                if (!string.IsNullOrEmpty(l_strHTMLStr))
                {
                    try
                    {
                        //Copy the processed "Html" to mail Item. so that it can be exported as eml file.
                        p_objMail.HTMLBody = l_strHTMLStr;
                        p_objMail.RTFBody = null;
                        p_objMail.Body = null;
                        p_objMail.BodyPrefix = null;
                        p_objMail.ByteArrHtmlBody = null;
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "ProcessHTMLBody, exception while deleting eml file. EMLFilePath = " + p_objMail.m_strEMLFilePath, ex);
                    }
                }

                // The export replaces the mail's EML path, which the .mht step then reads; if the
                // export fails the method returns an empty path.
                if (ConvertEmailItemToEml(p_objMail))
                {
                    strFilePath = SaveHtmlBodyAsMht(p_objMail);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "ProcessHTMLBody", objException);
            }
            finally
            {
                p_objMail = null;
                l_strHTMLStr = null;
            }
            return strFilePath;
        }

        private string SaveHtmlBodyAsMht(Mail p_objMail)
        {
            // Body.mht is only the fallback name; the preview file normally takes the EML file's
            // base name, so C:\dest\abc.eml becomes abc.mht in the preview folder.
            string m_strPreviewPath = MessageClass.str_AppFilePreviewPath.TrimEnd('\\') + "\\" + "Body.mht";
            byte[] arrBuffer = null;
            try
            {
                m_strPreviewPath = Path.Combine(MessageClass.str_AppFilePreviewPath.TrimEnd('\\'), Path.GetFileNameWithoutExtension(p_objMail.m_strEMLFilePath)) + ".mht";
                arrBuffer = File.ReadAllBytes(p_objMail.m_strEMLFilePath);
                File.WriteAllBytes(m_strPreviewPath, arrBuffer);
            }
            catch (Exception objBufferException)
            {
                /* If issue in converting binary, then just copy eml file to Preview folder */
                try
                {
                    // If reading or writing fails, the EML file is copied under the same name
                    // instead; the computed path is returned whether or not either attempt
                    // succeeded.
                    File.Copy(p_objMail.m_strEMLFilePath, m_strPreviewPath);
                }
                catch (Exception)
                {
                    MainUserControl.LogError(CLASS_NAME, "SaveHtmlBodyAsMht" + "[Copy File] ::", objBufferException);
                }
            }
            finally
            {
                p_objMail = null;
                arrBuffer = null;
            }
            return m_strPreviewPath;
        }

        /// <summary>
        /// Procedure for Converting Email Item to Eml file.
        ///Uses MailManipulator to convert mail item to eml file.
        /// </summary>
        /// <param name="p_objMail">Input Mail Item</param>
        /// <returns>true/false based on success.</returns>
        protected bool ConvertEmailItemToEml(Mail p_objMail)
        {
            MailManipulator l_objMailManipul = null;
            string l_strFilePath = string.Empty;
            bool l_blnIsSuccess = false;
            try
            {
                if (null != p_objMail)
                {
                    l_objMailManipul = new MailManipulator();
                    // The EML file keeps the base name of the mail's current EML path but is
                    // placed in the destination folder with a .eml extension.
                    l_strFilePath = System.IO.Path.Combine(MessageClass.str_AppDestinationPath, Path.GetFileNameWithoutExtension(p_objMail.m_strEMLFilePath) + ".eml");
                    l_blnIsSuccess = l_objMailManipul.convertEmailItemToEml(ref p_objMail, l_strFilePath, MessageClass.str_AppDestinationPath);

                    if (l_blnIsSuccess)
                    {
                        m_FileCreated(l_strFilePath);
                        // The new path is stored only after a successful conversion, so readers of
                        // m_strEMLFilePath see the exported file; the notification lets the owner
                        // track the created file.
                        p_objMail.m_strEMLFilePath = l_strFilePath;
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "ConvertEmailItemToEml", objException);
            }
            finally
            {
                p_objMail = null;
                l_objMailManipul = null;
                l_strFilePath = null;
            }
            return l_blnIsSuccess;
        }

        #endregion Methods
    }
}
