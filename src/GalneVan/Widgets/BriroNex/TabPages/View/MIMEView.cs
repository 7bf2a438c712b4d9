using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Class to Implement the UI View, which would be displayed for the item selected in List in its MIME Format.
    /// Inherits from ViewUserControl
    /// </summary>
    internal partial class MIMEView : ViewUserControl
    {
        private string CLASS_NAME;

        #region Constructor

        /// <summary>
        /// Default Constructor to Initialies the Custom UserControl.
        /// </summary>
        public MIMEView()
        {
            // Set to the literal first so the catch block has a name if the type lookup fails.
            CLASS_NAME = "MIMEView";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);

                // Docking is set after InitializeComponent so it overrides whatever the designer
                // code sets.
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception excp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", excp);
            }

        }

        #endregion

        #region protected Methods

        /// <summary>
        /// Function to Create Presenter Class Object for this View
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new MIMEViewPresenter();
            }
            catch (Exception excp)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", excp);
            }
        }

        #endregion

        #region internal methods


        /// <summary>
        /// Function to Show the MIME Format of the MailItem in this View, refreshes the screen.
        /// </summary>
        /// <param name="p_viewDetails">MIME Format of the Item</param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {

            bool loadingrslt = false;
            try
            {
                // The no-preview state and the hidden text box come first, so a null input leaves
                // the view blank and returns false.
                SetNoPreviewImage();
                txtMIMEView.Visible = false;

                if (null == p_viewDetails)
                    return loadingrslt;

                txtMIMEView.Visible = true;
                // Any object is accepted and shown as its string form. An empty string still
                // returns true with an empty box.
                txtMIMEView.Text = Convert.ToString(p_viewDetails);
                                

                loadingrslt = true;

               
            }
            catch (Exception excp)
            {
                // On failure the result stays false.
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", excp);
            }
            finally
            {
                p_viewDetails = null;
            }
            return loadingrslt;
        }

        /// <summary>
        /// Function to Reset the MIMEView.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {

                // The view clears its own text box before the base reset runs.
                txtMIMEView.Visible = false;
                txtMIMEView.Text = string.Empty;
                base.ResetControl();
            }
            catch (Exception excp)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", excp);
            }
        }
        #endregion
    }
}
