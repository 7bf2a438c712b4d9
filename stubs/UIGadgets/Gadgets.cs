// Stand-in for the maker's UI gadgets library (UIGadgets): a navigation attribute and a message box helper.
using System;
using System.Windows.Forms;

namespace UIGadgets
{
    /// <summary>Names the view and the panel a host places a control in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NavigationInfoAttribute : Attribute
    {
        public NavigationInfoAttribute(string p_viewName, string p_panelName)
        {
            ViewName = p_viewName;
            PanelName = p_panelName;
        }

        public string ViewName { get; private set; }
        public string PanelName { get; private set; }
    }

    public enum Choice
    {
        OK
    }

    public enum IconType
    {
        Warning
    }

    public static class Util
    {
        /// <summary>Shows a message box titled with the company and product names.</summary>
        public static DialogResult ShowAlert(string p_companyName, string p_productName, string p_message, Choice p_choice, IconType p_icon)
        {
            string title = (p_companyName + " " + p_productName).Trim();
            return MessageBox.Show(p_message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
