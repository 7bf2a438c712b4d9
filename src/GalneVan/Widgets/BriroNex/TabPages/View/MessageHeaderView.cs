/*
 * Shows the header text from MessageHeaderViewPresenter unchanged; Convert.ToString turns a null
 * result into an empty string, which TextView treats as nothing to show.
 */
using System;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Shows the transport headers of the mail.
    /// </summary>
    internal class MessageHeaderView : TextView
    {
        protected override void createPresenter()
        {
            ObjViewPresenter = new MessageHeaderViewPresenter();
        }

        protected override string GetText(object p_viewDetails)
        {
            return Convert.ToString(p_viewDetails);
        }
    }
}
