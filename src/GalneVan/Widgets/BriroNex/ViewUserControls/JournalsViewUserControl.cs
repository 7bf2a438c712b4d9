/*
 * Shows journal rows in a read-only, virtual-mode grid, with a check box drawn over the "Select
 * All" column header that sets or clears that flag on every row. The DataTable constructor builds
 * one grid column per DataColumn, Load places the header check box, and AssignDataTable hands data
 * to the grid and enables the box. The grid and check box handlers keep the header state and the
 * per-row "Select All" flags in the grid's m_dtCacheSource table in step, and raise events
 * carrying a row's "Tag" value. Three fields tie the handlers together: m_CkBox, CKBoxValue (the
 * state a caller last asked for) and ProcessChkedChange (a one-shot flag that stops the next
 * CheckedChanged from rewriting all rows).
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CDT.MessagingHelper;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Tools.SysMVPCommon;

namespace GalneVan.Widgets.BriroNex.ViewUserControls
{
    public partial class JournalsViewUserControl : MVPUserControlView
    {
        #region Data Members

        /// <summary>
        /// Passed as the class part of each MainUserControl.LogError entry from this control.
        /// </summary>
        private const string CLASS_NAME = "JournalsViewUserControl";

        /// <summary>
        /// Header check box; it stays null unless Load finds a visible "Select All" column, so most
        /// members test it before use.
        /// </summary>
        private CheckBox m_CkBox;

        /// <summary>
        /// Header state a caller last requested through CheckCkBox or StoreCkBoxValue; RowsAdded
        /// applies it to new rows and to the header box.
        /// </summary>
        private bool CKBoxValue;

        /// <summary>
        /// When false, the next CheckedChanged only resets this to true and returns, so a
        /// code-driven CheckState change leaves the row flags as they are. The header box's
        /// CheckStateChanged also resets it, which matters when Checked does not change: going from
        /// Checked to Indeterminate keeps Checked true, so CheckedChanged never fires to consume
        /// the flag.
        /// </summary>
        private bool ProcessChkedChange;

        /// <summary>
        /// Schema table from the DataTable constructor; CellPainting looks up column types and
        /// header images in it by grid column index, so its column order must match the grid's. It
        /// stays null with the default constructor, and then no custom header painting happens.
        /// </summary>
        private DataTable m_DataTable;

        #region Delegates
        /// <summary>
        /// Signatures for the public events below.
        /// </summary>
        public delegate void GetJournalObject(object p_JournalObj);
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        public delegate void del_TopCkBoxChecked(bool p_Checked);

        /// <summary>
        /// Used with Control.Invoke so the public methods can run again on the grid's UI thread
        /// when called from another thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();
        #endregion
        #endregion

        #region public Events

        /// <summary>
        /// Raised with a row's "Tag" value on a cell click, when row 0 is added, and on a column
        /// header click (with row 0's tag).
        /// </summary>
        public event GetJournalObject eGetJournalObject;

        /// <summary>
        /// Raised with the header box's new state when the user clicks it, or when a "Select All"
        /// cell click makes every row selected or every row cleared.
        /// </summary>
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;

        /// <summary>
        /// Raised on a right-click over a data row, with that row's "Tag" value and the clicked row
        /// and column indexes.
        /// </summary>
        public event del_RightClick evt_RightClick;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds only the designer layout; no columns are added and m_DataTable stays null.
        /// </summary>
        public JournalsViewUserControl()
        {
            this.components = null;
            this.CKBoxValue = false;
            this.ProcessChkedChange = true;
            m_DataTable = null;
            InitializeComponent();
        }

        #endregion

        #region Private Function

        #region Intialize control

        /// <summary>
        /// Adds grid columns in the DataTable's column order and names them after the DataColumns,
        /// so lookups by name such as "Tag" and "Select All" find them.
        /// </summary>
        public JournalsViewUserControl(DataTable p_DataTable)
        {
            this.components = null;
            this.CKBoxValue = false;
            this.ProcessChkedChange = true;
            m_DataTable = null;
            InitializeComponent();
            m_DataTable = p_DataTable;
            DataGridViewColumn lv_Col = null;
            foreach (DataColumn lv_DataCol in p_DataTable.Columns)
            {
                // A bool column gets check-box cells, an Image or Bitmap column gets image cells,
                // and any other type, string or DateTime for example, gets text cells.
                if (lv_DataCol.DataType == typeof(bool))
                    lv_Col = new DataGridViewCheckBoxColumn();
                else if (lv_DataCol.DataType == typeof(Image) || lv_DataCol.DataType == typeof(Bitmap))
                {
                    lv_Col = new DataGridViewImageColumn();
                    // A null NullValue makes cells without an image draw blank instead of the
                    // column's default null image.
                    lv_Col.DefaultCellStyle.NullValue = null;
                }
                else
                    lv_Col = new DataGridViewTextBoxColumn();

                // "Select All" and Bitmap columns become fixed, 20-pixel, centred columns with no
                // header text; a Bitmap header gets its picture from CellPainting instead.
                if (lv_DataCol.ColumnName == "Select All" || lv_DataCol.DataType == typeof(Bitmap))
                {
                    lv_Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    lv_Col.Name = lv_DataCol.ColumnName;
                    lv_Col.HeaderText = "";
                    lv_Col.Width = 20;
                    lv_Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    lv_Col.Resizable = DataGridViewTriState.False;
                }
                else
                    lv_Col.Name = lv_DataCol.ColumnName;

                // A column with no "Hidden" extended property yields null, which Convert.ToBoolean
                // turns into false, so the column stays visible.
                if (Convert.ToBoolean(lv_DataCol.ExtendedProperties["Hidden"]))
                    lv_Col.Visible = false;
                sysDataGridViewJournals.Columns.Add(lv_Col);
            }
        }

        #endregion
        #endregion

        #region Public Function

        #region AssignDataTable

        /// <summary>
        /// Hands the table to the grid as its virtual data source and enables the header box only
        /// for a non-null table; ClearJournalsViewUserCtrl disables it again.
        /// </summary>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // Invoke runs this same method on the UI thread and blocks until it finishes, so
                // the return below skips a second run on the calling thread.
                if (this.sysDataGridViewJournals.InvokeRequired)
                {
                    this.sysDataGridViewJournals.Invoke(
                       new m_AssignDataTable(AssignDataTable),
                        new object[] { p_DataTable });
                    return;
                }

                sysDataGridViewJournals.SetVirtualDataSource(p_DataTable);

                if (p_DataTable != null)
                {
                    if (this.m_CkBox != null)
                        m_CkBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so the caller gets no failure signal; every
                // public method here behaves the same way.
                MainUserControl.LogError(CLASS_NAME, "AssignDataTable", ex);
            }
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Asks the grid to redraw from its current source on the UI thread; failures are logged
        /// under the name "Refresh".
        /// </summary>
        public void UpdateJournalsViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridViewJournals.InvokeRequired)
                {
                    this.sysDataGridViewJournals.Invoke(new m_Refresh(UpdateJournalsViewUserCtrl));
                    return;
                }

                sysDataGridViewJournals.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Refresh", ex);
            }
        }

        #endregion

        #region CheckCkBox

        /// <summary>
        /// CKBoxValue is stored before the check box is touched, so it is kept even if m_CkBox is
        /// null and the next line throws. Setting Checked can raise CheckedChanged, which rewrites
        /// every cached row's "Select All" flag unless ProcessChkedChange is false.
        /// </summary>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
                this.m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", ex);
            }
        }

        #endregion

        #region UpdateCurrentFolderName

        /// <summary>
        /// Replaces the header label text; there is no Invoke check here, so it must be called on
        /// the UI thread.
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
        #endregion

        #region Clear

        /// <summary>
        /// Empties the grid rows and disables the header box until AssignDataTable supplies a new
        /// non-null table.
        /// </summary>
        public void ClearJournalsViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridViewJournals.InvokeRequired)
                {
                    this.sysDataGridViewJournals.Invoke(new m_Clear(ClearJournalsViewUserCtrl));
                    return;
                }

                this.sysDataGridViewJournals.Rows.Clear();
                if (this.m_CkBox != null)
                    this.m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearJournalsViewUserCtrl", ex);
            }
        }

        #endregion

        #region StoreCkBoxValue

        /// <summary>
        /// Records the requested state without touching the check box or any row; RowsAdded applies
        /// it when rows next arrive.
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

        #endregion

        #region event functions

        #region Click

        /// <summary>
        /// Header clicks have RowIndex -1 and are ignored; otherwise the clicked row's "Tag" value
        /// goes to eGetJournalObject when both the value and a subscriber exist.
        /// </summary>
        private void sysDataGridViewJournals_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                    return;

                object rowTagValue = sysDataGridViewJournals.Rows[e.RowIndex].Cells["Tag"].Value;
                if (rowTagValue != null)
                {
                    if (eGetJournalObject != null)
                    {
                        eGetJournalObject(rowTagValue);
                    }
                }
            }            
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewJournals_CellClick", ex);
            }
        }

        #endregion

        #region load
        /// <summary>
        /// Places the header box only when a visible "Select All" column exists; if there is no
        /// such column the lookup returns null, and the exception that follows is logged with
        /// m_CkBox left null.
        /// </summary>
        private void JournalsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                if (this.sysDataGridViewJournals.Columns["Select All"].Visible)
                {
                    this.m_CkBox = new CheckBox();
                    // Uses the header cell of column 0, so the box sits correctly only when
                    // "Select All" is the first column shown.
                    System.Drawing.Rectangle rect = sysDataGridViewJournals.GetCellDisplayRectangle(0, -1, true);
                    m_CkBox.Size = new Size(16, 16);
                    m_CkBox.BackColor = Color.Transparent;
                    // Centres the 16x16 box in the header cell with integer division, one pixel
                    // right; a 20x23 cell gives x = 10 - 8 + 1 = 3 and y = 11 - 8 = 3.
                    System.Drawing.Point point = new System.Drawing.Point(rect.Width / 2 - m_CkBox.Width / 2 + 1, rect.Height / 2 - m_CkBox.Height / 2);
                    m_CkBox.Location = point;
                    m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                    m_CkBox.CheckStateChanged += delegate { ProcessChkedChange = true; };
                    m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                    sysDataGridViewJournals.Controls.Add(m_CkBox);
                    // Starts disabled until AssignDataTable receives a non-null table.
                    this.m_CkBox.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "JournalsViewUserControl_Load", ex);
            }
        }
        #endregion

        #region Check Box functions

        #region Mouse Click
        /// <summary>
        /// A box still Indeterminate is forced to Unchecked first, so subscribers only ever see
        /// true for Checked and false for Unchecked.
        /// </summary>
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;

                if (null != evt_TopCkBoxChecked)
                {
                    evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_MouseClick", ex);
            }
        }
        #endregion

        #region CheckedChanged
        /// <summary>
        /// Copies the header state into the "Select All" flag of every cached row; any state other
        /// than Checked, Indeterminate included, clears all flags.
        /// </summary>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses up a pending suppression, so only one CheckedChanged per ProcessChkedChange
                // = false is skipped.
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (null != this.sysDataGridViewJournals.m_dtCacheSource)
                    {
                        for (int lv_Index = 0; lv_Index < this.sysDataGridViewJournals.m_dtCacheSource.Rows.Count; lv_Index++)
                            this.sysDataGridViewJournals.m_dtCacheSource.Rows[lv_Index]["Select All"] = true;
                    }
                }
                else
                {
                    if (null != this.sysDataGridViewJournals.m_dtCacheSource)
                    {
                        for (int lv_Index = 0; lv_Index < this.sysDataGridViewJournals.m_dtCacheSource.Rows.Count; lv_Index++)
                            this.sysDataGridViewJournals.m_dtCacheSource.Rows[lv_Index]["Select All"] = false;
                    }

                }
                // The grid is in virtual mode, so a repaint is needed to show the changed cache
                // values.
                sysDataGridViewJournals.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckedChanged", ex);
            }
        }
        #endregion

        #endregion

        #region CellPainting

        /// <summary>
        /// Only header cells (RowIndex -1) of Bitmap columns are custom-drawn, with the image from
        /// the column's "Image" extended property stretched to the cell; Handled = true skips the
        /// default header painting.
        /// </summary>
        private void sysDataGridViewJournals_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (null != m_DataTable)
                {
                    if (e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(Bitmap))
                    {
                        e.Graphics.DrawImage((Image)(this.m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"]), e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewJournals_CellPainting", ex);
            }
        }

        #endregion

        #region RowEnter

        private void sysDataGridViewJournals_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        #endregion

        #region RowAdded

        /// <summary>
        /// Applies CKBoxValue to newly added rows and brings the header box in line with the cached
        /// flags; m_dtCacheSource must already be set.
        /// </summary>
        private void sysDataGridViewJournals_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // For a batch of rows with CKBoxValue true, all rows flagged true gives Checked,
                // and CheckedChanged is run again to set every flag. Otherwise the header is set
                // to Indeterminate under suppression, for example 7 of 10 rows flagged.
                if (e.RowCount > 1 && m_CkBox != null)
                {
                    if (CKBoxValue)
                    {
                        if (this.sysDataGridViewJournals.RowCount == this.sysDataGridViewJournals.m_dtCacheSource.Select("[Select All] = true").Length)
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
                        // With CKBoxValue false the header is unchecked, and if every row is
                        // already false CheckedChanged is run again, which clears all flags.
                        m_CkBox.CheckState = CheckState.Unchecked;
                        if (this.sysDataGridViewJournals.RowCount == this.sysDataGridViewJournals.m_dtCacheSource.Select("[Select All] = false").Length)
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
                    // A single new row takes the stored value as its flag, whether or not the
                    // header box exists.
                    this.sysDataGridViewJournals.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }
                // When row 0 is among the added rows, a click on column 1 of that row is simulated
                // so subscribers receive the first journal's tag without user input.
                if (e.RowIndex == 0)
                {
                    DataGridViewCellEventArgs rowClickEvent = new DataGridViewCellEventArgs(1, e.RowIndex);
                    sysDataGridViewJournals_CellClick(sender, rowClickEvent);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewJournals_RowsAdded", ex);
            }
        }
        #endregion

        #region MouseClick
        private void sysDataGridViewJournals_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // HitTest gives a negative row index for headers and empty space, so only clicks
                // on data rows go on.
                int rowIndex = this.sysDataGridViewJournals.HitTest(e.X, e.Y).RowIndex;
                if (rowIndex < 0)
                    return;
                int colIndex = this.sysDataGridViewJournals.HitTest(e.X, e.Y).ColumnIndex;
                if (e.Button == MouseButtons.Right)
                {
                    // Only the first selected row is deselected before the clicked row is
                    // selected, so the right-click menu applies to the row under the pointer.
                    if (this.sysDataGridViewJournals.SelectedRows.Count > 0)
                        this.sysDataGridViewJournals.SelectedRows[0].Selected = false;
                    this.sysDataGridViewJournals.Rows[rowIndex].Selected = true;
                    if (null != evt_RightClick)
                        evt_RightClick(sysDataGridViewJournals["Tag", rowIndex].Value, rowIndex, colIndex);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // Brings the header box in line after a click on a "Select All" cell. All rows
                    // true gives Checked and reports true, all rows false gives Unchecked and
                    // reports false, and a mix gives Indeterminate; moving from Unchecked to a mix
                    // also reports true. Each change is made under suppression so that the row
                    // flags stay as they are.
                    if (colIndex == this.sysDataGridViewJournals.Columns["Select All"].Index)
                    {
                        if (Convert.ToBoolean(this.sysDataGridViewJournals[colIndex, rowIndex].Value))
                        {
                            if (this.sysDataGridViewJournals.RowCount == this.sysDataGridViewJournals.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                if (this.m_CkBox.CheckState == CheckState.Unchecked || this.m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    this.m_CkBox.CheckState = CheckState.Checked;
                                    evt_TopCkBoxChecked(true);
                                }
                            }
                            else
                            {
                                if (this.m_CkBox.CheckState == CheckState.Checked || this.m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (this.m_CkBox.CheckState == CheckState.Unchecked)
                                        evt_TopCkBoxChecked(true);
                                    ProcessChkedChange = false;
                                    this.m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else if (!Convert.ToBoolean(this.sysDataGridViewJournals[colIndex, rowIndex].Value))
                        {
                            if (this.sysDataGridViewJournals.RowCount == this.sysDataGridViewJournals.m_dtCacheSource.Select("[Select All] = false").Length)
                            {
                                if (this.m_CkBox.CheckState == CheckState.Checked || this.m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    this.m_CkBox.CheckState = CheckState.Unchecked;
                                    evt_TopCkBoxChecked(false);
                                }
                            }
                            else
                            {
                                if (this.m_CkBox.CheckState == CheckState.Checked || this.m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    ProcessChkedChange = false;
                                    this.m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewJournals_MouseClick", ex);
            }
        }
        #endregion

        #region ColumnHeaderMouseClick
        /// <summary>
        /// On a header click the tag of whatever row is now first is reported through
        /// eGetJournalObject; an empty grid returns at once.
        /// </summary>
        private void sysDataGridViewJournals_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (sysDataGridViewJournals.RowCount == 0)
                    return;
                object rowTagValue = sysDataGridViewJournals.Rows[0].Cells["Tag"].Value;
                if (rowTagValue != null)
                {
                    if (eGetJournalObject != null)
                    {
                        eGetJournalObject(rowTagValue);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewJournals_ColumnHeaderMouseClick", ex);
            }
        }

        #endregion

        #endregion

    }
}
