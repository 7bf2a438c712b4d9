/*
 * Turns calendar appointment objects into rows for a calendar DataTable and fetches appointments
 * by ID through an event. AddCalendar lazily builds DTCalendar from DataStore's empty calendar
 * schema and returns a filled row without adding it. GetCalendarFromID hands the ID to whoever
 * handles eOnGetCalendar. Errors are logged, not thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using System.ComponentModel;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    #region Presenter CalendarPresenter

    internal class CalendarPresenter
    {
        
        #region DELEGATES/EVENTS

        /// <summary>
        /// Takes the ID object and returns the looked-up item as object; GetCalendarFromID casts
        /// the result to AppointmentItem.
        /// </summary>
        internal delegate object OnGettingCalendar(object p_obj);

        /// <summary>
        /// With no handler attached, GetCalendarFromID returns null.
        /// </summary>
        internal event OnGettingCalendar eOnGetCalendar;

        #endregion

        #region VARIABLES

        //Class Name

        private const string CLASS_NAME = "CalendarPresenter";

        //Holds Calendar Items

        internal System.Data.DataTable DTCalendar;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public CalendarPresenter()
        {
            // Stays null until the first AddCalendar call creates it.
            this.DTCalendar = null;
        }

        #endregion

        #region FUNCTIONS

        /// <summary>
        /// AddCalendar
        /// </summary>
        /// <param name="p_objCalItem"></param>
        /// <returns></returns>
        internal System.Data.DataRow AddCalendar(object p_objCalItem)
        {
            const string C_METHOD_NAME = "AddCalendar";

            System.Data.DataRow dtRecord = null;

            AppointmentItem objAppoinItem = null;

            try
            {
                // A non-AppointmentItem argument throws here, and the method returns null.
                objAppoinItem = (AppointmentItem)p_objCalItem;

                if (DTCalendar == null)
                    this.DTCalendar = DataStore.GetEmptyCalendarFieldsDT();

                // The row follows DTCalendar's schema but is not added to its Rows; the caller
                // adds it.
                dtRecord = this.DTCalendar.NewRow();

                #region DATATABLE SETTINGS

                dtRecord["CheckItem"] = false;

                // A null or empty Attachments collection both give false.
                if (objAppoinItem.Attachments != null && objAppoinItem.Attachments.Count > 0)
                    dtRecord["IsAttachment"] = true;
                else
                    dtRecord["IsAttachment"] = false;

                dtRecord["Subject"] = objAppoinItem.Subject;

                dtRecord["Category"] = objAppoinItem.Categories;

                dtRecord["StartDate"] = objAppoinItem.Start;

                dtRecord["End"] = objAppoinItem.End;

                dtRecord["Location"] = objAppoinItem.Location;

                dtRecord["CalendarID"] = objAppoinItem.Appointment_ID;

                dtRecord["RecPattern"] = objAppoinItem.IsRecurring;

                #endregion
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, C_METHOD_NAME, exp);
            }

            // If a later field assignment throws, the partly filled row is still returned.
            return dtRecord;
        }

        /// <summary>
        /// GetCalendarFromID
        /// </summary>
        /// <param name="p_objAppointID"></param>
        /// <returns></returns>
        
        internal AppointmentItem GetCalendarFromID(AppointmentID p_objAppointID)
        {
            const string C_METHOD_NAME = "GetCalendarFromID";

            AppointmentItem objAppoinItem = null;

            try
            {
                // A null ID skips the lookup and yields null.
                if (p_objAppointID != null)
                {
                    // If several handlers are attached, only the last handler's return value is
                    // used.
                    if (eOnGetCalendar != null)
                        objAppoinItem = (AppointmentItem)eOnGetCalendar(p_objAppointID);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, C_METHOD_NAME, exp);
            }

            return objAppoinItem;
        }

        #endregion
    }

    #endregion
}
