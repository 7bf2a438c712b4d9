using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Class to Implement the UI View, which would be displayed for the item selected in List in .RTF format.
    /// Inherits from ViewUserControl
    /// </summary>
    internal partial class RTFView : ViewUserControl
    {
        private string CLASS_NAME;

        #region Constructor

        /// <summary>
        /// Default Constructor to Initialies the Custom UserControl.
        /// </summary>
        public RTFView()
        {
            // Set to the literal first so the catch block has a name if the type lookup fails.
            CLASS_NAME = "RTFView";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                InitializeComponent();

                //Sets the Dock Property to FILL.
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
                ObjViewPresenter = new RTFViewPresenter();
            }
            catch (Exception excp)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", excp);
            }
        }

        #endregion

        #region internal methods


        /// <summary>
        /// Function to Start Showing the passed content in this Rich Text Box Control.
        /// </summary>
        /// <param name="p_viewDetails">Content to be displayed</param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool displayRslt = false;
            string strRTFCntnt = string.Empty;

            try
            {
                SetNoPreviewImage();
                richTextBox_RTFView.Visible = false;

                // Null input returns false with the box hidden.
                if (null == p_viewDetails)
                    return displayRslt;
                strRTFCntnt = Convert.ToString(p_viewDetails);
                // An empty string leaves the box hidden but still counts as a successful load and
                // returns true.
                if (!string.IsNullOrEmpty(strRTFCntnt))
                {
                    richTextBox_RTFView.Visible = true;
                    // Text that is not valid RTF makes this setter throw. That is caught below, so
                    // the method returns false even though the box was already made visible.
                    richTextBox_RTFView.Rtf = strRTFCntnt;

                    

                }
                displayRslt = true;

            }
            catch (Exception excp)
            {
                // displayRslt is only set after the Rtf assignment, so any failure above returns
                // false.
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", excp);
            }
            finally
            {
                p_viewDetails = null;
                strRTFCntnt = null;
    
            }

            return displayRslt;


        }

        /// <summary>
        /// Function to reset the Contents of the Textbox.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // Content is cleared before hiding and before the base reset, so old text is gone
                // before the control is shown again.
                richTextBox_RTFView.Text = string.Empty;
                richTextBox_RTFView.Visible = false;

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
