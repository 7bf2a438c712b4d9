/*
 * A notes list is shown in a virtual-mode grid under a header strip holding an icon and a
 * folder-name label. The column-table constructor builds one grid column per DataColumn, and
 * AssignDataTable hands rows to the grid. When the grid has a visible "Select All" column, Load
 * places a header checkbox over it. That checkbox, the CKBoxValue and ProcessChkedChange fields
 * and the "Select All" column of the grid's m_dtCacheSource are kept in step by the click, check
 * and rows-added handlers. Row clicks pass the row's "Tag" cell value to eGetNoteObject, and right
 * clicks pass it to evt_RightClick.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using GalneVan.Tools.SysDataGridView;

using GalneVan.Tools.SysMVPCommon;

namespace GalneVan.Widgets.BriroNex
{
    public class NotesViewUserControl : MVPUserControlView
    {
        /// <summary>
        /// Used as the source name for every logged error and as the control's Name.
        /// </summary>
        private const string CLASS_NAME = "NotesViewUserControl";
        /// <summary>
        /// Header checkbox, created only in Load and only when the "Select All" column is visible;
        /// it stays null otherwise.
        /// </summary>
        private CheckBox m_CkBox;
        /// <summary>
        /// Last requested header state; RowsAdded copies it into new rows' "Select All" cells and
        /// into the header box.
        /// </summary>
        private Boolean CKBoxValue;
        /// <summary>
        /// One-shot suppression flag: set to false just before a programmatic CheckState change, so
        /// m_CkBox_CheckedChanged skips its mass update once and then resets the flag.
        /// </summary>
        private Boolean ProcessChkedChange;

        //To store the data table sams as the grid
        private DataTable m_DataTable;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.Label label_SectionName;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridViewNotes;
        
        public delegate void GetNoteObject(object p_NotesObj);
        /// <summary>
        /// The next three private delegates let the public update methods re-invoke themselves on
        /// the grid's UI thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();
        public delegate void del_TopCkBoxChecked(Boolean p_Checked);
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);

        /// <summary>
        /// Raised with a row's "Tag" cell value on cell click, on header click (for row 0) and when
        /// row 0 is added.
        /// </summary>
        public event GetNoteObject eGetNoteObject;
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        /// <summary>
        /// Raised on right click with the row's "Tag" value and the hit row and column indexes.
        /// </summary>
        public event del_RightClick evt_RightClick;
        /// <summary>
        /// Builds only the designer layout, with no grid columns.
        /// </summary>
        public NotesViewUserControl()
        {
            InitializeComponent();
            CKBoxValue = false;
            ProcessChkedChange = true;
            m_DataTable = null;
        }


        /// <summary>
        /// Grid column names copy the DataColumn names, so later lookups by "Tag" and "Select All"
        /// depend on the table providing columns with those names.
        /// </summary>
        public NotesViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();
            CKBoxValue = false;
            ProcessChkedChange = true;
            m_DataTable = null;
            // Columns are added in table order, so a grid column index equals the table column
            // index, which CellPainting relies on.
            m_DataTable = p_ColsDataTable;

            DataGridViewColumn lcurDgvColumn = null;                                                //These are local variable to handle the data        
            foreach (DataColumn curDcolumn in p_ColsDataTable.Columns)                              //Data columns from the given data table
            {
                // Type mapping: Boolean becomes a checkbox column, Image or Bitmap an image
                // column, and anything else a text column.
                if (curDcolumn.DataType == typeof(Boolean)) lcurDgvColumn = new DataGridViewCheckBoxColumn();                        // ------ Creating flag check box column
                else if (curDcolumn.DataType == typeof(System.Drawing.Image) || curDcolumn.DataType == typeof(System.Drawing.Bitmap))
                {
                    lcurDgvColumn = new DataGridViewImageColumn();                                  //    -------------- Add image column
                    // A null NullValue makes empty image cells draw blank instead of the grid's
                    // default placeholder image.
                    lcurDgvColumn.DefaultCellStyle.NullValue = null;                                //               DbNull to show nothing
                }
                else lcurDgvColumn = new DataGridViewTextBoxColumn();

                // The "Select All" column and Bitmap columns are fixed at 20 px, are not resizable
                // and have no header text; their headers are filled by the overlay checkbox or by
                // CellPainting.
                if (curDcolumn.ColumnName == "Select All" || curDcolumn.DataType == typeof(System.Drawing.Bitmap))
                {
                    lcurDgvColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    lcurDgvColumn.Name = curDcolumn.ColumnName;
                    lcurDgvColumn.HeaderText = "";
                    lcurDgvColumn.Width = 20;
                    lcurDgvColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    lcurDgvColumn.Resizable = DataGridViewTriState.False;
                }
                else
                    lcurDgvColumn.Name = curDcolumn.ColumnName;
                // A missing "Hidden" property reads as null, and Convert.ToBoolean(null) is false,
                // so such columns stay visible.
                if (Convert.ToBoolean(curDcolumn.ExtendedProperties["Hidden"])) lcurDgvColumn.Visible = false;
                sysDataGridViewNotes.Columns.Add(lcurDgvColumn);
            }
        }
        /// <summary>
        /// If called off the UI thread, it re-enters itself through a synchronous Invoke and
        /// returns; the real work runs only on the UI thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                if (sysDataGridViewNotes.InvokeRequired)
                {
                    sysDataGridViewNotes.Invoke(new m_AssignDataTable(AssignDataTable), new object[] { p_DataTable });
                    return;
                }
                sysDataGridViewNotes.SetVirtualDataSource(p_DataTable);
                // The header box is enabled only once non-null data arrives; a null table leaves
                // it as it was.
                if (p_DataTable != null && m_CkBox != null) m_CkBox.Enabled = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AssignDataTable", ex);
            }
        }

        /// <summary>
        /// Same marshal-then-work pattern as AssignDataTable; errors are logged under the name
        /// "Refresh".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateNotesViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewNotes.InvokeRequired)
                {
                    sysDataGridViewNotes.Invoke(new m_Refresh(UpdateNotesViewUserCtrl));
                    return;
                }
                sysDataGridViewNotes.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Refresh", ex);
            }
        }
        /// <summary>
        /// Setting Checked raises CheckedChanged when the value changes, and with
        /// ProcessChkedChange true that writes p_Check into every cached row's "Select All". It
        /// does not marshal to the UI thread, and it needs Load to have created the box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckCkBox(Boolean p_Check)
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateCurrentFolderName(String p_folderName)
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
        /// Removes every grid row and disables the header box until AssignDataTable supplies a
        /// non-null table again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearNotesViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewNotes.InvokeRequired)
                {
                    sysDataGridViewNotes.Invoke(new m_Clear(ClearNotesViewUserCtrl));
                    return;
                }

                sysDataGridViewNotes.Rows.Clear();
                if (m_CkBox != null) m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearNotesViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Records the state without touching the checkbox, so no CheckedChanged fires; it takes
        /// effect on the next RowsAdded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StoreCkBoxValue(Boolean p_Check)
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridViewNotes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row index -1 is the header row, which carries no note.
                if (e.RowIndex == -1) return;                                                           //from invalid event from header row

                object lNotes = sysDataGridViewNotes.Rows[e.RowIndex].Cells["Tag"].Value;
                // A null Tag or no subscriber means nothing is raised.
                if (lNotes != null && eGetNoteObject != null) eGetNoteObject(lNotes);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewNotes_CellClick", ex);
            }
        }
        /// <summary>
        /// Called when the control loads. If the grid has no "Select All" column, the Columns
        /// lookup returns null and the resulting error is logged under another name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NotesViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                if (!sysDataGridViewNotes.Columns["Select All"].Visible) return;                       //No select all columns available
                m_CkBox = new CheckBox();                                                              //Create checkbox control to add it to grid
                // Takes the header cell of column 0, so the overlay lines up only when "Select
                // All" is the first column; only its width and height are used.
                Rectangle lCkBoxSpace = sysDataGridViewNotes.GetCellDisplayRectangle(0, -1, true);     //Get empty cell space in grid view
                m_CkBox.Size = new Size(16, 16);                                                       //Set locaation to center of empty cell
                m_CkBox.BackColor = Color.Transparent;
                // Example: a 20x24 header cell gives x = 10 - 8 + 1 = 3 and y = 12 - 8 = 4,
                // measured from the grid's top-left corner.
                Point lCkBoxLoc = new Point((lCkBoxSpace.Width / 2) - (m_CkBox.Width / 2) + 1, (lCkBoxSpace.Height / 2) - m_CkBox.Height / 2);
                m_CkBox.Location = lCkBoxLoc;

                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);     //to check unchek the item is checked
                // Moving between Checked and Indeterminate leaves Checked true, so CheckedChanged
                // does not fire; this handler still resets the suppression flag, so it cannot
                // linger and swallow a later real change.
                m_CkBox.CheckStateChanged += delegate { ProcessChkedChange = true; };
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);     //to check unchek the item is checked

                sysDataGridViewNotes.Controls.Add(m_CkBox);                            //Add checkbox to grid
                // Stays disabled until AssignDataTable receives a non-null table.
                m_CkBox.Enabled = false;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "JournalsViewUserControl_Load", ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Any Indeterminate state left after the click is collapsed to Unchecked, so
                // subscribers receive a plain bool through m_CkBox.Checked.
                if (m_CkBox.CheckState == CheckState.Indeterminate) m_CkBox.CheckState = CheckState.Unchecked;
                if (evt_TopCkBoxChecked != null) evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_MouseClick", ex);
            }
        }
        /// <summary>
        /// Pushes the header state into every cached row's "Select All" value and repaints. Any
        /// state other than Checked, including an unsuppressed Indeterminate, clears all rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ProcessChkedChange == false)
                {
                    // The suppressed change is consumed here, so only one change is skipped.
                    ProcessChkedChange = true;
                    return;
                }
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (sysDataGridViewNotes.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < sysDataGridViewNotes.m_dtCacheSource.Rows.Count; i++) sysDataGridViewNotes.m_dtCacheSource.Rows[i]["Select All"] = true;
                    }
                }
                else
                {
                    if (sysDataGridViewNotes.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < sysDataGridViewNotes.m_dtCacheSource.Rows.Count; i++) sysDataGridViewNotes.m_dtCacheSource.Rows[i]["Select All"] = false;
                    }
                }
                // Repaints so the grid, which reads its cells from the cache in virtual mode,
                // shows the new values.
                sysDataGridViewNotes.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckedChanged", ex);
            }

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridViewNotes_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// A batch of rows (more than one) reconciles the header box with the cache, and a single
        /// row takes CKBoxValue. Adding row 0 selects the first note.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridViewNotes_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (e.RowCount > 1 && m_CkBox != null)
                {
                    if (CKBoxValue)
                    {
                        // Example: with 10 grid rows and 10 cached rows true, the box becomes
                        // Checked; with 7 true, it becomes Indeterminate under suppression.
                        if (sysDataGridViewNotes.RowCount == sysDataGridViewNotes.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            // Setting Checked raises CheckedChanged only if Checked was false
                            // before, so a direct call makes sure the mass write runs even when
                            // the box was already checked.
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
                        // Only when every cached row is false is the clearing pass forced.
                        if (sysDataGridViewNotes.RowCount == sysDataGridViewNotes.m_dtCacheSource.Select("[Select All] = false").Length)
                            m_CkBox_CheckedChanged(sender, e);
                    }
                }
                else if (e.RowCount == 1)
                {
                    if (m_CkBox != null)
                    {
                        m_CkBox.Checked = CKBoxValue;
                        if (CKBoxValue) m_CkBox.CheckState = CheckState.Checked; else m_CkBox.CheckState = CheckState.Unchecked;
                    }
                    // This indexes the cache by the grid row index, which assumes grid rows and
                    // cache rows line up one to one.
                    sysDataGridViewNotes.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }
                if (e.RowIndex == 0)
                {
                    // CellClick uses only the row, so column 1 is arbitrary; this raises
                    // eGetNoteObject for the first row.
                    DataGridViewCellEventArgs lArgs = new DataGridViewCellEventArgs(1, e.RowIndex);
                    sysDataGridViewNotes_CellClick(sender, lArgs);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewNotes_RowsAdded", ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridViewNotes_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Int32 curRow = sysDataGridViewNotes.HitTest(e.X, e.Y).RowIndex;

                // A negative row means the click hit the header or an empty area.
                if (curRow < 0) return;
                Int32 curColumn = sysDataGridViewNotes.HitTest(e.X, e.Y).ColumnIndex;
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // With full-row selection, the first selected row is cleared and the clicked
                    // row is selected before the event is raised.
                    if (sysDataGridViewNotes.SelectedRows.Count > 0)
                        sysDataGridViewNotes.SelectedRows[0].Selected = false;
                    sysDataGridViewNotes.Rows[curRow].Selected = true;
                    if (evt_RightClick != null) evt_RightClick.Invoke(sysDataGridViewNotes["Tag", curRow].Value, curRow, curColumn);
                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (curColumn == sysDataGridViewNotes.Columns["Select All"].Index)
                    {
                        // The cell value is compared with the cache counts to choose the header
                        // state: all true gives Checked, all false gives Unchecked, and a mix
                        // gives Indeterminate.
                        if (Convert.ToBoolean(sysDataGridViewNotes[curColumn, curRow].Value))
                        {
                            // Example: with 5 rows all true in the cache, the header moves to
                            // Checked and subscribers get true.
                            if (sysDataGridViewNotes.RowCount == sysDataGridViewNotes.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    // Suppression stops CheckedChanged from rewriting every row,
                                    // since the rows already hold the right values.
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    evt_TopCkBoxChecked(true);
                                }
                            }
                            else
                            {
                                // An Indeterminate header needs no change; moving from Unchecked
                                // also tells subscribers that a selection exists.
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (m_CkBox.CheckState == CheckState.Unchecked)
                                        evt_TopCkBoxChecked(true);
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else if (!Convert.ToBoolean(sysDataGridViewNotes[curColumn, curRow].Value))
                        {
                            // Example: with 5 rows all false, the header becomes Unchecked and
                            // subscribers get false.
                            if (sysDataGridViewNotes.RowCount == sysDataGridViewNotes.m_dtCacheSource.Select("[Select All] = false").Length)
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
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewNotes_MouseClick", ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridViewNotes_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (m_DataTable != null)
                {
                    // Header cells (row -1) of Bitmap columns draw the column's
                    // ExtendedProperties["Image"] stretched to the cell bounds, and setting
                    // Handled true stops the default header painting.
                    if (e.RowIndex == -1 && (m_DataTable.Columns[e.ColumnIndex].DataType == typeof(System.Drawing.Bitmap)))
                    {
                        e.Graphics.DrawImage((System.Drawing.Image)(m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"]), e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewContacts_CellPainting", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridViewNotes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // With no rows there is no note to report.
                if (sysDataGridViewNotes.RowCount == 0) return;
                // Reports whichever row is first after the header click.
                object lNotes = sysDataGridViewNotes.Rows[0].Cells["Tag"].Value;
                if (lNotes != null && eGetNoteObject != null) eGetNoteObject(lNotes);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewNotes_ColumnHeaderMouseClick", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is released only when it was created, and the base class then disposes
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-row table: a 26 px header panel with icon and label above a grid that
        /// fills the rest. The grid is read-only, virtual-mode and full-row-select, and the six
        /// grid handlers and the Load handler are wired here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.sysDataGridViewNotes = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Section.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridViewNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Section, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.sysDataGridViewNotes, 0, 1);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(448, 377);
            this.tableLayoutPanel_Main.TabIndex = 1;
            // 
            // panel_Section
            // 
            this.panel_Section.BackColor = System.Drawing.Color.FromArgb(219, 234, 253);
            this.panel_Section.Controls.Add(this.label_SectionName);
            this.panel_Section.Controls.Add(this.pictureBox_SectionIcon);
            this.panel_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Section.Location = new System.Drawing.Point(0, 0);
            this.panel_Section.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new System.Drawing.Size(448, 26);
            this.panel_Section.TabIndex = 0;
            // 
            // label_SectionName
            // 
            this.label_SectionName.AutoSize = true;
            this.label_SectionName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb(61, 80, 138);
            this.label_SectionName.Location = new System.Drawing.Point(32, 2);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(55, 21);
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Notes";
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Image = GalneVan.Widgets.BriroNex.Properties.Resources.notes;
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(3, 1);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(24, 22);
            this.pictureBox_SectionIcon.TabIndex = 0;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // sysDataGridViewNotes
            // 
            this.sysDataGridViewNotes.AllowUserToAddRows = false;
            this.sysDataGridViewNotes.AllowUserToDeleteRows = false;
            this.sysDataGridViewNotes.AllowUserToResizeRows = false;
            this.sysDataGridViewNotes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridViewNotes.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridViewNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sysDataGridViewNotes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.FromArgb(219, 234, 253);
            headerCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridViewNotes.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.sysDataGridViewNotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sysDataGridViewNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridViewNotes.EnableHeadersVisualStyles = false;
            this.sysDataGridViewNotes.GridColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.sysDataGridViewNotes.Location = new System.Drawing.Point(0, 26);
            this.sysDataGridViewNotes.Margin = new System.Windows.Forms.Padding(0);
            this.sysDataGridViewNotes.Name = "sysDataGridViewNotes";
            this.sysDataGridViewNotes.PagingSize = 0;
            this.sysDataGridViewNotes.ReadOnly = true;
            this.sysDataGridViewNotes.RowHeadersVisible = false;
            this.sysDataGridViewNotes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridViewNotes.Size = new System.Drawing.Size(448, 351);
            this.sysDataGridViewNotes.TabIndex = 1;
            this.sysDataGridViewNotes.VirtualMode = true;
            this.sysDataGridViewNotes.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridViewNotes_RowEnter);
            this.sysDataGridViewNotes.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.sysDataGridViewNotes_ColumnHeaderMouseClick);
            this.sysDataGridViewNotes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sysDataGridViewNotes_MouseClick);
            this.sysDataGridViewNotes.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.sysDataGridViewNotes_RowsAdded);
            this.sysDataGridViewNotes.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.sysDataGridViewNotes_CellPainting);
            this.sysDataGridViewNotes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridViewNotes_CellClick);
            // 
            // NotesViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = CLASS_NAME;
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.NotesViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Section.ResumeLayout(false);
            this.panel_Section.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridViewNotes)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
