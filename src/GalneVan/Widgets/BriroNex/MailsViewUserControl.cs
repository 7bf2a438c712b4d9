/*
 * Shows mail rows in a read-only, full-row-select virtual grid, with a three-state checkbox in the
 * header that follows the per-row "Select All" column and raises events for listeners. The
 * DataTable constructor builds grid columns from the table's schema. AssignDataTable,
 * UpdateMailsViewUserCtrl and ClearMailsViewUserCtrl re-invoke themselves through Invoke when
 * called off the grid's thread. The header box exists only after Load has run with a visible
 * "Select All" column, so m_CkBox can be null, and several members test for that.
 * ProcessChkedChange is a one-shot flag: code that sets the box's state itself clears it, so the
 * next CheckedChanged does not rewrite every row. Row clicks and additions pass the row's "Tag"
 * cell value to eGetMailObject, right-clicks go to evt_RightClick, and header box changes go to
 * evt_TopCkBoxChecked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;
using UIGadgets;
using System.Data.Common;
using CDT.MessagingHelper;
using MainUserControl = GalneVan.Tools.SysMVPCommon.MVPUserControlView;

namespace GalneVan.Widgets.BriroNex
{
    [NavigationInfo("MailsViewUserControl", "CenterPanel")]
    public partial class MailsViewUserControl : MVPUserControlView
    {
        #region Member Variables
        /// <summary>
        /// Passed as the class name to every LogError call here.
        /// </summary>
        private const string CLASS_NAME = "MailsViewUserControl";
        /// <summary>
        /// Header checkbox laid over the grid; stays null if Load never creates it.
        /// </summary>
        private CheckBox m_CkBox = null;
        /// <summary>
        /// Last requested header state, written to each row that arrives on its own and used to
        /// pick the header state after a batch of rows.
        /// </summary>
        private bool CKBoxValue = false;
        /// <summary>
        /// When false, the next m_CkBox_CheckedChanged only resets it and skips the row update. The
        /// CheckStateChanged handler also resets it, which covers state changes where Checked does
        /// not change.
        /// </summary>
        private bool ProcessChkedChange = true;
        /// <summary>
        /// Schema given to the second constructor; CellPainting reads header images from it by grid
        /// column index, so both must keep the same column order.
        /// </summary>
        private DataTable m_DataTable = null;
        #endregion Member Variables

        #region Constructors
        /// <summary>
        /// Builds the layout only: no grid columns are added and m_DataTable stays null, so Load's
        /// lookup of the "Select All" column throws, is logged, and no header box is made.
        /// </summary>
        public MailsViewUserControl()
        {
            InitializeComponent();
        }

        public MailsViewUserControl(DataTable p_DataTable)
        {
            InitializeComponent();

            DataGridViewColumn col = null;
            m_DataTable = p_DataTable;

            // Adds one grid column per table column, in the same order, which CellPainting's
            // index-based lookup relies on.
            foreach (DataColumn col1 in p_DataTable.Columns)
            {

                if (col1.DataType == typeof(bool))
                    col = new DataGridViewCheckBoxColumn();
                else if (col1.DataType == typeof(Image) || col1.DataType == typeof(Bitmap)) //image
                {
                    // Setting NullValue to null makes empty image cells draw blank instead of the
                    // grid's default placeholder image.
                    col = new DataGridViewImageColumn();
                    col.DefaultCellStyle.NullValue = null;
                }
                else
                    col = new DataGridViewTextBoxColumn();

                // The "Select All" column and Bitmap columns become fixed 20-pixel, centered,
                // non-resizable columns with no header text. A Bitmap column gets its header image
                // from CellPainting.
                if (col1.ColumnName == "Select All" || col1.DataType == typeof(Bitmap))
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.Name = col1.ColumnName;
                    col.HeaderText = "";
                    col.Width = 20;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.Resizable = DataGridViewTriState.False;
                }
                else
                    col.Name = col1.ColumnName;


                // Convert.ToBoolean(null) returns false, so a column without a "Hidden" property
                // stays visible.
                if (Convert.ToBoolean(col1.ExtendedProperties["Hidden"]))
                    col.Visible = false;

                sysDataGridViewMails.Columns.Add(col);

            }
        }
        #endregion Constructors

        #region Member functions
        /// <summary>
        /// Gives the table to the grid's virtual source and, for a non-null table, enables the
        /// header box. Off-thread calls are sent back through Invoke with the same argument.
        /// </summary>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                if (this.sysDataGridViewMails.InvokeRequired)
                {
                    this.sysDataGridViewMails.Invoke(new m_AssignDataTable(this.AssignDataTable), p_DataTable);
                    return;
                }
                this.sysDataGridViewMails.SetVirtualDataSource(p_DataTable);
                if (p_DataTable != null && m_CkBox != null)
                    m_CkBox.Enabled = true;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "AssignDataTable", e);
            }
        }

        /// <summary>
        /// Asks the grid to refresh itself, on the grid's own thread.
        /// </summary>
        public void UpdateMailsViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridViewMails.InvokeRequired)
                {
                    this.sysDataGridViewMails.Invoke(new m_Refresh(this.UpdateMailsViewUserCtrl));
                    return;
                }
                this.sysDataGridViewMails.UpdateSysGridView();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "Refresh", e);
            }
        }

        /// <summary>
        /// Runs on the calling thread with no Invoke. An out-of-range row number throws, and the
        /// error is logged after ClearSelection has already cleared the selection.
        /// </summary>
        public void SelectRow(int p_intRowNo)
        {
            try
            {
                this.sysDataGridViewMails.ClearSelection();
                this.sysDataGridViewMails.Rows[p_intRowNo].Selected = true;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "SelectRow", e);
            }
        }

        /// <summary>
        /// Clears the grid's rows and disables the header box until AssignDataTable supplies data
        /// again.
        /// </summary>
        public void ClearMailsViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridViewMails.InvokeRequired)
                {
                    this.sysDataGridViewMails.Invoke(new m_Clear(this.ClearMailsViewUserCtrl));
                    return;
                }
                this.sysDataGridViewMails.Rows.Clear();
                if(m_CkBox != null)
                    m_CkBox.Enabled = false;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearMailsViewUserCtrl", e);
            }
        }

        /// <summary>
        /// CKBoxValue is stored before the box is touched, so it is kept even if m_CkBox is still
        /// null and the next line throws and is logged. Setting Checked here leaves the flag as it
        /// is, so CheckedChanged rewrites every row to match.
        /// </summary>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", e);
            }
        }

        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                this.label_SectionName.Text = p_folderName;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "UpdateCurrentFolderName", e);
            }
        }

        /// <summary>
        /// Records the desired header state without touching the box or any row. RowsAdded applies
        /// it later.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", e);
            }
        }

        #endregion Member functions

        #region Control Events
        /// <summary>
        /// Draws a sky-blue outline around the section title bar.
        /// </summary>
        private void panel_Section_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Rectangle Rect = this.panel_Section.ClientRectangle;
                e.Graphics.DrawRectangle(Pens.SkyBlue, Rect);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "panel_Section_Paint", ex);
            }
        }

        /// <summary>
        /// Ignores header clicks (row -1). A click in "Select All" brings the header box in line
        /// with the cached row values, then any click reports the row's "Tag" cell value.
        /// </summary>
        private void sysDataGridViewMails_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                    return;

                int RowIndex = e.RowIndex;
                int ColumnIndex = e.ColumnIndex;
                // If the grid has no "Select All" column, this lookup throws and the Tag event is
                // not raised for the click.
                if (ColumnIndex == this.sysDataGridViewMails.Columns["Select All"].Index)
                {
                    if (Convert.ToBoolean(this.sysDataGridViewMails[ColumnIndex, RowIndex].Value))
                    {
                        // All-selected check: with RowCount 5 and five cached rows where "Select
                        // All" is true, the box moves to Checked and listeners get true. With four
                        // such rows it becomes Indeterminate instead.
                        if (this.sysDataGridViewMails.RowCount == this.sysDataGridViewMails.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                            {
                                ProcessChkedChange = false;
                                this.m_CkBox.CheckState = CheckState.Checked;
                                if (null != this.evt_TopCkBoxChecked)
                                    this.evt_TopCkBoxChecked(true);
                            }
                        }
                        else
                        {
                            if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                            {
                                // Moving from Unchecked to partly selected also reports true to
                                // listeners, because at least one row is now selected.
                                if (m_CkBox.CheckState == CheckState.Unchecked)
                                    if (null != this.evt_TopCkBoxChecked)
                                        this.evt_TopCkBoxChecked(true);
                                ProcessChkedChange = false;
                                this.m_CkBox.CheckState = CheckState.Indeterminate;
                            }

                        }
                    }
                    else
                    {
                        if (!Convert.ToBoolean(this.sysDataGridViewMails[ColumnIndex, RowIndex].Value))
                        {
                            // Mirror of the branch above: only when every cached row is false does
                            // the box become Unchecked and listeners get false. Otherwise it shows
                            // Indeterminate.
                            if (this.sysDataGridViewMails.RowCount == this.sysDataGridViewMails.m_dtCacheSource.Select("[Select All] = false").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    this.m_CkBox.CheckState = CheckState.Unchecked;
                                    if (null != this.evt_TopCkBoxChecked)
                                        this.evt_TopCkBoxChecked(false);
                                }
                            }
                            else
                            {
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                    }
                }
                Object MailObject = this.sysDataGridViewMails.Rows[e.RowIndex].Cells["Tag"].Value;
                if (MailObject!=null&& this.eGetMailObject != null)
                {
                    eGetMailObject(MailObject);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewMails_CellClick", ex);
            }
        }

        /// <summary>
        /// Creates the header box only when the "Select All" column is visible. It stays disabled
        /// until AssignDataTable or a later data load enables it.
        /// </summary>
        private void MailsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                if (!this.sysDataGridViewMails.Columns["Select All"].Visible)
                    return;

                m_CkBox = new CheckBox();
                // Centers a 16-pixel box in the header cell of the first column. For a 20 by 24
                // header cell: x = 10 - 8 + 1 = 3 and y = 12 - 8 = 4.
                Rectangle rect = this.sysDataGridViewMails.GetCellDisplayRectangle(0, -1, true);
                m_CkBox.Size = new Size(16, 16);
                m_CkBox.ThreeState = true;
                m_CkBox.BackColor = System.Drawing.Color.Transparent;
                Point point = new Point(rect.Width / 2 - m_CkBox.Width / 2 + 1, rect.Height / 2 - m_CkBox.Height / 2);

                m_CkBox.Location = point;
                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                m_CkBox.CheckStateChanged += new EventHandler(m_CkBox_CheckStateChanged);
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                // Adding the box to the grid's own Controls places it in grid coordinates, over
                // the header cell.
                this.sysDataGridViewMails.Controls.Add(m_CkBox);
                m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "MailsViewUserControl_Load", ex);
            }
        }

        /// <summary>
        /// Re-arms the flag after any state change, including Checked to Indeterminate, where
        /// Checked stays true and CheckedChanged is not raised to consume it.
        /// </summary>
        void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                ProcessChkedChange = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_MouseClick", ex);
            }
        }
        /// <summary>
        /// A user click that leaves the box Indeterminate is forced to Unchecked, so listeners get
        /// the box's Checked value after that change.
        /// </summary>
        void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.m_CkBox.CheckState == CheckState.Indeterminate)
                    this.m_CkBox.CheckState = CheckState.Unchecked;
                if (null != this.evt_TopCkBoxChecked)
                    this.evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_MouseClick", ex);
            }
        }

        /// <summary>
        /// Handles a real header change by writing the new value into every cached row, then
        /// repainting the grid.
        /// </summary>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ProcessChkedChange == false)
                {
                    ProcessChkedChange = true;
                    return;
                }
                //' Header Checkbox Clicked
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    //Check the check boxes for all rows

                    if (!(this.sysDataGridViewMails.m_dtCacheSource == null))
                    {
                        for (int i = 0; i <= this.sysDataGridViewMails.m_dtCacheSource.Rows.Count - 1; i++)
                        {
                            this.sysDataGridViewMails.m_dtCacheSource.Rows[i]["Select All"] = true;
                        }
                    }
                }
                else
                {
                    //Clear the check boxes for all rows

                    if (!(this.sysDataGridViewMails.m_dtCacheSource == null))
                    {
                        for (int i = 0; i <= this.sysDataGridViewMails.m_dtCacheSource.Rows.Count - 1; i++)
                        {
                            this.sysDataGridViewMails.m_dtCacheSource.Rows[i]["Select All"] = false;
                        }
                    }
                }
                this.sysDataGridViewMails.Refresh();

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// For the header cell of a Bitmap column, draws the image stored in that table column's
        /// "Image" property across the whole cell. Marking the event handled suppresses the default
        /// header painting.
        /// </summary>
        private void sysDataGridViewMails_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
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
            catch (Exception ea)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewMails_CellPainting", ea);
            }
        }

        private void sysDataGridViewMails_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Re-syncs the header box after rows arrive: a batch is compared with CKBoxValue, and a
        /// single row takes CKBoxValue directly.
        /// </summary>
        private void sysDataGridViewMails_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (e.RowCount > 1 && m_CkBox != null)
                {
                    if (CKBoxValue)
                    {
                        // When every cached row is already selected, the handler is called
                        // directly so every row is written as true and the grid repainted.
                        if (this.sysDataGridViewMails.RowCount == this.sysDataGridViewMails.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            m_CkBox_CheckedChanged(sender, e);
                        }
                        else
                        {
                            // Clearing the flag first stops the change to Indeterminate from
                            // rewriting the rows.
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                        }
                    }
                    else
                    {
                        m_CkBox.CheckState = CheckState.Unchecked;
                        // The box is set to Unchecked first. If every row is already false, the
                        // handler runs again to write false to every row and repaint.
                        if (this.sysDataGridViewMails.RowCount == this.sysDataGridViewMails.m_dtCacheSource.Select("[Select All] = false").Length)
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
                    // Runs even when m_CkBox is null, so a newly added row always takes CKBoxValue
                    // in the cache.
                    this.sysDataGridViewMails.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }


                // When the first row arrives, a synthetic click on column 1 of row 0 reports that
                // row's mail. The Select All logic runs only if that column is at index 1.
                if (e.RowIndex == 0)
                {
                    DataGridViewCellEventArgs p_evt = new DataGridViewCellEventArgs(1, e.RowIndex);

                    this.sysDataGridViewMails_CellClick(sender, p_evt);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewMails_RowsAdded", ex);
            }
        }

        /// <summary>
        /// Handles only right-clicks on a data row. Clicks above or outside the rows give a
        /// negative hit-test row and return early.
        /// </summary>
        private void sysDataGridViewMails_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                int RowIndex = this.sysDataGridViewMails.HitTest(e.X, e.Y).RowIndex;

                if (RowIndex < 0)
                    return;

                int ColumnIndex = this.sysDataGridViewMails.HitTest(e.X, e.Y).ColumnIndex;

                if (e.Button == MouseButtons.Right)
                {
                    // Only the first entry in SelectedRows is deselected before the clicked row is
                    // selected. Listeners then get that row's Tag value with the row and column
                    // indexes.
                    if (this.sysDataGridViewMails.SelectedRows.Count > 0)
                        this.sysDataGridViewMails.SelectedRows[0].Selected = false;
                    this.sysDataGridViewMails.Rows[RowIndex].Selected = true;
                    if (null != this.evt_RightClick)
                        this.evt_RightClick(this.sysDataGridViewMails["Tag", RowIndex].Value, RowIndex, ColumnIndex);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewMails_MouseClick", ex);
            }
        }

        /// <summary>
        /// On a header click with rows present, reports the mail in the first row, as a row click
        /// would.
        /// </summary>
        private void sysDataGridViewMails_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (this.sysDataGridViewMails.RowCount == 0)
                    return;
                Object MailObject = this.sysDataGridViewMails.Rows[0].Cells["Tag"].Value;
                if (MailObject != null && this.eGetMailObject != null)
                {
                    eGetMailObject(MailObject);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewMails_ColumnHeaderMouseClick", ex);
            }
        }
        #endregion Control Events

        #region Events and Deligates
        /// <summary>
        /// Raised with a row's "Tag" cell value when a row is clicked, when the first row is added,
        /// and on header clicks.
        /// </summary>
        public event GetMailObject eGetMailObject;
        public delegate void GetMailObject(object p_MailObj);

        /// <summary>
        /// Signature of evt_RightClick: the row's Tag value plus the row and column indexes under
        /// the pointer.
        /// </summary>
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        public event del_RightClick evt_RightClick;

        /// <summary>
        /// Signature of evt_TopCkBoxChecked, which is raised from the header box and from CellClick
        /// when row clicks change the overall selection.
        /// </summary>
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        #endregion Events and Deligates
        #region Control Delegates
        /// <summary>
        /// Used with Invoke so the matching public methods can re-run themselves on the grid's
        /// thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Refresh();
        private delegate void m_Clear();
        #endregion Control Delegates

    }
}
