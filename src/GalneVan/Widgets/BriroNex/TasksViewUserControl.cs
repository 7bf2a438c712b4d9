/*
 * Shows a task list as a read-only, virtual-mode grid with a "select all" check box drawn over the
 * first column header. The schema constructor builds one grid column per DataColumn, and
 * AssignDataTable then feeds rows through SetVirtualDataSource. The header box is created on Load
 * and kept in step with the per-row "Select All" values in the grid's m_dtCacheSource. The
 * ProcessChkedChange flag lets code change the box without CheckedChanged rewriting every row. Row
 * clicks, the first added row and header clicks raise eGetTaskObject with the row's "Tag" cell,
 * and the public grid methods marshal onto the UI thread with Invoke.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using GalneVan.Tools.SysMVPCommon;
using System.Runtime;

namespace GalneVan.Widgets.BriroNex
{
    public partial class TasksViewUserControl : MVPUserControlView 
    {
        # region ***Constructors***
        public TasksViewUserControl()
        {            
            InitializeComponent();
        }
        /// <summary>
        /// Columns are added in the same order as p_ColsDataTable.Columns, so grid column index i
        /// matches m_DataTable column i; CellPainting depends on that.
        /// </summary>
        public TasksViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();
            m_DataTable = p_ColsDataTable;

            DataGridViewColumn dgvCol = null;

            foreach (DataColumn col in p_ColsDataTable.Columns)
            {

                // Picks the cell type from the data type: bool gives a check box, Image or Bitmap
                // gives an image cell, and anything else gives a text cell.
                if (col.DataType == typeof(bool))
                    dgvCol = new DataGridViewCheckBoxColumn();
                else if (col.DataType == typeof(Image) || col.DataType == typeof(Bitmap))
                {
                    dgvCol = new DataGridViewImageColumn();
                    // A null NullValue makes empty image cells paint nothing instead of the image
                    // column's default placeholder picture.
                    dgvCol.DefaultCellStyle.NullValue = null;
                }
                else
                    dgvCol = new DataGridViewTextBoxColumn();

                // Only Bitmap columns get this narrow layout, not Image ones. Example: a Bitmap
                // column "Flag" becomes a fixed 20-pixel, non-resizable column with an empty
                // header, and CellPainting draws its header image.
                if (col.ColumnName == "Select All" || col.DataType == typeof(Bitmap))
                {
                    dgvCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dgvCol.Name = col.ColumnName;
                    dgvCol.HeaderText = "";
                    dgvCol.Width = 20;
                    dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvCol.Resizable = DataGridViewTriState.False;
                }
                else
                    dgvCol.Name = col.ColumnName;

                // Convert.ToBoolean(null) is false, so a column with no "Hidden" property stays
                // visible.
                if (Convert.ToBoolean(col.ExtendedProperties["Hidden"]))
                    dgvCol.Visible = false;

                this.sysDataGridViewTasks.Columns.Add(dgvCol);
            }

            // Fill applies only to columns whose AutoSizeMode is not None, so the fixed 20-pixel
            // columns keep their width.
            sysDataGridViewTasks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
        # endregion

        #region Delegates

        /// <summary>
        /// Raised with the "Tag" value of the clicked row, the first row when rows are added, or
        /// the first row on a header click.
        /// </summary>
        public delegate void GetTaskObject(object p_TaskObj);
        public event GetTaskObject eGetTaskObject;

        /// <summary>
        /// Raised with the header box's state after a user click, or when a cell click makes every
        /// row agree.
        /// </summary>
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public event del_TopCkBoxChecked evt_TopCkBoxChecked = null;

        /// <summary>
        /// Receives the right-clicked row's "Tag" value plus its row and column index.
        /// </summary>
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        public event del_RightClick evt_RightClick = null;
        
        /// <summary>
        /// Signatures used only to re-enter the matching public method through Invoke on the grid's
        /// thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();

        #endregion

        #region ***Methods***

        /// <summary>
        /// When called off the UI thread, Invoke re-runs this method synchronously on the grid's
        /// thread. Errors are logged, not rethrown.
        /// </summary>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                if (sysDataGridViewTasks.InvokeRequired)
                {
                    sysDataGridViewTasks.Invoke(
                        new m_AssignDataTable(AssignDataTable),
                        new object[] { p_DataTable });
                }
                else
                {
                    sysDataGridViewTasks.SetVirtualDataSource(p_DataTable);
                    // The header box exists only if "Select All" was visible at Load, and it stays
                    // disabled until a non-null table arrives.
                    if (p_DataTable != null && m_CkBox != null)
                        m_CkBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AssignDataTable",ex);
            }
        }

        /// <summary>
        /// Requires m_CkBox, which Load creates. Setting Checked raises CheckedChanged, which
        /// rewrites every cached row's "Select All" while ProcessChkedChange is true.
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

        /// <summary>
        /// No Invoke here, so callers must already be on the UI thread.
        /// </summary>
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
        /// The return after Invoke makes UpdateSysGridView run once, on the UI thread.
        /// </summary>
        public void UpdateTasksViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridViewTasks.InvokeRequired)
                {
                    this.sysDataGridViewTasks.Invoke(new m_Refresh(UpdateTasksViewUserCtrl));
                    return;
                }
                this.sysDataGridViewTasks.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Refresh", ex);
            }
        }

        public void ClearTasksViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridViewTasks.InvokeRequired)
                {
                    sysDataGridViewTasks.Invoke(new m_Clear(ClearTasksViewUserCtrl));
                    return;
                }
                // Disabling the header box here pairs with AssignDataTable enabling it again, so
                // it can't be used on an empty grid.
                sysDataGridViewTasks.Rows.Clear();
                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearTasksViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Only records the value. RowsAdded later uses it to set the header box and to seed newly
        /// added rows.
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

        private void sysDataGridViewTasks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row -1 is the column header row, which has no "Tag" cell.
                if (e.RowIndex == -1)
                    return;

                object objData = sysDataGridViewTasks.Rows[e.RowIndex].Cells["Tag"].Value;

                if (objData != null && null != eGetTaskObject)
                {
                    eGetTaskObject.Invoke(objData);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewTasks_CellClick", ex);
            }
        }

        private void TasksViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Needs a column named "Select All". When it is hidden, m_CkBox stays null and
                // every later m_CkBox access is guarded or logged.
                if (!sysDataGridViewTasks.Columns["Select All"].Visible)
                    return;

                m_CkBox = new CheckBox();
                // Uses column 0's header rectangle, so the box sits over the first column, where
                // "Select All" is expected. Example: a 20x24 header gives a location of (20/2 - 8
                // + 1, 24/2 - 8) = (3, 4).
                Rectangle rect = sysDataGridViewTasks.GetCellDisplayRectangle(0, -1, true);
                m_CkBox.Size = new Size(16, 16);
                m_CkBox.BackColor = Color.Transparent;
                Point newPoint = new Point(rect.Width / 2 - m_CkBox.Width / 2 + 1, rect.Height / 2 - m_CkBox.Height / 2);
                m_CkBox.Location = newPoint;
                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                // Changing Indeterminate to or from Checked leaves Checked true, so CheckedChanged
                // does not fire. This handler still clears the suppression flag so it doesn't
                // linger for the next change.
                m_CkBox.CheckStateChanged += delegate { ProcessChkedChange = true; };
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                // Added as a child of the grid so it moves and scrolls with the header.
                sysDataGridViewTasks.Controls.Add(m_CkBox);
                m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "TasksViewUserControl_Load", ex);
            }
        }

        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // A click that leaves the box Indeterminate is forced to Unchecked before
                // listeners hear the state.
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

        /// <summary>
        /// When the flag is false, the change is skipped once and the flag is re-armed. Otherwise
        /// Checked writes true to every cached row and any other state writes false. Refresh then
        /// repaints the virtual cells, which are read from the cache.
        /// </summary>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }

                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (null != sysDataGridViewTasks.m_dtCacheSource)
                    {
                        for (int i = 0; i < sysDataGridViewTasks.m_dtCacheSource.Rows.Count; i++)
                            sysDataGridViewTasks.m_dtCacheSource.Rows[i]["Select All"] = true;
                    }
                }
                else
                {
                    if (null != sysDataGridViewTasks.m_dtCacheSource)
                    {
                        for (int i = 0; i < sysDataGridViewTasks.m_dtCacheSource.Rows.Count; i++)
                            sysDataGridViewTasks.m_dtCacheSource.Rows[i]["Select All"] = false;
                    }
                }

                sysDataGridViewTasks.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Replaces header painting for Bitmap columns with the image stored in that column's
        /// ExtendedProperties["Image"], stretched to the cell bounds. e.Handled stops the default
        /// header from painting over it. Without a schema table nothing is drawn.
        /// </summary>
        private void sysDataGridViewTasks_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (null != m_DataTable)
                {
                    if (e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(Bitmap))
                    {
                        e.Graphics.DrawImage((Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"], e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewTasks_CellPainting", ex);
            }
        }
        private void sysDataGridViewTasks_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// A batch of rows sets the header box from the cache. Example: with CKBoxValue true, 5
        /// rows and 3 selected, the box goes Indeterminate with suppression, so no row changes.
        /// With all 5 selected it goes Checked and CheckedChanged writes true to all.
        /// </summary>
        private void sysDataGridViewTasks_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (e.RowCount > 1 && m_CkBox != null)
                {
                    if (CKBoxValue)
                    {
                        if (sysDataGridViewTasks.RowCount == sysDataGridViewTasks.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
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
                        // Moving from Checked to Unchecked here raises CheckedChanged, which
                        // clears every row while the flag is true. The explicit call below covers
                        // the case where the box was already Unchecked.
                        m_CkBox.CheckState = CheckState.Unchecked;
                        if (sysDataGridViewTasks.RowCount == sysDataGridViewTasks.m_dtCacheSource.Select("[Select All] = false").Length)
                            m_CkBox_CheckedChanged(sender, e);
                    }
                }
                else if (e.RowCount == 1)
                {
                    if (m_CkBox != null)
                    {
                        // A single added row takes the stored value, and that value is written
                        // into its cache row too.
                        m_CkBox.Checked = CKBoxValue;
                        if (CKBoxValue)
                            m_CkBox.CheckState = CheckState.Checked;
                        else
                            m_CkBox.CheckState = CheckState.Unchecked;
                    }

                    sysDataGridViewTasks.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }

                // Simulating a click on row 0, column 1 reports the first task to eGetTaskObject
                // as soon as rows arrive.
                if (e.RowIndex == 0)
                {
                    DataGridViewCellEventArgs o = new DataGridViewCellEventArgs(1, e.RowIndex);
                    sysDataGridViewTasks_CellClick(sender, o);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewTasks_RowsAdded", ex);
            }
        }

        private void sysDataGridViewTasks_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // HitTest gives -1 for the header row and for empty space below the rows, and
                // those clicks are ignored.
                int indexRow = sysDataGridViewTasks.HitTest(e.X, e.Y).RowIndex;
                if (indexRow < 0) return;

                int indexCol = sysDataGridViewTasks.HitTest(e.X, e.Y).ColumnIndex;

                if (e.Button == MouseButtons.Right)
                {
                    // MultiSelect is off, so at most one row is selected. The old one is cleared
                    // before the right-clicked row is selected.
                    if (sysDataGridViewTasks.SelectedRows.Count > 0)
                        sysDataGridViewTasks.SelectedRows[0].Selected = false;
                    sysDataGridViewTasks.Rows[indexRow].Selected = true;

                    if (null != evt_RightClick)
                        evt_RightClick(sysDataGridViewTasks["Tag", indexRow].Value, indexRow, indexCol);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // The cell value is read as it is after the click. The header box is then set
                    // to Checked, Unchecked or Indeterminate by comparing RowCount with the
                    // matching cached rows.
                    if (indexCol == sysDataGridViewTasks.Columns["Select All"].Index)
                    {
                        if (Convert.ToBoolean(sysDataGridViewTasks[indexCol, indexRow].Value))
                        {
                            if (sysDataGridViewTasks.RowCount == sysDataGridViewTasks.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    // Suppression stops CheckedChanged from rewriting rows the
                                    // user set one by one.
                                    this.ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    evt_TopCkBoxChecked(true);
                                }
                            }
                            else
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    // Going from Unchecked to partly selected reports true to
                                    // listeners. Going from Checked reports nothing.
                                    if (m_CkBox.CheckState == CheckState.Unchecked)
                                        evt_TopCkBoxChecked(true);

                                    this.ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else if (Convert.ToBoolean(sysDataGridViewTasks[indexCol, indexRow].Value) == false)
                        {
                            if (sysDataGridViewTasks.RowCount == sysDataGridViewTasks.m_dtCacheSource.Select("[Select All] = false").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    this.ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Unchecked;
                                    evt_TopCkBoxChecked(false);
                                }
                            }
                            else
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    this.ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewTasks_MouseClick", ex);
            }
        }

        /// <summary>
        /// Any header click, including one that sorts, reports the first row's task. An empty grid
        /// reports nothing.
        /// </summary>
        private void sysDataGridViewTasks_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (sysDataGridViewTasks.RowCount == 0)
                    return;
                object objData = sysDataGridViewTasks.Rows[0].Cells["Tag"].Value;

                if (objData != null && null != eGetTaskObject)
                {
                    eGetTaskObject.Invoke(objData);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewTasks_ColumnHeaderMouseClick", ex);
            }
        }
        #endregion

        #region ***Fields***
       
        /// <summary>
        /// Used as the control's Name and as the source tag in every logged error.
        /// </summary>
        private const string CLASS_NAME = "TasksViewUserControl";
        /// <summary>
        /// Null unless "Select All" was visible when Load ran.
        /// </summary>
        private CheckBox m_CkBox;
        /// <summary>
        /// CKBoxValue starts false. ProcessChkedChange true means the next CheckedChanged is
        /// applied, and false means it is skipped once.
        /// </summary>
        private Boolean CKBoxValue, ProcessChkedChange = true;
        /// <summary>
        /// Set only by the schema constructor. With the parameterless constructor it stays null,
        /// and CellPainting does nothing.
        /// </summary>
        private DataTable m_DataTable;
        #endregion
    }

}
