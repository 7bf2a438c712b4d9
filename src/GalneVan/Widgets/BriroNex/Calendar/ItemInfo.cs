/*
 * Holds one calendar display item: its start and end time, text, and colour stored as separate
 * alpha, red, green and blue integers. It can also carry a SubInfo that links the item to an
 * appointment ID object.
 */
#region Included Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using log4net.Repository.Hierarchy;
using CDT.SysMessagingItems;
using System.Resources;

#endregion Included Namespaces

namespace GalneVan.Widgets.BriroNex.Calendar
{
    internal class ItemInfo
    {
        #region VARIABLES

        internal DateTime StartTime;

        internal DateTime EndTime;

        internal string Text;

        internal int A;

        internal int R;

        internal int G;

        internal int B;

        /// <summary>
        /// Null unless a caller attaches a SubInfo.
        /// </summary>
        internal SubInfo f_objSubInfo = null;

        #endregion

        #region CONSTRUCTORS/DESTRUCTORS

        public ItemInfo()
        {

        }

        /// <summary>
        /// ItemInfo
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="text"></param>
        /// <param name="color"></param>
        public ItemInfo(DateTime startTime, DateTime endTime, string text, Color color)
        {
            this.f_objSubInfo = null;

            this.StartTime = startTime;

            this.EndTime = endTime;

            this.Text = text;

            // Storing each channel as int makes it possible to rebuild the colour from A, R, G and
            // B.
            this.A = color.A;
            this.R = color.R;
            this.G = color.G;
            this.B = color.B;
        }
        #endregion
    }

    internal class SubInfo
    {
        /// <summary>
        /// Kept as object, so any ID type can be stored.
        /// </summary>
        internal object ObjAppointID;
    }
}
