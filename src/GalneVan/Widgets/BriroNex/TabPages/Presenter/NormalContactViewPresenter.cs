using System;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter for the contact view; it passes the object through without preparing any view
    /// details.
    /// </summary>
    class NormalContactViewPresenter : ViewPresenter
    {
        private string CLASS_NAME;
        
        /// <summary>
        /// This method returns the object to show in the tab view unchanged
        /// </summary>
        /// <param name="p_objectToView">Object to view</param>
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public NormalContactViewPresenter()
        {
            CLASS_NAME = "NormalContactViewPresenter";
        }
    }
}
