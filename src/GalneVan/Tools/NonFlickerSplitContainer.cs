/*
 * Makes a SplitContainer that turns on user painting, WM_PAINT-only painting and optimized double
 * buffering for itself and for both of its panels. Errors during setup are logged, not thrown.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using GalneVan.Widgets.BriroNex;

namespace GalneVan.Tools
{
    #region Class_NonFlickerSplitContainer
    /// <summary>
    /// Non flickering Split Container
    /// </summary>
    public class NonFlickerSplitContainer : SplitContainer
    {
        #region member variables

        /// <summary>
        /// Static, so every constructor run overwrites it with the runtime type name, which all
        /// instances then share for logging.
        /// </summary>
        private static string CLASS_NAME = "NonFlickerSplitContainer";

        #endregion
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NonFlickerSplitContainer() : base()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

                // SetStyle is protected on Control, so it is found by reflection to apply the same
                // styles to Panel1 and Panel2.
                MethodInfo m = typeof(Control).GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic);
                m.Invoke(Panel1, new object[] { ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true });
                m.Invoke(Panel2, new object[] { ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true });
            }
            catch (Exception objException)
            {
                // Construction still completes, though possibly without double buffering on the
                // panels.
                MainUserControl.LogError(CLASS_NAME, "NonFlickerSplitContainer", objException);
            }
        }
        #endregion
    }
    #endregion
}
