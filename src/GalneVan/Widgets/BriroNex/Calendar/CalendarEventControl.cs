using CDT.SysMessagingItems;
using CDT.MessagingHelper;
using GalneVan.Utilities;
using System.Windows.Forms;
using CDT.SysMessagingItems.Enum;


namespace GalneVan.Widgets.BriroNex.Calendar
{
    class CalendarEventControl : UserControl
    {
        public CalendarEventControl()
        {
        }
    }
}
