/*
 * Shows calendar records in a read-only, virtual-mode grid whose columns are built from a schema
 * DataTable, and lays a "Select All" checkbox over the header of the first column. The public
 * methods move data assignment, refresh and clearing onto the grid's UI thread through Invoke. The
 * grid and checkbox handlers keep the header's Checked/Unchecked/Indeterminate state in step with
 * the "Select All" values in the grid's m_dtCacheSource table, and raise events upward: the row's
 * "Tag" value on a cell or header click, the header state when it is toggled, and the Tag value
 * plus indices on a right click. CKBoxValue carries the last requested select-all value into rows
 * added later, and ProcessChkedChange lets code change the header state without the rows being
 * rewritten.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using GalneVan.Tools.SysMVPCommon;

namespace GalneVan.Widgets.BriroNex
{
    public partial class CalendarsViewUserControl : MVPUserControlView
    {
        #region Constants
        /// <summary>
        /// Passed to LogError as the class part of every logged exception in this control.
        /// </summary>
        private const string CLASS_NAME = "CalendarsViewUserControl";
        #endregion

        #region Delegate For Notifying Upper
        /// <summary>
        /// Receives the value of a row's "Tag" cell, which is passed up unchanged.
        /// </summary>
        public delegate void GetCalendarObject(Object p_CalendarObj);
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        /// <summary>
        /// Receives the clicked row's "Tag" value together with the row and column indices of the
        /// hit.
        /// </summary>
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        #endregion

        #region Private Members
        /// <summary>
        /// Created only in the Load handler, and only when the "Select All" column is visible;
        /// otherwise it stays null, which is why most handlers test it before use.
        /// </summary>
        CheckBox m_CkBox = null;
        /// <summary>
        /// CKBoxValue is the last select-all value requested from outside; ProcessChkedChange set
        /// to false makes the next CheckedChanged return without touching the rows.
        /// </summary>
        bool CKBoxValue = false, ProcessChkedChange=true;
        /// <summary>
        /// Schema table kept so CellPainting can reach each column's ExtendedProperties; it stays
        /// null with the parameterless constructor, and then header images are not drawn.
        /// </summary>
        DataTable m_DataTable = null;
        #endregion

        #region Public Event Section
        public event GetCalendarObject eGetCalendarObject;
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        public event del_RightClick evt_RightClick;
        #endregion

        #region Constructor
        public CalendarsViewUserControl()
        {
            // Adds no grid columns and leaves m_DataTable null.
            InitializeComponent();
        }
        public CalendarsViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();
            m_DataTable = p_ColsDataTable;
            DataGridViewColumn col = null;
            // Builds one grid column per schema column, in schema order, so grid column indices
            // match m_DataTable column indices, which CellPainting depends on.
            foreach (DataColumn dc in p_ColsDataTable.Columns)
            {
                if (dc.DataType == typeof(bool))
                    col = new DataGridViewCheckBoxColumn();
                else if (dc.DataType == typeof(Image) || dc.DataType == typeof(Bitmap))
                {
                    col = new DataGridViewImageColumn();
                    // With a null NullValue, an empty image cell draws nothing instead of the
                    // grid's default placeholder image.
                    col.DefaultCellStyle.NullValue = null;
                } 
                else
                    col = new DataGridViewTextBoxColumn();

                // The select column and Bitmap columns become fixed 20-pixel, centred,
                // non-resizable columns with blank header text; a Bitmap header gets its picture
                // from CellPainting instead.
                if (dc.ColumnName == "Select All" || dc.DataType == typeof(Bitmap))
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.Name = dc.ColumnName;
                    col.HeaderText = "";
                    col.Width = 20;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.Resizable = DataGridViewTriState.False;
                }
                else
                    col.Name = dc.ColumnName;
                
                col.ValueType = dc.DataType;
                // Convert.ToBoolean(null) is false, so a column without a "Hidden" extended
                // property stays visible.
                if (Convert.ToBoolean(dc.ExtendedProperties["Hidden"]))
                    col.Visible = false;
                sysDataGridViewCalendar.Columns.Add(col);
            }
        }
        #endregion

        #region Public Interfaces
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // Called off the UI thread, the method re-enters itself through Invoke so the grid
                // is only touched on its owning thread.
                if (sysDataGridViewCalendar.InvokeRequired)
                    sysDataGridViewCalendar.Invoke(new m_AssignDataTable(AssignDataTable), p_DataTable);
                else
                {
                    sysDataGridViewCalendar.SetVirtualDataSource(p_DataTable);
                    // The header checkbox, disabled at load or by clearing, is turned back on only
                    // once a non-null table is bound.
                    if (p_DataTable != null && m_CkBox != null)
                        m_CkBox.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed here, as in every method of this control, so
                // callers never see a failure.
                MainUserControl.LogError(CLASS_NAME, "AssignDataTable", ex);
            }
        }
        //Check/UnCheck the "Select ALL" CheckBox
        public void CheckCkBox(bool p_Check)
        { 
            try
            {
                // The value is stored before the checkbox is touched, so it is kept even when
                // m_CkBox is null and the next line throws; setting Checked can raise
                // CheckedChanged, which rewrites every cached row.
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", ex);
            }
        }
        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                // Unlike the other public methods, this one does not marshal through Invoke.
                label_SectionName.Text = p_folderName;
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "UpdateCurrentFolderName", ex);
            }
        }
        public void UpdateCalendarsViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewCalendar.InvokeRequired)
                {
                    sysDataGridViewCalendar.Invoke(new m_Refresh(UpdateCalendarsViewUserCtrl));
                }
                else
                    sysDataGridViewCalendar.UpdateSysGridView();
            }
            catch (System.Exception ex)
            {
                // Logged under the name "Refresh" rather than the method name.
                MainUserControl.LogError(CLASS_NAME, "Refresh", ex);
            }
        }
        //clear calendar records, disable the "Select ALL" checkbox
        public void ClearCalendarViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewCalendar.InvokeRequired)
                {
                    sysDataGridViewCalendar.Invoke(new m_Clear(ClearCalendarViewUserCtrl));
                }
                else
                {
                    // The checkbox stays disabled after clearing until AssignDataTable binds a
                    // non-null table.
                    sysDataGridViewCalendar.Rows.Clear();
                    if (m_CkBox != null)
                        m_CkBox.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearCalendarViewUserCtrl", ex);
            }
        }
        //only store value for "Select ALL" Checkbox
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                // Only records the value; it takes effect when RowsAdded next reconciles the
                // header or seeds a new row.
                CKBoxValue = p_Check;
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", ex);
            }
        }
        #endregion

        #region Delegates for delegate Section
        /// <summary>
        /// Private delegate types used only to marshal the public methods through Invoke.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Refresh();
        private delegate void m_Clear();

        #endregion

        #region Events Handler
        private void sysDataGridViewCalendar_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // Row index -1 is the column header, which carries no record.
                if (e.RowIndex == -1)//This row is column header
                    return;
                else
                {
                    // The "Tag" column holds the object handed upward; rows with a null Tag raise
                    // nothing.
                    object enty = sysDataGridViewCalendar.Rows[e.RowIndex].Cells["Tag"].Value;
                    if (enty != null)
                        if (eGetCalendarObject != null)
                            eGetCalendarObject(enty);
                }
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewCalendar_CellClick", ex);
            }
        }
        private void CalendarsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // GetCellDisplayRectangle(0, -1, true) below takes the header cell of column 0, so
                // the checkbox lines up only when "Select All" is the first column.
                if (!sysDataGridViewCalendar.Columns["Select All"].Visible)
                    return;
                m_CkBox = new CheckBox();
                //Get the column header cell bounds
                Rectangle rect = sysDataGridViewCalendar.GetCellDisplayRectangle(0, -1, true);
                //change the location and size of the header checkbox
                m_CkBox.Size = new Size(16, 16);
                m_CkBox.BackColor = Color.Transparent;
                // Centres the 16x16 box in the header cell, one pixel right of centre: for a 20x24
                // header rectangle, x = 10 - 8 + 1 = 3 and y = 12 - 8 = 4.
                Point point = new Point(rect.Width / 2 - m_CkBox.Width / 2 + 1, rect.Height / 2 - m_CkBox.Height / 2);
                m_CkBox.Location = point;
                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                // CheckStateChanged fires on every state change, including Checked to
                // Indeterminate, where Checked stays true and CheckedChanged does not fire, so
                // this keeps a suppression flag from lingering into a later user toggle.
                m_CkBox.CheckStateChanged += delegate { ProcessChkedChange = true; };
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                //add checkbox to the header cell of datagridview
                sysDataGridViewCalendar.Controls.Add(m_CkBox);
                // Starts disabled until AssignDataTable binds data.
                m_CkBox.Enabled = false;
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CalendarsViewUserControl_Load", ex);
            }
        }
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // A click that leaves the box indeterminate is forced to Unchecked, so the upper
                // event only reports true when the box ends fully checked.
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;
                if (evt_TopCkBoxChecked != null)
                    evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_MouseClick", ex);
            }

        }

        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A suppressed pass clears the flag and returns, so code that changes the header
                // state can do so without the rows being rewritten.
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }
                // Only the Checked state marks every cached row true; Unchecked and Indeterminate
                // both clear every row, which is why code sets ProcessChkedChange to false before
                // switching to Indeterminate.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (null != sysDataGridViewCalendar.m_dtCacheSource)
                    {
                        for (int i = 0; i < sysDataGridViewCalendar.m_dtCacheSource.Rows.Count; i++)
                            sysDataGridViewCalendar.m_dtCacheSource.Rows[i]["Select All"] = true;
                    }
                }
                else
                {
                    if (null != sysDataGridViewCalendar.m_dtCacheSource)
                    {
                        for (int i = 0; i < sysDataGridViewCalendar.m_dtCacheSource.Rows.Count; i++)
                            sysDataGridViewCalendar.m_dtCacheSource.Rows[i]["Select All"] = false;
                    }
                }
                // In virtual mode, cells are read from the cache table, so a repaint is enough to
                // show the rewritten values.
                sysDataGridViewCalendar.Refresh();
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckedChanged", ex);
            }
        }

        private void sysDataGridViewCalendar_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

            try
            {
                if (null != m_DataTable)
                {
                    //draw image for image column header
                    if (e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(System.Drawing.Bitmap))
                    {
                        // The image comes from the schema column's "Image" extended property,
                        // stretched over the header bounds; Handled stops the default header from
                        // being drawn over it.
                        e.Graphics.DrawImage((Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"], e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewCalendar_CellPainting", ex);
            }
        }
        /// <summary>
        /// Wired to RowEnter by the designer but does nothing.
        /// </summary>
        private void sysDataGridViewCalendar_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void sysDataGridViewCalendar_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // A batch of several rows reconciles the header with the cache; a single row
                // instead takes the stored value, and a null checkbox skips reconciliation.
                if (e.RowCount > 1 && m_CkBox != null)
                {
                    if (CKBoxValue)
                    {
                        // With 5 rows, all 5 marked true gives Checked, while 3 of 5 gives
                        // Indeterminate under suppression, so the mixed marks are kept.
                        if (sysDataGridViewCalendar.RowCount == sysDataGridViewCalendar.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            // Called directly so the rows are rewritten even when the box was
                            // already Checked and no event fired.
                            m_CkBox_CheckedChanged(sender, e);
                        }
                        else
                        {
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                        }
                    }
                    else
                    {
                        m_CkBox.CheckState = CheckState.Unchecked;
                        // Rows are rewritten only when every row is already false, leaving mixed
                        // marks alone.
                        if (sysDataGridViewCalendar.RowCount == sysDataGridViewCalendar.m_dtCacheSource.Select("[Select All] = false").Length)
                            m_CkBox_CheckedChanged(sender, e);
                    }
                }
                else if (e.RowCount == 1)
                {
                    if (m_CkBox != null)
                    {
                        m_CkBox.Checked = CKBoxValue;
                        if (CKBoxValue)
                            m_CkBox.CheckState = CheckState.Checked;
                        else
                            m_CkBox.CheckState = CheckState.Unchecked;
                    }
                    // Runs even when m_CkBox is null, seeding the new cached row with the stored
                    // select-all value.
                    sysDataGridViewCalendar.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }
                if (e.RowIndex == 0)//auto click the first row for apearring the preview pane
                {
                    // Simulates a click on column 1 of the first row so its Tag is raised through
                    // eGetCalendarObject as soon as data arrives.
                    DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(1, e.RowIndex);
                    sysDataGridViewCalendar_CellClick(sender, args);
                }
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewCalendar_RowsAdded", ex);
            }

        }
        private void sysDataGridViewCalendar_MouseClick(object sender, MouseEventArgs e)//handle right click
        {
            try
            {
                // HitTest returns a negative row index for the header and the empty area below the
                // rows, and those clicks are ignored.
                int RowIndex = sysDataGridViewCalendar.HitTest(e.X, e.Y).RowIndex;
                if (RowIndex < 0)
                    return;
                int ColumnIndex = sysDataGridViewCalendar.HitTest(e.X, e.Y).ColumnIndex;
                if (e.Button == MouseButtons.Right)
                {
                    // A right click moves the selection to the clicked row before evt_RightClick
                    // reports that row's Tag value.
                    if (sysDataGridViewCalendar.SelectedRows.Count > 0)
                        sysDataGridViewCalendar.SelectedRows[0].Selected = false;//clear other rows
                    sysDataGridViewCalendar.Rows[RowIndex].Selected = true;
                    if (evt_RightClick != null)
                        evt_RightClick(sysDataGridViewCalendar["Tag", RowIndex].Value, RowIndex, ColumnIndex);
                }
                else
                    if (e.Button == MouseButtons.Left)
                    {
                        // A left click on the select column re-reads the cached "Select All"
                        // counts and brings the header checkbox into line with them.
                        if (ColumnIndex == sysDataGridViewCalendar.Columns["Select All"].Index)
                        {
                            if (Convert.ToBoolean(sysDataGridViewCalendar[ColumnIndex, RowIndex].Value))
                            {
                                // Example: with 4 rows all marked true, the header becomes Checked
                                // and true is reported upward; if only some are true, it becomes
                                // Indeterminate.
                                if (sysDataGridViewCalendar.RowCount == sysDataGridViewCalendar.m_dtCacheSource.Select("[Select All] = true").Length)
                                {
                                    if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                                    {
                                        ProcessChkedChange = false;
                                        m_CkBox.CheckState = CheckState.Checked;
                                        evt_TopCkBoxChecked(true);
                                    }
                                }
                                else
                                {
                                    if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                    {
                                        // Going from Unchecked to Indeterminate reports true
                                        // upward; going from Checked to Indeterminate reports
                                        // nothing.
                                        if (m_CkBox.CheckState == CheckState.Unchecked)
                                            evt_TopCkBoxChecked(true);
                                        ProcessChkedChange = false;
                                        m_CkBox.CheckState = CheckState.Indeterminate;
                                    }
                                }
                            }
                            else
                                if (!Convert.ToBoolean(sysDataGridViewCalendar[ColumnIndex, RowIndex].Value))
                                {
                                    // When every row is false, the header becomes Unchecked and
                                    // false is reported upward.
                                    if (sysDataGridViewCalendar.RowCount == sysDataGridViewCalendar.m_dtCacheSource.Select("[Select All] = false").Length)
                                    {
                                        if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                        {
                                            ProcessChkedChange = false;
                                            m_CkBox.CheckState = CheckState.Unchecked;
                                            evt_TopCkBoxChecked(false);
                                        }
                                    }
                                    else
                                    {
                                        // Mixed marks turn the header Indeterminate under
                                        // suppression, so no rows are rewritten and no event is
                                        // raised.
                                        if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                        {
                                            ProcessChkedChange = false;
                                            m_CkBox.CheckState = CheckState.Indeterminate;
                                        }
                                    }
                                }
                        }
                    }
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewCalendar_MouseClick", ex);
            }
        }


        private void sysDataGridViewCalendar_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // A header click on a non-empty grid raises the first row's Tag value upward, just
                // as a click on that row would.
                if (sysDataGridViewCalendar.RowCount == 0)
                    return;
                Object enty = sysDataGridViewCalendar.Rows[0].Cells["Tag"].Value;//view the preview of the first record when click column header 
                if (enty != null)
                    if (eGetCalendarObject != null)
                        eGetCalendarObject(enty);
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewCalendar_ColumnHeaderMouseClick", ex);
            }
        }

        #endregion
    }
}
