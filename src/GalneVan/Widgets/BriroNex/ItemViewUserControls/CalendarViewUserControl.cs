/*
 * A user control whose constructor builds the designer layout: a single panel docked to fill it.
 */
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;

namespace GalneVan.Widgets.BriroNex.ItemViewUserControls
{
    public partial class CalendarViewUserControl : MVPUserControlView
    {
        public CalendarViewUserControl()
        {
            InitializeComponent();
        }
    }
}
