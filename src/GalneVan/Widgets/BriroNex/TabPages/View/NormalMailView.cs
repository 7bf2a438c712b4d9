/*
 * Shows one mail (headers, body and attachments) in a docked mail preview control. The constructor
 * routes the control's attachment-data requests to the NormalMailViewPresenter created in
 * createPresenter. LoadViewDetails takes a NormalMailViewDetails, resets the control and then
 * fills it in order: headers, body, attachments. Each step has its own try/catch, so one failing
 * item is logged and the rest still load. ResetControl hides and resets the control before the
 * base reset runs.
 */
using System;
using System.Windows.Forms;
namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    internal partial class NormalMailView : ViewUserControl
    {
        #region Members
        private readonly string CLASS_NAME = "NormalMailView";
        private bool m_visiblityOfBCC = true;
        /// <summary>
        /// Write-only property that forwards to the mail control and does nothing while
        /// m_mailControl is null.
        /// </summary>
        public bool Visiblity_MailHeaderBCC { set { if (null != m_mailControl) m_mailControl.Visiblity_MailHeaderBCC = value; } }
        #endregion
        #region Constructor
        public NormalMailView()
        {
            try
            {
                InitializeComponent();
                m_mailControl.AttachmentTheme = CoreDataTree.UI.MailPreview.MailControl.AttachmentUITheme.SystemTheme;
                // Replaces the designer's None for this setting with Attachment.
                m_mailControl.ShowAttachmentPreviewInControl = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachmentInControl.Attachment;
                m_mailControl.ShowAttachmentPreview = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachment.None;
                // When an attachment is selected, the mail control raises this event with the Tag
                // given to AddAttachment and expects the attachment bytes back.
                m_mailControl.EventGetSelectedAttachmentData += MailControl_EventGetSelectedAttachmentData;
                m_mailControl.Dock = DockStyle.Fill;
            }
            catch (Exception exptnNMVC)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exptnNMVC);
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Returns null when there is no presenter or when an exception is caught. If
        /// ObjViewPresenter is not a NormalMailViewPresenter, the as cast yields null and the call
        /// throws NullReferenceException, which is logged, and null is returned.
        /// </summary>
        private byte[] MailControl_EventGetSelectedAttachmentData(object p_selectedAttachmentTag)
        {
            byte[] objAttachmentData = null;
            try
            {
                if (null != ObjViewPresenter)
                    objAttachmentData = (ObjViewPresenter as Presenter.NormalMailViewPresenter).MailControl_EventGetSelectedAttachmentData(p_selectedAttachmentTag);
            }
            catch (Exception exptnNMVC)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exptnNMVC);
            }
            finally
            {
                p_selectedAttachmentTag = null;
            }
            return objAttachmentData;
        }
        #endregion
        #region Private/Protected Methods
        protected override void createPresenter()
        {
            ObjViewPresenter = new Presenter.NormalMailViewPresenter();
        }
        #endregion
        #region Internal Methods
        /// <summary>
        /// Returns false for null input or when the outer block fails. For example, input of
        /// another type makes the cast below throw InvalidCastException, which is caught, so false
        /// is returned.
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool blnIsValidView = false;
            NormalMailViewDetails objMailViewDetails = null;
            try
            {
                // Runs before the null check, so it runs on every call, including null input.
                SetNoPreviewImage();

                if (null == p_viewDetails)
                {
                    m_mailControl.Visible = false;
                    return blnIsValidView;
                }

                // The control is reset before the Add calls below and shown again, since a
                // previous null input or ResetControl hid it.
                this.m_mailControl.ResetMailControl();
                m_mailControl.Visible = true;

                // These are static fields shared by every MailControl, so they are filled only
                // when still empty or null, and values already set elsewhere are kept.
                if (string.IsNullOrEmpty(CoreDataTree.UI.MailPreview.MailControl.m_strPreViewFolderPath))
                {
                    CoreDataTree.UI.MailPreview.MailControl.m_strPreViewFolderPath = MessageClass.str_AppFilePreviewPath;
                }

                if (null == CoreDataTree.UI.MailPreview.MailControl.m_objSupportedExtention)
                {
                    CoreDataTree.UI.MailPreview.MailControl.m_objSupportedExtention = MessageClass.m_objSupportedPrevieFileExtention;
                }

                objMailViewDetails = (NormalMailViewDetails)p_viewDetails;

                #region Reading mail header details
                if (null != objMailViewDetails.HeaderDetailsList)
                {
                    foreach (NormalMailViewDetails.MailHeaderDetails objMailHeaderDetails in objMailViewDetails.HeaderDetailsList)
                    {
                        // A failing header is logged and skipped while the remaining headers are
                        // still added.
                        try
                        {
                            m_mailControl.AddValue(objMailHeaderDetails.Attribute, objMailHeaderDetails.Value, objMailHeaderDetails.HighlightTokensArray);
                        }
                        catch (Exception exptnHeader)
                        {
                            MainUserControl.LogError(CLASS_NAME, "LoadViewDetails,Foreach lop: HeaderDetailsList", exptnHeader);
                        }
                    }
                }
                #endregion

                #region Reading mail body details
                try
                {
                    if (null != objMailViewDetails.Body)
                    {
                        switch (objMailViewDetails.Body.BodyType)
                        {
                            // RTF bodies are added with the value alone, while every other body
                            // type also passes its type and highlight tokens.
                            case CoreDataTree.UI.MailPreview.MailControl.BodyType.RTF:
                                m_mailControl.AddBody(objMailViewDetails.Body.Value);
                                break;
                            default:
                                m_mailControl.AddBody(objMailViewDetails.Body.Value, objMailViewDetails.Body.BodyType, objMailViewDetails.Body.HighlightTokensArray);
                                break;
                        }
                    }
                }
                catch (Exception exptnBody)
                {
                    MainUserControl.LogError(CLASS_NAME, "LoadViewDetails, Adding Body", exptnBody);
                }
                #endregion

                #region Reading mail attachment details
                if (null != objMailViewDetails.AttachmentDetailsList)
                {
                    foreach (NormalMailViewDetails.AttachmentDetails objMailAttachmentDetails in objMailViewDetails.AttachmentDetailsList)
                    {
                        try
                        {
                            // The Tag stored here comes back as p_selectedAttachmentTag in
                            // MailControl_EventGetSelectedAttachmentData.
                            m_mailControl.AddAttachment(objMailAttachmentDetails.AttachmentName, objMailAttachmentDetails.Tag, objMailAttachmentDetails.IsHighlighted, objMailAttachmentDetails.HighlightColor);
                        }
                        catch (Exception exptnAttachment)
                        {
                            MainUserControl.LogError(CLASS_NAME, "LoadViewDetails,Foreach lop: AttachmentDetailsList", exptnAttachment);
                        }
                    }
                }
                #endregion

                // Still true when single headers, the body or attachments failed, because the
                // inner catches handle those failures.
                blnIsValidView = true;
            }
            catch (Exception exptnNMVC)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", exptnNMVC);
            }
            finally
            {
                p_viewDetails = null;
                objMailViewDetails = null;
            }
            return blnIsValidView;
        }
        internal override void OnLanguageChanged()
        {
            try
            {
                // Passes the currently selected language straight to the mail control.
                m_mailControl.OnLanguageChanged(ResourceMapper.SelectedLanguage);
            }
            catch (Exception exptnNMVC)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exptnNMVC);
            }
        }
        internal override void ResetControl()
        {
            try
            {
                // Hidden first, so the control is not shown while being reset; the base reset runs
                // last.
                m_mailControl.Visible = false;
                m_mailControl.ResetMailControl();
                base.ResetControl();
            }
            catch (Exception exptnNMVC)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", exptnNMVC);
            }
        }
        #endregion
    }
}
