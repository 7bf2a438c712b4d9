using System;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Class to Implement the Presenter for the Properties View
    /// Inherits from the ViewPresenter Abstract Class
    /// </summary>
    internal class PropertiesViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Holds the runtime type name used as the source in error logs.
        /// </summary>
        private string CLASS_NAME;

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PropertiesViewPresenter()
        {
            // Set to the literal first so the catch block has a name even if the type lookup
            // fails.
            CLASS_NAME = "PropertiesViewPresenter";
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
        /// <param name="p_objectToView">Object whose properties are to be viewed.</param>
        /// <returns>ViewDetails containing values to be viewed</returns>
        internal override object InitViewDetails(object p_objectToView)
        {

            ViewDetails viewDetails = null;
            
          
          

            // Exceptions are logged, not thrown, so callers get null rather than an error.
            try
            {
                                                
                

            }
            catch (Exception excp)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", excp);

            }
            finally
            {               
                p_objectToView = null;
            }

            return viewDetails;

        }


        #endregion
    }
}
