/*
 * Declares an empty Windows Forms user control that has only a parameterless constructor.
 */
using CDT.SysMessagingItems;
using CDT.MessagingHelper;
using System.Windows.Forms;


namespace GalneVan.Widgets.BriroNex.Calendar
{
    class CalendarEventControl : UserControl
    {
        public CalendarEventControl()
        {
        }
    }
}
