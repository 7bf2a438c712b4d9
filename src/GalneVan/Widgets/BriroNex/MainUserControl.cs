using GalneVan.Tools.SysMVPCommon;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// The main view of the widgets; its static LogError (inherited) is the one logger of all controls.
    /// </summary>
    public class MainUserControl : MVPUserControlView
    {
    }
}
