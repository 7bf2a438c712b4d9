using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Class to Implement the UI View, which would be displayed for the item selected in List in Properties.
    /// Inherits from ViewUserControl
    /// </summary>
    internal partial class PropertiesView : ViewUserControl
    {
        private string CLASS_NAME;

        /// <summary>
        /// Default Constructor for this Class
        /// </summary>
        public PropertiesView()
        {
            // This constructor has no try block, so unlike the other views an exception from
            // InitializeComponent reaches the caller.
            CLASS_NAME = "PropertiesView";
            InitializeComponent();
        }

        #region protected methods

        /// <summary>
        /// Function to Create Presenter Class Object for this View
        /// </summary>
        protected override void createPresenter()
        {
            // No presenter is used. LoadViewDetails receives the object itself and the grid reads
            // its properties directly.
            ObjViewPresenter = null;
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Function to Start Showing the passed value in this custom Property Grid Control.
        /// Properties are retrieved directly from the Passed Object
        /// </summary>
        /// <param name="p_viewDetails">Object whose properties are to displayed</param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool loadingdets = false;
                                   

            try
            {
                SetNoPreviewImage();
                m_propertyGrid.Visible = false;

                // For null input the grid stays hidden and the method returns false.
                if (null != p_viewDetails)
                {
                    m_propertyGrid.Visible = true;
                    // The grid keeps a reference to this object until ResetControl clears it.
                    m_propertyGrid.SelectedObject = p_viewDetails;
                    // Shows the commands pane only when the selected object offers commands.
                    m_propertyGrid.CommandsVisibleIfAvailable = true;
                    m_propertyGrid.Refresh();
                    loadingdets = true;
                }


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

            return loadingdets;


        }

        /// <summary>
        /// Function to reset the Property Grid Control.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                m_propertyGrid.Visible = false;
                // Clearing SelectedObject releases the grid's reference to the last item shown.
                m_propertyGrid.SelectedObject = null;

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
