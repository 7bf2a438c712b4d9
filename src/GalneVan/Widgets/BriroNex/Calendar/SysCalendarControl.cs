/*
 * Empty user control with a parameterless constructor and no members of its own.
 */
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    public class SysCalendarControl : System.Windows.Forms.UserControl
    {
        public SysCalendarControl()
        {
        }
    }
}
