/*
 * Presents an object as text for the hex view by string-converting whatever the background worker
 * passes to InitViewDetails.
 */
using CoreDataTree.UI.MailPreview;
using System;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class HexViewPresenter : ViewPresenter
    {
        string CLASS_NAME;
        public HexViewPresenter()
        {
            CLASS_NAME = "HexViewPresenter";
            try
            {
                CLASS_NAME = System.Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #region Methods

        internal override object InitViewDetails(object p_objectToView)
        {
            string l_strMimeContent = string.Empty;
            try
            {
                // Convert.ToString returns an empty string for null and the value itself for a
                // string, so the view gets text in both cases; a failing ToString is logged and
                // yields empty.
                l_strMimeContent = System.Convert.ToString(p_objectToView);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
            }
            return l_strMimeContent;
        }

        #endregion Methods
    }

}
