/*
 * Builds the property-sheet data for one mail attachment through its override of
 * ViewPresenter.InitViewDetails. It copies the creation and modification times, the file name and
 * a size in kilobytes from an Attachment into a new AttachmentPropertyDetails and returns it. Any
 * failure is logged and makes the method return null instead of throwing.
 */
using System;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.ItemViewUserControls;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class AttachmentPropertyViewPresenter : ViewPresenter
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
        public AttachmentPropertyViewPresenter()
        {
            CLASS_NAME = "AttachmentPropertyViewPresenter";
            try
            {
                // Replaces the literal with the runtime type name, so a subclass would log under
                // its own name; the literal is used only if this lookup fails.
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
        /// A null argument throws at the explicit check, and an argument of another type throws at
        /// the cast. Both are logged, and the method returns null.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            AttachmentPropertyDetails objAttachmentPropertyDetails = null;
            Attachment objSelectedAttachment = null;
            try
            {
                objSelectedAttachment = (Attachment)p_objectToView;
                if (objSelectedAttachment == null)
                {
                    throw new Exception("Attachment object is null.");
                }
                objAttachmentPropertyDetails = new AttachmentPropertyDetails();
                objAttachmentPropertyDetails.CreationTime = Convert.ToString(objSelectedAttachment.CreationTime);
                objAttachmentPropertyDetails.LastModificationTime = Convert.ToString(objSelectedAttachment.LastModificationTime);
                // The file name is copied exactly as stored, without trimming or sanitising.
                objAttachmentPropertyDetails.Name = objSelectedAttachment.FileName;
                // Shows FileSize divided by 1024, except that a quotient whose text is 0 is shown
                // as 1. With whole-number division, 0 to 1023 bytes therefore read as 1 KB, and
                // 3072 bytes gives 3.
                objAttachmentPropertyDetails.SizeInBytes = ((objSelectedAttachment.FileSize / 1024).ToString() == "0") ? "1" : (objSelectedAttachment.FileSize / 1024).ToString();//convert to KB
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                objSelectedAttachment = null;
                p_objectToView = null;
            }
            return objAttachmentPropertyDetails;
        }
        #endregion
    }
}
