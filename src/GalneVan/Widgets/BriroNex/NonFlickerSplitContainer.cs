using System;
using System.Windows.Forms;
using System.Reflection;

namespace GalneVan.Widgets.BriroNex
{
    public class NonFlickerSplitContainer : SplitContainer
    {
        /// <summary>
        /// SetStyle is protected, so reflection is needed to apply the same paint flags to Panel1
        /// and Panel2, which paint separately.
        /// </summary>
        public NonFlickerSplitContainer()
        {
            //Set the ControlStyles
            this.SetStyle(ControlStyles.UserPaint | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.OptimizedDoubleBuffer, true);
            
            //Control the Double Buffering
            
            MethodInfo m = typeof(Control).GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic);
            
            // Both panels are given this one array, so they get identical styles.
            object[] args = new object[] { ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.OptimizedDoubleBuffer, true };

            //Turn on Double Buffering for Panel1
            m.Invoke(Panel1, args);

            //Turn on Double Buffering for Panel2
            m.Invoke(Panel2, args);
        }
        
    }
}
