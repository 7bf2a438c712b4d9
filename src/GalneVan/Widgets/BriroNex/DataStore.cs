/*
 * Builds empty DataTable schemas for contact, journal and calendar item lists, and adds columns
 * and header images to a SysDataGridView. Each GetEmpty method returns a new table that has
 * columns but no rows, so callers fill the rows themselves. The two grid helpers catch any
 * exception and log it through MainUserControl.LogError with CLASS_NAME and the method name. They
 * do not rethrow, so a failed call can leave the grid partly or wholly unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.BriroNex
{
    internal static class DataStore
    {
        #region ClassMembers

        /// <summary>
        /// Class name passed to MainUserControl.LogError so logged errors identify this class.
        /// </summary>
        private static string CLASS_NAME = "DataStore";
        #endregion
        #region InternalMethods

        /// <summary>
        /// Returns a new 15-column ContactsFields table: a bool check column, an Image column, a
        /// bool HasAttachment flag, eleven string columns for names, emails, phones and IDs, and a
        /// ContactID column. Any exception is rethrown to the caller unchanged.
        /// </summary>
        internal static DataTable GetEmptyContactsFieldsDT()
        {
            try
            {
                DataTable objContactsFieldsDataTable = new DataTable("ContactsFields");

                objContactsFieldsDataTable.Columns.Add("CheckBox", typeof(bool));
                objContactsFieldsDataTable.Columns.Add("IsAttachment", typeof(Image));
                objContactsFieldsDataTable.Columns.Add("HasAttachment", typeof(bool));
                // A column added with only a name gets the DataTable default type of string.
                objContactsFieldsDataTable.Columns.Add("FullName");
                objContactsFieldsDataTable.Columns.Add("Company");
                objContactsFieldsDataTable.Columns.Add("Designation");
                objContactsFieldsDataTable.Columns.Add("EmailAddress1");
                objContactsFieldsDataTable.Columns.Add("EmailAddress2");
                objContactsFieldsDataTable.Columns.Add("EmailAddress3");
                objContactsFieldsDataTable.Columns.Add("BusinessPhone1");
                objContactsFieldsDataTable.Columns.Add("HomePhone1");
                objContactsFieldsDataTable.Columns.Add("MobilePhone1");
                objContactsFieldsDataTable.Columns.Add("FolderIDString");
                objContactsFieldsDataTable.Columns.Add("UniqueContactID");
                // Typed to the ContactID class, so each row holds a ContactID object rather than
                // its text form.
                objContactsFieldsDataTable.Columns.Add("ContactID", typeof(CDT.SysMessagingItems.ContactID));

                return objContactsFieldsDataTable;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Builds the JournalFields table with a collection initializer, where each braced entry
        /// calls Columns.Add. Entries with only a name, such as Subject and StartDate, become
        /// string columns, and JournalID is typed object so it can hold any ID value.
        /// </summary>
        internal static DataTable GetEmptyJournalsFieldsDT()
        {
            return new DataTable("JournalFields")
            {
                Columns =
                {
                    {"CHECKITEM", typeof(bool)},
                    {"IsAttachment", typeof(Image)},
                    {"EntryType"},
                    {"Subject"},
                    {"StartDate"},
                    {"Duration"},
                    {"Company"},
                    {"Contact"},
                    {"Category"},
                    {"JournalID", typeof(object)}
                }
            };
        }

        /// <summary>
        /// Returns a new ten-column CalendarFields table. StartDate and End are string columns, so
        /// dates are held as text, while IsRecurrence is a bool flag and CalendarID is typed
        /// object.
        /// </summary>
        internal static DataTable GetEmptyCalendarFieldsDT()
        {
            try
            {
                DataTable objCalendarFieldsDataTable = new DataTable("CalendarFields");

                objCalendarFieldsDataTable.Columns.Add("CheckItem", typeof(bool));
                objCalendarFieldsDataTable.Columns.Add("IsAttachment", typeof(Image));
                objCalendarFieldsDataTable.Columns.Add("Subject");
                objCalendarFieldsDataTable.Columns.Add("Location");
                objCalendarFieldsDataTable.Columns.Add("StartDate");
                objCalendarFieldsDataTable.Columns.Add("End");
                objCalendarFieldsDataTable.Columns.Add("RecPattern");
                objCalendarFieldsDataTable.Columns.Add("Category");
                objCalendarFieldsDataTable.Columns.Add("IsRecurrence", typeof(bool));
                objCalendarFieldsDataTable.Columns.Add("CalendarID", typeof(object));
                return objCalendarFieldsDataTable;
            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion
        #region InternalMethods
        /// <summary>
        /// This function adds a specified column to the datagrid.
        /// </summary>
        /// <param name="ColumnName">Name of the column. This name corresponds to the Field Name of the datatable  </param>                    
        /// <param name="HeaderText">Display name for the column.</param>
        /// <param name="Visible">indicates whether this column is visible or not.</param>
        /// <param name="colType">Type of the column.</param>                        
        internal static void AddColumnsToDataGridView(string ColumnName, string HeaderText,bool Visible, ColumnType colType, ref SysDataGridView p_dataGridView)
        {
            try
            {
                // Only the three ColumnType values handled here add a column; any other value
                // leaves the grid unchanged and raises no error.
                if (colType == ColumnType.TextBox)
                {
                    DataGridViewTextBoxColumn objTextColumn = new DataGridViewTextBoxColumn();
                    objTextColumn.Name = ColumnName;
                    objTextColumn.HeaderText = HeaderText;                        
                    objTextColumn.Visible = Visible;                        
                    p_dataGridView.Columns.Add(objTextColumn);
                    // Update repaints any invalidated area of the grid at once, so the new column
                    // shows without waiting for the next paint cycle.
                    p_dataGridView.Update();
                }
                else if (colType == ColumnType.Checkbox)
                {
                    DataGridViewCheckBoxColumn objCheckBoxColumn = new DataGridViewCheckBoxColumn();
                    objCheckBoxColumn.Name = ColumnName;
                    objCheckBoxColumn.HeaderText = HeaderText;
                    objCheckBoxColumn.Visible = Visible;
                    // Check box and image columns get a fixed 17-pixel width, while text columns
                    // keep the default width.
                    objCheckBoxColumn.Width = 17;
                    p_dataGridView.Columns.Add(objCheckBoxColumn);
                    p_dataGridView.Update();                    
                }
                else if (colType == ColumnType.Image)
                {
                    DataGridViewImageColumn objimageColumn = new DataGridViewImageColumn();
                    objimageColumn.Name = ColumnName;
                    objimageColumn.HeaderText = HeaderText;
                    objimageColumn.Visible = Visible;
                    objimageColumn.Width = 17;
                    p_dataGridView.Columns.Add(objimageColumn);
                    p_dataGridView.Update();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddColumnsToDataGridView", ex);
            }
        }
        /// <summary>
        /// Overlays a 16 by 16 PictureBox showing objImage on the header cell of ColumnIndex and
        /// adds it to the grid as a child control.
        /// </summary>
        internal static void AddImageToDataGridViewColumnHeader(int ColumnIndex, Image objImage, ref SysDataGridView p_objGridView)
        {
            try
            {
                // Row index -1 selects the column header, and true asks for only the visible part
                // of the cell. For example, a header at (40, 0) puts the box at (42, 2); a header
                // that is not displayed yields an empty rectangle, so the box lands at (2, 2).
                Rectangle rect = p_objGridView.GetCellDisplayRectangle(ColumnIndex, -1, true);

                PictureBox pb = new PictureBox();
                pb.Width = 16;
                pb.Height = 16;
                pb.Image = objImage;
                pb.BorderStyle = BorderStyle.None;
                pb.BackColor = Color.Transparent;
                pb.Location = new Point(rect.Location.X + 2, rect.Location.Y + 2);
                // The box belongs to the grid's own Controls, so its location is relative to the
                // grid and stays where it was placed here.
                p_objGridView.Controls.Add(pb);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddImageToDataGridViewColumnHeader", ex);
            }
        }
        #endregion
    }
}
