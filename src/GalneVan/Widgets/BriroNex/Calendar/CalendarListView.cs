/*
 * An empty Windows Forms user control that declares no members of its own.
 */
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    class CalendarListView : System.Windows.Forms.UserControl
    {
    }
}
