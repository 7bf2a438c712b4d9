/*
 * Shows a read-only, virtual-mode contact grid under a title bar, with a "Select All" header
 * checkbox kept in step with each row's Select All value in the grid's cached source table
 * (m_dtCacheSource). The grid's columns come from a template DataTable given to the constructor,
 * and rows arrive through AssignDataTable. AssignDataTable, UpdateContactsViewUserCtrl and
 * ClearContactsViewUserCtrl re-invoke themselves on the grid's UI thread when called from another
 * thread. The owner records the intended selection with CheckCkBox or StoreCkBoxValue, and row-add
 * handling uses that stored value to set the header checkbox and new rows. Clicks report a row's
 * Tag value through eGetContactObject or evt_RightClick, and header checkbox changes go out
 * through evt_TopCkBoxChecked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using GalneVan.Tools.SysMVPCommon;
using GalneVan.Tools.SysDataGridView;
using CDT.MailExaminerCommon;

namespace GalneVan.Widgets.BriroNex
{
    public partial class ContactsViewUserControl : MVPUserControlView
    {
        #region Constants
        private const string CLASS_NAME = "ContactsViewUserControl";
        #endregion

        #region Control Globals
        /// <summary>
        /// Header checkbox drawn over the Select All column header; created in the Load handler
        /// only when that column is visible, so it stays null otherwise and callers guard for that.
        /// </summary>
        private CheckBox m_CkBox;
        /// <summary>
        /// Selection state last recorded by the owner; applied to the header checkbox and to new
        /// rows when rows are added.
        /// </summary>
        private bool CKBoxValue;
        /// <summary>
        /// One-shot switch: set to false just before a code-driven CheckState change so
        /// m_CkBox_CheckedChanged skips rewriting every row; the CheckStateChanged handler turns it
        /// back on.
        /// </summary>
        private bool ProcessChkedChange;
        /// <summary>
        /// Column template from the constructor (null with the parameterless one); the header
        /// painter uses it to find Bitmap columns and their header images.
        /// </summary>
        private DataTable m_DataTable;
        #endregion

        #region Events
        public delegate void GetContactObject(Object p_ContactObj);
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public delegate void del_RightClick(Object p_MailId , int RowIndex , int ColumnIndex);
        public event GetContactObject eGetContactObject;
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        public event del_RightClick evt_RightClick;
        #endregion

        #region Delegates
        /// <summary>
        /// Delegate types used with Control.Invoke so the public methods can re-enter themselves on
        /// the UI thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();
        #endregion

        #region Init
        public ContactsViewUserControl()
        {
            InitializeComponent();
            CKBoxValue = false;
            ProcessChkedChange = true;
            m_DataTable = null;
        }

        /// <summary>
        /// Builds one grid column per template column, in the same order, so grid column indexes
        /// match template column indexes; the CellPainting handler relies on that.
        /// </summary>
        public ContactsViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();
            CKBoxValue = false;
            ProcessChkedChange = true;
            m_DataTable = null;
            
            m_DataTable = p_ColsDataTable;
            DataGridViewColumn dgvColumn = null;
            foreach (DataColumn col in p_ColsDataTable.Columns)
            {
                // bool maps to a checkbox column, Image or Bitmap to an image column, and any
                // other type to a text column.
                if (col.DataType == typeof(bool))
                    dgvColumn = new DataGridViewCheckBoxColumn();
                else if (col.DataType == typeof(System.Drawing.Image) || col.DataType == typeof(Bitmap))
                {
                    dgvColumn = new DataGridViewImageColumn();
                    // A null NullValue makes empty image cells draw nothing instead of a
                    // placeholder image.
                    dgvColumn.DefaultCellStyle.NullValue = null;
                }
                else
                    dgvColumn = new DataGridViewTextBoxColumn();

              // The Select All column and Bitmap columns become fixed 20-pixel, header-less,
              // centred, non-resizable columns; Bitmap headers are painted later in the
              // CellPainting handler.
              if (col.ColumnName == "Select All" || col.DataType == typeof(Bitmap))
              {
                  dgvColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                  dgvColumn.Name = col.ColumnName;
                  dgvColumn.HeaderText = "";
                  dgvColumn.Width = 20;
                  dgvColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                  dgvColumn.Resizable = DataGridViewTriState.False;
              }
              else
                dgvColumn.Name = col.ColumnName;


              // Convert.ToBoolean on a missing property (null) gives false, so a column is hidden
              // only when its "Hidden" property is set to true.
              if (Convert.ToBoolean(col.ExtendedProperties["Hidden"]) == true)
                  dgvColumn.Visible = false;
                
              sysDataGridViewContacts.Columns.Add(dgvColumn);
            }
        }
        #endregion

        #region Public Function
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // Calls from a worker thread are marshalled with a synchronous Invoke, so the grid
                // is only touched on its UI thread.
                if (sysDataGridViewContacts.InvokeRequired)
                {
                    m_AssignDataTable _AssignDataTable = new m_AssignDataTable(AssignDataTable);
                    sysDataGridViewContacts.Invoke(_AssignDataTable, new object[] { p_DataTable });
                }
                else
                {
                    sysDataGridViewContacts.SetVirtualDataSource(p_DataTable);

                    // The header checkbox starts disabled in the Load handler and becomes usable
                    // only once real data has been assigned.
                    if (p_DataTable != null && m_CkBox != null)
                        m_CkBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AssignDataTable", ex);
            }
        }

        public void UpdateContactsViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewContacts.InvokeRequired)
                {
                    sysDataGridViewContacts.Invoke(new m_Refresh(UpdateContactsViewUserCtrl));
                }
                else
                {
                    sysDataGridViewContacts.UpdateSysGridView();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Refresh", ex);
            }
        }

        /// <summary>
        /// Storing the value and then setting Checked raises CheckedChanged when Checked actually
        /// changes, so this can mark or unmark every cached row; if m_CkBox is null the exception
        /// is logged.
        /// </summary>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", ex);
            }
        }

        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "UpdateCurrentFolderName", ex);
            }
        }

        /// <summary>
        /// Clearing the rows also disables the header checkbox until AssignDataTable supplies data
        /// again.
        /// </summary>
        public void ClearContactsViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewContacts.InvokeRequired)
                {
                    sysDataGridViewContacts.Invoke(new m_Clear(ClearContactsViewUserCtrl));
                }
                else
                {
                    sysDataGridViewContacts.Rows.Clear();
                    if (m_CkBox != null)
                        m_CkBox.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearContactsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Records the selection state only, without touching the checkbox or any rows; it takes
        /// effect when rows are next added.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", ex);
            }
        }
        #endregion

        #region Control Events
        private void sysDataGridViewContacts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row index -1 is the column header row, which has no Tag value.
                if (e.RowIndex == -1)
                    return;

                Object obj = sysDataGridViewContacts.Rows[e.RowIndex].Cells["Tag"].Value;
                eGetContactObject(obj);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewContacts_CellClick", ex);
            }
        }

        private void ContactsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a "Select All" column the lookup yields null and the resulting exception
                // is logged, leaving m_CkBox null.
                if (sysDataGridViewContacts.Columns["Select All"].Visible)
                {
                    m_CkBox = new CheckBox();

                    // Centres the box on the header cell of column 0; for a 20 by 18 header cell
                    // this gives x = 10 - 8 + 1 = 3 and y = 9 - 8 = 1.
                    System.Drawing.Rectangle rect = sysDataGridViewContacts.GetCellDisplayRectangle(0, -1, true);

                    // set checkbox size
                    m_CkBox.Size = new System.Drawing.Size(16, 16);
                    m_CkBox.BackColor = Color.Transparent;

                    // get checkbox location
                    System.Drawing.Point point = new System.Drawing.Point((rect.Width / 2) - (m_CkBox.Width / 2) + 1,
                     (rect.Height / 2) - (m_CkBox.Height / 2));

                    // set checkbox location
                    m_CkBox.Location = point;

                    m_CkBox.CheckedChanged += new EventHandler(this.m_CkBox_CheckedChanged);
                    // CheckBox raises CheckedChanged before CheckStateChanged, so this resets the
                    // skip switch after each state change, including changes that do not alter
                    // Checked, such as Checked to Indeterminate.
                    m_CkBox.CheckStateChanged += delegate { ProcessChkedChange = true; };
                    m_CkBox.MouseClick += new MouseEventHandler(this.m_CkBox_MouseClick);

                    // add checkbox to gridcontrol
                    sysDataGridViewContacts.Controls.Add(m_CkBox);
                    // Disabled until AssignDataTable supplies non-null data.
                    m_CkBox.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ContactsViewUserControl_Load", ex);
            }
        }

        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // A user click on the header ends any partial state as Unchecked before
                // subscribers are told the resulting Checked value.
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;

                if (null != evt_TopCkBoxChecked)
                    evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_MouseClick", ex);
            }
        }

        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Consumes a one-shot skip set by code that changed CheckState itself, so the
                // per-row Select All values are left as they are.
                if (ProcessChkedChange == false)
                {
                    ProcessChkedChange = true;
                    return;
                }

                // Checked marks every cached row; Unchecked and Indeterminate both unmark every
                // row.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (null != sysDataGridViewContacts.m_dtCacheSource)
                    {
                        for (int i = 0; i < sysDataGridViewContacts.m_dtCacheSource.Rows.Count; i++)
                            sysDataGridViewContacts.m_dtCacheSource.Rows[i]["Select All"] = true;
                    }
                }
                else
                {
                    if (null != sysDataGridViewContacts.m_dtCacheSource)
                    {
                        for (int i = 0; i < sysDataGridViewContacts.m_dtCacheSource.Rows.Count; i++)
                            sysDataGridViewContacts.m_dtCacheSource.Rows[i]["Select All"] = false;
                    }
                }

                // The grid runs in virtual mode, so repainting makes it pick up the changed cache
                // values.
                sysDataGridViewContacts.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckedChanged", ex);
            }
        }

        private void sysDataGridViewContacts_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void sysDataGridViewContacts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // A batch of rows such as a newly assigned table: the header state is derived from
                // how many cached rows are already marked.
                if (e.RowCount > 1 && m_CkBox != null)
                {
                    if (CKBoxValue == true)
                    {
                        // For example, with 5 grid rows of which all 5 are marked, the header
                        // becomes Checked and the handler is called directly so every row is
                        // marked and the grid repaints; with 3 of 5 marked it goes to
                        // Indeterminate without touching rows.
                        if (sysDataGridViewContacts.RowCount == sysDataGridViewContacts.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            m_CkBox_CheckedChanged(sender, e);      
                        }
                        else
                        {
                            // Skips the CheckedChanged an Unchecked-to-Indeterminate move would
                            // raise, which would otherwise unmark every row.
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                        }
                    }
                    else
                    {
                        // With the stored value false, the header is cleared; when no row is
                        // marked the handler is called directly to unmark all rows and repaint.
                        m_CkBox.CheckState = CheckState.Unchecked;
                        if (sysDataGridViewContacts.RowCount == sysDataGridViewContacts.m_dtCacheSource.Select("[Select All] = false").Length)
                            m_CkBox_CheckedChanged(sender, e);      
                    }
                }
                else if (e.RowCount == 1)
                {
                    if (m_CkBox != null)
                    {
                        // Raises CheckedChanged when Checked changes, unless a skip is pending,
                        // and so may rewrite every cached row before the new row is set below.
                        m_CkBox.Checked = CKBoxValue;
                        if (CKBoxValue == true)
                            m_CkBox.CheckState = CheckState.Checked;
                        else
                            m_CkBox.CheckState = CheckState.Unchecked;
                    }
                    // A single added row takes the stored selection state in the cache.
                    sysDataGridViewContacts.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }

                // When the first row arrives, a click on it is simulated so subscribers receive
                // the first contact's Tag value.
                if (e.RowIndex == 0)
                {
                    DataGridViewCellEventArgs eClick = new DataGridViewCellEventArgs(1, e.RowIndex);
                    sysDataGridViewContacts_CellClick(sender, eClick);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewContacts_RowsAdded", ex);
            }
        }

        private void sysDataGridViewContacts_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (null != m_DataTable)
                {
                    // Only header cells of Bitmap-typed template columns are custom-painted: the
                    // column's "Image" extended property is stretched over the cell and default
                    // painting is skipped.
                    if (e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(Bitmap))
                    {
                        e.Graphics.DrawImage((Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"], e.CellBounds);
                        e.Handled = true;
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewContacts_CellPainting", ex);
            }

        }

        private void sysDataGridViewContacts_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Clicks on headers or below the last row give a negative row index and are
                // ignored.
                int rowIndex = sysDataGridViewContacts.HitTest(e.X, e.Y).RowIndex;
                if (rowIndex < 0)
                    return;

                int colIndex = sysDataGridViewContacts.HitTest(e.X, e.Y).ColumnIndex;
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // Right-click clears the first selected row and selects the clicked one before
                    // reporting its Tag value and cell position.
                    if (sysDataGridViewContacts.SelectedRows.Count > 0)
                        sysDataGridViewContacts.SelectedRows[0].Selected = false;
                    sysDataGridViewContacts.Rows[rowIndex].Selected = true;

                    if (null != evt_RightClick)
                        evt_RightClick(sysDataGridViewContacts["Tag", rowIndex].Value, rowIndex, colIndex);

                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Left-clicks on the Select All column bring the header in line with the
                    // clicked row's value compared with the counts in the cache; this assumes the
                    // grid's RowCount equals the cache's row count.
                    if (colIndex == sysDataGridViewContacts.Columns["Select All"].Index)
                    {
                        if (Convert.ToBoolean(sysDataGridViewContacts[colIndex, rowIndex].Value) == true)
                        {
                            // All rows marked: the header moves to Checked with the row rewrite
                            // skipped and subscribers are told true.
                            if (sysDataGridViewContacts.RowCount == sysDataGridViewContacts.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Unchecked ||
                                    m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    evt_TopCkBoxChecked(true);
                                }
                            }
                            else
                            {
                                // For example, 4 rows with the header Unchecked and the user marks
                                // one: 1 of 4 is marked, so subscribers are told true and the
                                // header goes to Indeterminate with the row rewrite skipped.
                                if (m_CkBox.CheckState == CheckState.Checked ||
                                    m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (m_CkBox.CheckState == CheckState.Unchecked)
                                        evt_TopCkBoxChecked(true);

                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else if (Convert.ToBoolean(sysDataGridViewContacts[colIndex, rowIndex].Value) == false)
                        {
                            // No rows marked: the header moves to Unchecked with the rewrite
                            // skipped and subscribers are told false.
                            if (sysDataGridViewContacts.RowCount == sysDataGridViewContacts.m_dtCacheSource.Select("[Select All] = false").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Checked ||
                                    m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Unchecked;
                                    evt_TopCkBoxChecked(false);
                                }                                
                            }
                            else
                            {
                                // Some rows still marked after an unmark: the header only moves to
                                // Indeterminate, and no event is raised.
                                if (m_CkBox.CheckState == CheckState.Checked ||
                                    m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewContacts_MouseClick", ex);
            }
        }

        private void sysDataGridViewContacts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            { 
                // After a header click, the Tag value of whatever row is now first is reported, if
                // there are rows, the value is non-null and there is a subscriber.
                if (sysDataGridViewContacts.RowCount == 0)
                    return;
                Object obj = sysDataGridViewContacts.Rows[0].Cells["Tag"].Value;
                if( obj != null && null != eGetContactObject )
                    eGetContactObject(obj);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewContacts_ColumnHeaderMouseClick", ex);
            }
        }
        #endregion
    }
}
