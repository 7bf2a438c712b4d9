using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;

namespace GalneVan.Tools.SysMVPCommon
{
    /// <summary>
    /// Base of all views: a UserControl that knows the control it is placed in and its parent view.
    /// </summary>
    public class MVPUserControlView : UserControl
    {
        private static readonly ILog s_log = LogManager.GetLogger(typeof(MVPUserControlView));

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control ViewContainer { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MVPUserControlView ViewParent { get; set; }

        /// <summary>
        /// Logs an exception caught in a method of a class.
        /// </summary>
        public static void LogError(string p_className, string p_methodName, Exception p_exception)
        {
            s_log.Error(p_className + "." + p_methodName, p_exception);
        }
    }
}
