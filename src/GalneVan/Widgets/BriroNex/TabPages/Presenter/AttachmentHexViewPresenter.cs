/*
 * Saves a message attachment's raw bytes into the preview folder so they can be shown as hex, and
 * hands the saved file path back as the view result. The inherited background worker calls
 * InitViewDetails, which casts the argument and passes it to the save step. The save step raises
 * the file-created notification so the owner learns of the new file.
 */
using CDT.SysMessagingItems;
using CoreDataTree.UI.MailPreview;
using System;
using System.IO;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class AttachmentHexViewPresenter : ViewPresenter
    {
        string CLASS_NAME;
        public AttachmentHexViewPresenter()
        {
            CLASS_NAME = "AttachmentHexViewPresenter";
            try
            {
                // GetType gives the runtime type, so the logged class name follows the concrete
                // class; the literal above stays in place if this fails.
                CLASS_NAME = System.Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        internal override object InitViewDetails(object p_objectToView)
        {
            string l_strMimeContent = null;
            CDT.SysMessagingItems.Attachment l_objAttachment = null;
            string l_strFileName = string.Empty;
            try
            {
                // A non-attachment argument throws here and is logged, leaving the result null; a
                // null argument also yields null.
                l_objAttachment =(CDT.SysMessagingItems.Attachment) p_objectToView;
                if (null != l_objAttachment)
                {
                    // The returned value is a file path, not MIME text: it is empty when the
                    // attachment has no bytes or the write fails.
                    l_strFileName = ConvertAttachmentItemToEml(l_objAttachment);
                    l_strMimeContent = l_strFileName;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                l_objAttachment = null;
                l_strFileName = null;
            }
            return l_strMimeContent;
        }

        /// <summary>
        /// Saves Attachment item to the preview folder and returns file path.
        /// </summary>
        /// <param name="p_objAttachment">Input Attachment Item</param>
        /// <returns>Attachment file path</returns>
        private string ConvertAttachmentItemToEml(CDT.SysMessagingItems.Attachment p_objAttachment)
        {
            string l_strFilePath = string.Empty;
            try
            {
                if (null != p_objAttachment)
                {
                    // GetFileName strips any directory part, so C:\in\report.pdf is saved as
                    // report.pdf in the preview folder; WriteAllBytes overwrites a file of the
                    // same name already there.
                    l_strFilePath = System.IO.Path.Combine(MessageClass.str_AppFilePreviewPath, System.IO.Path.GetFileName(p_objAttachment.FileName));
                    if (null != p_objAttachment.AsArray)
                    {
                        System.IO.File.WriteAllBytes(l_strFilePath, p_objAttachment.AsArray);
                        m_FileCreated(l_strFilePath);
                    }
                    else
                        l_strFilePath = string.Empty;
                }
            }
            catch (Exception objException)
            {
                l_strFilePath = string.Empty;
                MainUserControl.LogError(CLASS_NAME, "ConvertAttachmentItemToEml", objException);
            }
            finally
            {
                p_objAttachment = null;
            }
            return l_strFilePath;
        }

    }
}
