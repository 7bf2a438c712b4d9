/*
 * Fills a journal DataTable, one row per journal item, for display. The constructor builds the
 * table at once from DataStore's empty journal schema. Each AddJournal call maps one JournalItem's
 * fields onto columns, picks an attachment image from the supplied ImageList, formats the
 * duration, and appends the row. Errors are logged through MainUserControl.LogError and never
 * rethrown.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using System.Data;

namespace GalneVan.Widgets.BriroNex.Journals
{
    internal class JournalPresenter
    {
        #region VARIABLES

        //Class Name Variable
        
        private string CLASS_NAME = "";
        /// <summary>
        /// Built in the constructor and shared by every AddJournal call; rows pile up across calls.
        /// </summary>
        internal DataTable JournalDT;

        #endregion

        #region CONSTRUCTOR/DESTRUCTORS

        /// <summary>
        /// Constructor
        /// </summary>
        
        public JournalPresenter()
        {
            //Set Constant Values

            this.CLASS_NAME = "ContactPresenter";

            this.JournalDT = null;

            if (this.JournalDT == null)
                this.JournalDT = DataStore.GetEmptyJournalsFieldsDT();
        }

        #endregion

        #region FUNCTIONS

        /// <summary>
        /// AddJournal
        /// </summary>
        /// <param name="JournalObj"></param>
        /// <param name="p_objAttachImage"></param>
        
        public void AddJournal(JournalItem JournalObj, ImageList p_objAttachImage)
        {
            const string C_METHOD_NAME = "AddJournal";

            ArrayList arrAttachments = null;

            DataRow dtRecord = null;

            try
            {
                // Rebuilds the table if a caller has set JournalDT to null since construction.
                if (this.JournalDT == null)
                    this.JournalDT = DataStore.GetEmptyJournalsFieldsDT();

                dtRecord = this.JournalDT.NewRow();

                arrAttachments = JournalObj.Attachments;

                dtRecord["CHECKITEM"] = false;

                // The ImageList must be non-null and should hold images keyed "Attachment" and
                // "Empty"; the cell stores the image, not a bool.
                if (arrAttachments != null && arrAttachments.Count > 0)
                    dtRecord["IsAttachment"] = p_objAttachImage.Images["Attachment"];
                else
                    dtRecord["IsAttachment"] = p_objAttachImage.Images["Empty"];

                // Type wins over TypeDescription; if both are null or empty, EntryType stays
                // unset.
                if (!String.IsNullOrEmpty(JournalObj.Type))
                    dtRecord["EntryType"] = JournalObj.Type.Trim();
                else if (!String.IsNullOrEmpty(JournalObj.TypeDescription))
                    dtRecord["EntryType"] = JournalObj.TypeDescription.Trim();

                if (!String.IsNullOrEmpty(JournalObj.Subject))
                    dtRecord["Subject"] = JournalObj.Subject.Trim();

                dtRecord["StartDate"] = JournalObj.Start.ToString();

                String duration = "";

                // 45 gives "45 minutes", while 60 or more is divided by 60 and given " hours".
                if (JournalObj.Duration > 59)
                {
                    duration = JournalObj.Duration / 60 + " hours";
                }
                else
                {
                    duration = JournalObj.Duration + " minutes";
                }

                dtRecord["Duration"] = duration;


                if (!String.IsNullOrEmpty(JournalObj.Companies))
                    dtRecord["Company"] = JournalObj.Companies.Trim();

                if (!String.IsNullOrEmpty(JournalObj.Categories))
                    dtRecord["Category"] = JournalObj.Categories.Trim();

                // ContactNames is preferred; Contacts is the fallback.
                if (!String.IsNullOrEmpty(JournalObj.ContactNames))
                    dtRecord["Contact"] = JournalObj.ContactNames.Trim();
                else if (!String.IsNullOrEmpty(JournalObj.Contacts))
                    dtRecord["Contact"] = JournalObj.Contacts.Trim();

                dtRecord["JournalID"] = JournalObj.Journal_ID;

                // Adding happens last, so if any earlier step throws, the table is left without a
                // half-built row.
                JournalDT.Rows.Add(dtRecord);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, C_METHOD_NAME, exp);
            }
            finally
            {
                JournalObj = null;
            }
        }

        #endregion
    }
}
