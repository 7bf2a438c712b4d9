/*
 * Supplies a view's comment text by asking whoever subscribes to OnGetComments. InitViewDetails
 * ignores its argument and returns that handler's string. With no subscriber, or if the handler
 * throws, it returns an empty string, and the exception is logged.
 */
using System;
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class CommentsViewPresenter : ViewPresenter
    {
        #region Global Variables
        private readonly string CLASS_NAME = "CommentsViewPresenter";
        #endregion
        #region Events
        public delegate string GetComments();
        public event GetComments OnGetComments;
        #endregion
        #region Constructor
        public CommentsViewPresenter()
        {
            try
            {
                // Uses the runtime type name, so a subclass logs its errors under its own name.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception exptnCVPC)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exptnCVPC);
            }
        }
        #endregion
        #region Public Override Method
        internal override object InitViewDetails(object p_objectToView)
        {
            string comment = string.Empty;

            try
            {
                // Only one subscriber's result is kept if several are attached, because a delegate
                // invocation returns the last handler's value.
                if (null != OnGetComments)
                    comment = OnGetComments();
            }
            catch (Exception exptnCVPC)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", exptnCVPC);
            }
            finally
            {
                p_objectToView = null;
            }
            return comment;
        }
        #endregion
    }
}
