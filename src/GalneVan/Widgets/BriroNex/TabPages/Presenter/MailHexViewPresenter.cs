using System;



namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Class to Implement the Presenter for the Hex View. Inherits from MailViewPresenter.
    /// </summary>
    internal class MailHexViewPresenter : MailViewPresenter
    {
        /// <summary>
        /// Set to the literal first so the constructor's catch block still has a name to log with
        /// if the type lookup fails.
        /// </summary>
        private string CLASS_NAME;

        #region Constructor

        /// <summary>
        /// Default Constructor for this class.
        /// </summary>
        public MailHexViewPresenter()
        {
            
            CLASS_NAME = "MailHexViewPresenter";

            // Any exception here is logged, not thrown, so construction always completes.
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);

            }
            catch (Exception excp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", excp);
            }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Virtual Function to Initialize the structure used to Pass values to the FrameWork.
        /// </summary>
        /// <param name="p_objectToView">Object to be viewed.</param>
        /// <returns>Path of the Mail Item's EML File</returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            string strEMLFilePath = null;
            CDT.SysMessagingItems.Mail objMail = null;

            try
            {
                

                // Input that is not a Mail makes this cast throw; that is logged below and null is
                // returned. Null input casts to null.
                objMail = (CDT.SysMessagingItems.Mail )p_objectToView;
                if (null != objMail)
                {
                    // The path is taken from the field as it stands before the conversion call
                    // below runs.
                    strEMLFilePath = objMail.m_strEMLFilePath;
                    ConvertEmailItemToEml(objMail); //Function to get EML File from the Email Item
                   

                   

                }

            }
            catch (Exception excp)
            {
                // On failure the method returns whatever path was read before the exception, or
                // null.
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", excp);

            }
            finally
            {
                p_objectToView = null;
                objMail = null;

            }

            return strEMLFilePath;
            

        }


        #endregion

    }
}
