namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    /// <summary>
    /// Sys##ContactMessagePreviewTab class for Contact Mails
    /// </summary>

    internal class SysContactPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Sys##ContactMessagePreviewTabControlPresenter Constructor
        /// </summary>
        public SysContactPreviewTabControlPresenter()
        {
           
        }

        #endregion
    }
}
