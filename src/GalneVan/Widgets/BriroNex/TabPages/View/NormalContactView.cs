using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.Contacts;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Shows a contact: name, company, job title, e-mail addresses, phones and addresses.
    /// </summary>
    internal class NormalContactView : TextView
    {
        protected override void createPresenter()
        {
            ObjViewPresenter = new NormalContactViewPresenter();
        }

        protected override string GetText(object p_viewDetails)
        {
            ContactItem objContact = p_viewDetails as ContactItem;
            return null == objContact ? null : DetailContactControl.DescribeContact(objContact);
        }
    }
}
