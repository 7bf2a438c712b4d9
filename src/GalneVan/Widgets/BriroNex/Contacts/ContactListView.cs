/*
 * Shows contacts in a virtual-mode grid and keeps two DataTables: every contact, and a copy
 * filtered to one folder through FolderIDString that the grid displays. A checkbox placed over the
 * first column's header ticks or clears every shown row, and each change is copied to the matching
 * UniqueContactID row in the all-contacts table. Ticking a single row copies its value the same
 * way and then recomputes the header box. Callers hook events to turn a ContactID cell value into
 * a contact object, to supply highlight tokens and to react to right clicks. Selections can be
 * read back as tables or ContactID lists, and the shown table can be saved and restored with a
 * BinaryFormatter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CoreDataTree.UI.MailPreview;

using GalneVan.Tools.SysDataGridView;


namespace GalneVan.Widgets.BriroNex.Contacts
{
    /// <summary>
    /// Most methods catch their exceptions and pass them to MainUserControl.LogError without
    /// rethrowing. A failure therefore leaves the control in whatever state it had reached, and
    /// methods that return something give back null or a partial result.
    /// </summary>
    public class ContactListView : UserControl
    {
        #region Delegates


        /// <summary>
        /// Receives the ContactID cell value of a grid row, or null when the grid has no rows. With
        /// several handlers attached, the caller receives only the last handler's return value.
        /// </summary>
        public delegate object FetchContactObject(object p_obj);

        /// <summary>
        /// The returned dictionary is passed unchanged to DetailContactControl.AssignValues when a
        /// row is double-clicked.
        /// </summary>
        public delegate Dictionary<string, HighlightTokens[]> OnGetHightlightTokenDelegate();

        public delegate void OnMouseRightCLick();

        /// <summary>
        /// Lets EnableOrDisableGrid marshal itself onto the UI thread with its Boolean argument.
        /// </summary>
        public delegate void EnableOrDisableGridDelegate(Boolean Enable);

        #endregion

        #region Private Member initialisation

        private const string CLASS_NAME = "ContactListView";
        /// <summary>
        /// Set just before code changes m_chkBox.Checked, so m_chkBox_CheckedChanged can tell that
        /// change apart from a user click and skip the tick-all pass. It is cleared as soon as that
        /// handler sees it.
        /// </summary>
        private bool m_bCheckTopCkBoxIndirectly = false;
        /// <summary>
        /// The checkbox and attachment columns keep these fixed pixel widths. ResizeGridColumn
        /// reapplies them after every resize and refresh.
        /// </summary>
        private const int CheckBoxColumnWidth = 25;
        private const int AttachImgColumnWidth = 19;
        /// <summary>
        /// Holds the contacts of every folder. It comes from the constructor argument, or is an
        /// empty table from DataStore when none is given.
        /// </summary>
        private DataTable m_objAllContactDT = null;
        /// <summary>
        /// The folder-filtered table that the grid is bound to. It is a separate table built by
        /// DataView.ToTable, so a check mark set here must also be written into m_objAllContactDT.
        /// </summary>
        private DataTable m_SelectedContactDT = null;
        private ContactPresenter m_objPresent;
        /// <summary>
        /// The "tick all" box. AddCheckBox adds it to the grid's own Controls collection over the
        /// header of column 0.
        /// </summary>
        private CheckBox m_chkBox = null;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tblListBase;
        private SysDataGridView sysDataGridContactView;
        private ImageList AttachmentImageList;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first so that the grid and image list exist before Init
        /// adds columns and binds a table.
        /// </summary>
        public ContactListView()
        {
            const string METHOD_NAME = "ContactListView[default]";
            try
            {
                InitializeComponent();
                m_objAllContactDT = DataStore.GetEmptyContactsFieldsDT();
                Init();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }


        /// <summary>
        /// The given table becomes the all-contacts source as it is; a null argument is stored as
        /// null here, unlike the AllContactDataTable setter.
        /// </summary>
        public ContactListView(DataTable p_objContactDT)
        {
            const string METHOD_NAME = "ContactListView[Datatable]";
            try
            {
                InitializeComponent();
                m_objAllContactDT = p_objContactDT;
                Init();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }


        #endregion

        #region Property

        /// <summary>
        /// Returns the shown, folder-filtered table rather than the all-contacts table. The setter
        /// replaces null with an empty table from DataStore, and it only swaps the field without
        /// calling SetVirtualDataSource.
        /// </summary>
        public DataTable ContactDataTable
        {
            get { return m_SelectedContactDT; }
            set { if (value != null) m_SelectedContactDT = value; else m_SelectedContactDT = DataStore.GetEmptyContactsFieldsDT(); }
        }

        internal DataTable AllContactDataTable
        {
            get { return m_objAllContactDT; }
            set { if (value != null) m_objAllContactDT = value; else m_objAllContactDT = DataStore.GetEmptyContactsFieldsDT(); }
        }

        private ContextMenuStrip ObjContextMenu = null;

        /// <summary>
        /// When set, the menu is shown at the cursor on a right click over a grid row, after the
        /// e_OnMouseRightCLick handlers have run.
        /// </summary>
        public ContextMenuStrip Context_RightClick_Menu
        {
            get { return ObjContextMenu; }
            set { this.ObjContextMenu = value; }
        }
        #endregion

        #region Events

        private FetchContactObject bm;
        private OnGetHightlightTokenDelegate bn;
        private OnMouseRightCLick bo;

        /// <summary>
        /// Handlers are stored in bm through Delegate.Combine and Delegate.Remove. Removing a
        /// handler that was never added leaves the list unchanged.
        /// </summary>
        public event FetchContactObject OnFetchingContact
        {
            add { bm = (FetchContactObject)Delegate.Combine(bm, value); }
            remove { bm = (FetchContactObject)Delegate.Remove(bm, value); }
        }

        public event OnGetHightlightTokenDelegate OnGetHightlightToken
        {
            add { bn = (OnGetHightlightTokenDelegate)Delegate.Combine(bn, value); }
            remove { bn = (OnGetHightlightTokenDelegate)Delegate.Remove(bn, value); }
        }

        public event OnMouseRightCLick e_OnMouseRightCLick
        {
            add { bo = (OnMouseRightCLick)Delegate.Combine(bo, value); }
            remove { bo = (OnMouseRightCLick)Delegate.Remove(bo, value); }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Column 0 holds the checkbox, so double-clicking it does not open details, and a row
        /// index of -1 is the header. The contact is resolved through the OnFetchingContact
        /// handlers. Nothing opens when no handler is attached or the handler returns null.
        /// </summary>
        private void sysDataGridContactView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            const string METHOD_NAME = "sysDataGridContactView_CellDoubleClick";
            object OContact = null;
            DetailContactControl objDetailContact = null;
            Dictionary<string, HighlightTokens[]> objTokens = null;

            try
            {
                if (e.ColumnIndex == 0 || e.RowIndex < 0) return;

                if (bm != null) OContact = bm(sysDataGridContactView.Rows[e.RowIndex].Cells["ContactID"].Value);
                if (OContact != null)
                {
                    objDetailContact = new DetailContactControl();
                    if (bn != null)
                    {
                        // Tokens are requested only when a contact was found. When no handler is
                        // attached, AssignValues receives null.
                        objTokens = bn();
                    }
                    objDetailContact.AssignValues(OContact, objTokens);
                    // ShowDialog blocks until the dialog closes, and the dialog is then disposed
                    // here because a modal form is not disposed automatically on close.
                    objDetailContact.ShowDialog();
                    objDetailContact.Dispose();
                }

            }


            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                objTokens = null;

            }
        }

        private void sysDataGridContactView_MouseEnter(object sender, EventArgs e)
        {
            const string METHOD_NAME = "sysDataGridContactView_MouseEnter";
            try
            {
                // Gives the grid keyboard focus whenever the mouse pointer enters it.
                sysDataGridContactView.Focus();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void m_chkBox_CheckedChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "m_chkBox_CheckedChanged";
            try
            {
                // A user click disables the header box until the tick-all pass finishes, so a
                // second click cannot start an overlapping pass. With no shown rows the box stays
                // disabled until UpdateGrid enables it again.
                if (!m_bCheckTopCkBoxIndirectly)
                {
                    EnableDisableTopCKBox(false);

                    if (m_SelectedContactDT != null && m_SelectedContactDT.Rows.Count > 0)
                    {
                        // BeginInvoke queues CheckAllCheckBox to run on the UI thread after this
                        // event handler has returned, instead of running it inside the
                        // CheckedChanged event.
                        this.BeginInvoke(new UpdateUI(CheckAllCheckBox));
                    }
                }
                else
                {
                    // This change came from CheckUncheckOnlyTopCkBox, so the flag is consumed and
                    // no rows are touched.
                    m_bCheckTopCkBoxIndirectly = false;
                }
            }

            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void sysDataGridContactView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            const string METHOD_NAME = "sysDataGridContactView_CellClick";
            String l_strUniqID = string.Empty;
            object l_objIDVal = null;
            DataRow[] objRow = null;
            try
            {
                if (e.RowIndex < 0) return;
                // The grid is disabled while the click is handled, and the finally block always
                // re-enables it, including on the early return for a header click.
                EnableOrDisableGrid(false);
                if (e.ColumnIndex == 0)
                {
                    if (e.ColumnIndex == 0)
                    {
                        // Rows are matched by the hidden UniqueContactID column because the shown
                        // table and the all-contacts table are separate copies. The grid cell's
                        // current CheckBox value is written into the matching all-contacts row.
                        l_strUniqID = Convert.ToString(sysDataGridContactView["UniqueContactID", e.RowIndex].Value);
                        objRow = m_objAllContactDT.Select("UniqueContactID= '" + l_strUniqID + "'");
                        if (objRow.Length > 0) objRow[0]["CheckBox"] = (Boolean)sysDataGridContactView["CheckBox", e.RowIndex].Value;
                        // Keeps the header box in step. For example, ticking the last unticked row
                        // of 3 makes all 3 true and checks the header box.
                        CheckUncheckOnlyTopCkBox();
                    }
                }
                else
                {
                    if (bm != null) l_objIDVal = bm(sysDataGridContactView.Rows[e.RowIndex].Cells["ContactID"].Value);
                }


            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                l_objIDVal = null;
                EnableOrDisableGrid(true);
            }

        }

        private void sysDataGridContactView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            const string METHOD_NAME = "sysDataGridContactView_CellMouseClick";
            try
            {
                // Only the right button is handled. The row under the cursor is selected first, so
                // handlers and menu items act on that row.
                if (e.Button == MouseButtons.Right)
                {
                    sysDataGridContactView.Rows[e.RowIndex].Selected = true;
                    if (bo != null) bo();

                    if (Context_RightClick_Menu != null)
                    {
                        // Control.MousePosition is in screen coordinates, which matches the
                        // Show(x, y) overload used here.
                        Context_RightClick_Menu.Show(Control.MousePosition.X, Control.MousePosition.Y);
                        Context_RightClick_Menu.Focus();
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void sysDataGridContactView_Resize(object sender, EventArgs e)
        {
            // Reapplies the fixed widths of the checkbox and attachment columns every time the
            // grid changes size.
            ResizeGridColumn();
        }
        #endregion

        #region private functions

        /// <summary>
        /// The order matters. The columns must exist before AddCheckBox reads the header rectangle
        /// of column 0. The handler is attached before the box is placed. The empty-folder call
        /// then binds an empty shown table, and m_objPresent is created last, before AddContact can
        /// use it.
        /// </summary>
        private void Init()
        {
            const string METHOD_NAME = "Init";
            try
            {
                CreateColumnforGridView();
                m_chkBox = new CheckBox();
                m_chkBox.CheckedChanged += new EventHandler(m_chkBox_CheckedChanged);
                AddCheckBox();
                SetContactOfSelectedFolder("");
                m_objPresent = new ContactPresenter();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke and writes the header box state into the
        /// CheckBox column of every shown row and of the matching all-contacts rows. The grid is
        /// repainted every 200 rows and once more at the end. For example, 450 rows repaint after
        /// rows 200 and 400 and then after the loop.
        /// </summary>
        private void CheckAllCheckBox()
        {
            const string METHOD_NAME = "CheckAllCheckBox";
            string l_strUniqID = string.Empty;
            DataRow[] objRow = null;
            int iCount = 0;
            try
            {
                for (int i = 0; i < m_SelectedContactDT.Rows.Count; i++)
                {
                    m_SelectedContactDT.Rows[i]["CheckBox"] = m_chkBox.Checked;
                    l_strUniqID = Convert.ToString(m_SelectedContactDT.Rows[i]["UniqueContactID"]);
                    objRow = m_objAllContactDT.Select("UniqueContactID= '" + l_strUniqID + "'");
                    if (objRow.Length > 0) objRow[0]["CheckBox"] = (Boolean)m_SelectedContactDT.Rows[0]["CheckBox"];
                    iCount++;
                    if (iCount == 200)
                    {
                        RefreshDataGridView();
                        iCount = 0;
                    }
                }
                // The header box disabled by m_chkBox_CheckedChanged is re-enabled here. An
                // exception skips this line, and the box then waits for UpdateGrid to enable it
                // again.
                EnableDisableTopCKBox(true);
                RefreshDataGridView();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                m_bCheckTopCkBoxIndirectly = false;
            }
        }

        /// <summary>
        /// The header box is checked only when the shown table has rows and every row's CheckBox
        /// equals true. Null values do not match the filter, so 2 ticked rows out of 3, or an empty
        /// table, uncheck it.
        /// </summary>
        public void CheckUncheckOnlyTopCkBox()
        {
            const string METHOD_NAME = "CheckUncheckOnlyTopCkBox";
            try
            {
                if (m_SelectedContactDT.Rows.Count > 0 &&
                    m_SelectedContactDT.Select("CheckBox= true").Length == m_SelectedContactDT.Rows.Count)
                {
                    // Returning when the state already matches matters: CheckedChanged would not
                    // fire, and the flag would stay set and swallow the next real click.
                    if (m_chkBox.Checked == true) return;
                    m_bCheckTopCkBoxIndirectly = true;
                    m_chkBox.Checked = true;
                }
                else
                {
                    if (m_chkBox.Checked == false) return;
                    m_bCheckTopCkBoxIndirectly = true;
                    m_chkBox.Checked = false;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// The parameter is typed object so the method fits UpdateUIWithParam. Invoke runs it
        /// synchronously on the UI thread when called from another thread, and the value must unbox
        /// to a Boolean.
        /// </summary>
        private void EnableDisableTopCKBox(object p_bVal)
        {
            const string METHOD_NAME = "EnableDisableTopCKBox";
            Boolean l_bEnable = false;
            try
            {
                if (this.InvokeRequired)
                {
                    UpdateUIWithParam d = new UpdateUIWithParam(EnableDisableTopCKBox);
                    this.Invoke(d, new object[] { p_bVal });
                }
                else
                {
                    l_bEnable = (Boolean)p_bVal;
                    m_chkBox.Enabled = l_bEnable;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// The order in which columns are added fixes their indexes. Click handlers and AddCheckBox
        /// assume CheckBox is column 0, and the header image goes on column 1, IsAttachment. The
        /// hidden columns carry the IDs and flags that the filters and lookups in this class read.
        /// </summary>
        private void CreateColumnforGridView()
        {
            const string METHOD_NAME = "AddColumnToGridView";
            try
            {
                DataStore.AddColumnsToDataGridView("CheckBox", "", true, ColumnType.Checkbox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("IsAttachment", "", true, ColumnType.Image, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("HasAttachment", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("FullName", ResourceFetcher.ContactGridColDispNames.FULLNAME, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("Company", ResourceFetcher.ContactGridColDispNames.COMPANY, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("Designation", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress1", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress2", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress3", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("BusinessPhone1", ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("HomePhone1", ResourceFetcher.ContactGridColDispNames.HOMEPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("MobilePhone1", ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("FolderIDString", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("UniqueContactID", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("ContactID", "", false, ColumnType.TextBox, ref sysDataGridContactView);

                ResizeGridColumn();

                // Column 1 is IsAttachment, so its header shows the "Attachment" image from the
                // image list filled in InitializeComponent.
                DataStore.AddImageToDataGridViewColumnHeader(1, AttachmentImageList.Images["Attachment"], ref sysDataGridContactView);

                sysDataGridContactView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void AddCheckBox()
        {
            try
            {
                // A row index of -1 gives the header cell's rectangle. The box's position is
                // computed once here, relative to the grid's client area.
                Rectangle rect = this.sysDataGridContactView.GetCellDisplayRectangle(0, -1, true);
                m_chkBox.Size = new Size(18, 18);
                m_chkBox.BackColor = Color.Transparent;
                // The box starts disabled, and UpdateGrid enables it only once the grid has rows.
                m_chkBox.Enabled = false;
                m_chkBox.Location = rect.Location;
                m_chkBox.Location = new Point(rect.Location.X + 5, rect.Location.Y + 2);
                this.sysDataGridContactView.Controls.Add(m_chkBox);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "addCheckBox", exc);
            }
        }
        #endregion

        #region public function

        /// <summary>
        /// The new row is built from and added to the shown table only, and not to the all-contacts
        /// table. The presenter fills its fields, including the attachment image. Null is returned
        /// when any step throws.
        /// </summary>
        public DataRow AddContact(CDT.SysMessagingItems.ContactItem p_objContact)
        {
            const string METHOD_NAME = "AddContact";
            DataRow l_objRow = null;
            try
            {
                l_objRow = ContactDataTable.NewRow();
                // A new row has all columns of ContactDataTable, so GetContactRow fills it in
                // place through the ref parameter.
                m_objPresent.GetContactRow(p_objContact, ref l_objRow, AttachmentImageList);
                ContactDataTable.Rows.Add(l_objRow);
                SetDefaultCellStyle();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
                l_objRow = null;
            }
            return l_objRow;
        }

        /// <summary>
        /// This list holds the "Attachment" and "Empty" images, which the presenter and
        /// DeSerializeDT use for the IsAttachment column.
        /// </summary>
        public ImageList GetAttachImageList()
        {
            const string METHOD_NAME = "GetAttachImageList";
            ImageList l_ImageList = null;
            try
            {
                l_ImageList = AttachmentImageList;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            return l_ImageList;
        }

        public DataRow AddContact(CDT.SysMessagingItems.ContactItem p_objContact, int RowPosition)
        {
            const string METHOD_NAME = "AddContact";
            DataRow l_objRow = null;
            try
            {
                l_objRow = ContactDataTable.NewRow();
                m_objPresent.GetContactRow(p_objContact, ref l_objRow, AttachmentImageList);
                // DataRowCollection.InsertAt appends the row when RowPosition is larger than the
                // row count. A negative position throws, and the method then returns null.
                ContactDataTable.Rows.InsertAt(l_objRow, RowPosition);
                SetDefaultCellStyle();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
                l_objRow = null;
            }
            return l_objRow;
        }

        public void AddExtraColumn(string Name, string Text, bool Visibility, ColumnType Column_Type)
        {
            const string METHOD_NAME = "AddExtraColumn";
            try
            {
                // A name that already exists is ignored. Otherwise the grid is rebound to the
                // shown table so the new column receives values.
                if (sysDataGridContactView != null && !sysDataGridContactView.Columns.Contains(Name))
                {
                    DataStore.AddColumnsToDataGridView(Name, Text, Visibility, Column_Type, ref sysDataGridContactView);
                    sysDataGridContactView.SetVirtualDataSource(m_SelectedContactDT);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Assumes the CheckBox and IsAttachment columns exist. Before CreateColumnforGridView adds
        /// them, the indexer fails and the error is only logged.
        /// </summary>
        private void ResizeGridColumn()
        {
            const string METHOD_NAME = "ResizeGridColumn";
            try
            {
                sysDataGridContactView.Columns["CheckBox"].Width = CheckBoxColumnWidth;
                sysDataGridContactView.Columns["IsAttachment"].Width = AttachImgColumnWidth;
                sysDataGridContactView.Columns["CheckBox"].Resizable = DataGridViewTriState.False;
                sysDataGridContactView.Columns["IsAttachment"].Resizable = DataGridViewTriState.False;
                sysDataGridContactView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Returns a new table of the ticked rows, from the shown table when true or from all
        /// contacts when false. The filter stays on that table's DefaultView afterwards, and
        /// SetContactOfSelectedFolder replaces it on the all-contacts view.
        /// </summary>
        public DataTable GetSelectedContactDT(Boolean p_IsCurrentFolder)
        {
            const string METHOD_NAME = "GetSelectedContactList";
            DataTable l_objSelectedContacts = null;
            DataView l_objDataView = null;
            try
            {
                if (p_IsCurrentFolder)
                {
                    l_objDataView = m_SelectedContactDT.DefaultView;
                }
                else
                {
                    l_objDataView = m_objAllContactDT.DefaultView;
                }
                l_objDataView.RowFilter = "CheckBox= true";//search row contain chk = true
                l_objSelectedContacts = l_objDataView.ToTable();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            return l_objSelectedContacts;
        }

        /// <summary>
        /// Returns null rather than an empty list when no row is ticked. A row whose ContactID
        /// value cannot be cast is logged and left out, and the loop goes on with the next row.
        /// </summary>
        public ArrayList GetSelectedContactArrayList(Boolean p_IsCurrentFolder)
        {
            const string METHOD_NAME = "GetSelectedContactList";
            ArrayList l_objSelectedContacts = null;
            DataRow[] Rows = null;
            try
            {
                if (p_IsCurrentFolder)
                {
                    Rows = m_SelectedContactDT.Select("CheckBox= true");
                }
                else
                {
                    Rows = m_objAllContactDT.Select("CheckBox= true");
                }

                if (Rows.Length > 0)
                {
                    l_objSelectedContacts = new ArrayList();
                    foreach (DataRow RowValue in Rows)
                    {
                        try
                        {
                            l_objSelectedContacts.Add((CDT.SysMessagingItems.ContactID)RowValue["ContactID"]);
                        }
                        catch (Exception exc)
                        {
                            MainUserControl.LogError(CLASS_NAME, METHOD_NAME + "[For Loop]", exc);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                Rows = null;
            }
            return l_objSelectedContacts;
        }


        /// <summary>
        /// Collects ticked ContactIDs from the shown folder table only, with the same
        /// null-when-empty and skip-on-bad-row rules as GetSelectedContactArrayList.
        /// </summary>
        public ArrayList GetSelectedContactsFolderWise()
        {
            const string METHOD_NAME = "GetSelectedContactsFolderWise";
            ArrayList l_objSelectedContacts = null;
            DataRow[] Rows = null;
            try
            {
                    Rows = m_SelectedContactDT.Select("CheckBox= true");
               

                if (Rows.Length > 0)
                {
                    l_objSelectedContacts = new ArrayList();
                    foreach (DataRow RowValue in Rows)
                    {
                        try
                        {
                            l_objSelectedContacts.Add((CDT.SysMessagingItems.ContactID)RowValue["ContactID"]);
                        }
                        catch (Exception exc)
                        {
                            MainUserControl.LogError(CLASS_NAME, METHOD_NAME + "[For Loop]", exc);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                Rows = null;
            }
            return l_objSelectedContacts;
        }
        /// <summary>
        /// Writes a copy of the shown table so the live table keeps its image column. DeSerializeDT
        /// rebuilds that column from HasAttachment. A null formatter writes nothing.
        /// </summary>
        public void SerializeDT(ref FileStream p_objFileStrm, ref System.Runtime.Serialization.Formatters.Binary.BinaryFormatter p_objBinFormatter)
        {
            const string METHOD_NAME = "SerializeDT";
            DataTable l_objDataTable = null;
            try
            {
                if (p_objBinFormatter != null)
                {
                    l_objDataTable = ContactDataTable.Copy();
                    l_objDataTable.Columns.Remove("IsAttachment");// muste remove before serialization
                    p_objBinFormatter.Serialize(p_objFileStrm, l_objDataTable);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        public void DeSerializeDT(ref FileStream p_objFileStrm, ref System.Runtime.Serialization.Formatters.Binary.BinaryFormatter p_objBinFormatter)
        {
            const string METHOD_NAME = "DeSerializeDT";
            DataTable l_objDataTable = null;
            try
            {
                if (p_objBinFormatter != null)
                {
                    // The caller's binder is swapped out only for this one call and is restored in
                    // the finally block, so the formatter is returned as it came.
                    System.Runtime.Serialization.SerializationBinder l_objBinder = p_objBinFormatter.Binder;
                    // ContactTableBinder throws for any type other than DataTable or Version.
                    // Deserialize then fails, the error is logged and ContactDataTable keeps its
                    // old value.
                    p_objBinFormatter.Binder = new ContactTableBinder();// a cached table holds no other types
                    try { l_objDataTable = (DataTable)p_objBinFormatter.Deserialize(p_objFileStrm); }
                    finally { p_objBinFormatter.Binder = l_objBinder; }
                    if (l_objDataTable != null)
                    {
                        // SetOrdinal(1) puts the image column back at the position the grid
                        // expects, right after CheckBox.
                        l_objDataTable.Columns.Add("IsAttachment", typeof(Image)).SetOrdinal(1);// after succesfull add attachment image
                        for (int i = 0; i < l_objDataTable.Rows.Count; i++)
                        {
                            // A DBNull HasAttachment makes Convert.ToBoolean throw an
                            // InvalidCastException. The whole load is then logged and dropped.
                            if (Convert.ToBoolean(l_objDataTable.Rows[i]["HasAttachment"])) l_objDataTable.Rows[i]["IsAttachment"] = AttachmentImageList.Images["Attachment"];
                            else l_objDataTable.Rows[i]["IsAttachment"] = AttachmentImageList.Images["Empty"];
                        }
                        // Only the shown table is replaced, and the setter does not rebind the
                        // grid. The all-contacts table is left as it was.
                        ContactDataTable = l_objDataTable.Copy();
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                l_objDataTable = null;
            }
        }

        /// <summary>
        /// When called from another thread, it re-invokes itself synchronously on the UI thread.
        /// The header box is enabled only when the refreshed grid has rows.
        /// </summary>
        public void UpdateGrid()
        {
            const string METHOD_NAME = "UpdateGrid";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(UpdateGrid));
                }
                else
                {
                    sysDataGridContactView.UpdateSysGridView();
                    if (sysDataGridContactView.RowCount > 0) m_chkBox.Enabled = true;
                    else m_chkBox.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Marshals to the UI thread like UpdateGrid. It repaints the grid and then reapplies the
        /// fixed column widths.
        /// </summary>
        public void RefreshDataGridView()
        {
            const string METHOD_NAME = "RefreshDataGridView";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(RefreshDataGridView));
                }
                else
                {
                    sysDataGridContactView.Refresh();
                    ResizeGridColumn();
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Header texts are reread from ResourceFetcher after the language is stored in
        /// ResourceMapper. Convert.ToString turns a null argument into an empty string. Hidden
        /// columns such as Designation also receive new header texts.
        /// </summary>
        public void ChangeLanguage(object p_strLanguage)
        {
            const string METHOD_NAME = "ChangeLanguage";
            try
            {
                if (this.InvokeRequired)
                {
                    UpdateUIWithParam d = new UpdateUIWithParam(ChangeLanguage);
                    this.Invoke(d, new object[] { p_strLanguage });
                }
                else
                {
					ResourceMapper.SelectedLanguage = Convert.ToString(p_strLanguage);
                    sysDataGridContactView.Columns["FullName"].HeaderText = ResourceFetcher.ContactGridColDispNames.FULLNAME;
                    sysDataGridContactView.Columns["Designation"].HeaderText = ResourceFetcher.ContactGridColDispNames.DESIGNATION;
                    sysDataGridContactView.Columns["EmailAddress1"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS1;
                    sysDataGridContactView.Columns["EmailAddress2"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS2;
                    sysDataGridContactView.Columns["EmailAddress3"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS3;
                    sysDataGridContactView.Columns["HomePhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.HOMEPHONE1;
                    sysDataGridContactView.Columns["MobilePhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1;
                    sysDataGridContactView.Columns["BusinessPhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1;
                    sysDataGridContactView.Columns["Company"].HeaderText = ResourceFetcher.ContactGridColDispNames.COMPANY;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }
        /// <summary>
        /// A null folder returns 0 and leaves the grid, the shown table and the handlers untouched.
        /// </summary>
        public int SetContactOfSelectedFolder(CDT.SysMessagingItems.FolderID p_objFolderID)
        {
            const string METHOD_NAME = "SetContactOfSelectedFolder";
            String l_StrUniqFolderID = string.Empty;
            int l_iTotalRow = 0;
            try
            {
                if (p_objFolderID != null)
                {
                    l_StrUniqFolderID = p_objFolderID.GetUniqueFolderID();
                    l_iTotalRow = SetContactOfSelectedFolder(l_StrUniqFolderID);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            return l_iTotalRow;
        }

        /// <summary>
        /// A non-empty ID replaces the shown table with a new filtered copy of the all-contacts
        /// table. For example, 10 contacts of which 3 have that FolderIDString give 3 rows, and the
        /// method returns 3. An empty ID clears the rows but keeps the columns, or creates an empty
        /// table when none exists yet.
        /// </summary>
        public int SetContactOfSelectedFolder(String p_StrUniqFolderID)
        {
            const string METHOD_NAME = "SetContactOfSelectedFolder";
            String l_StrUniqID = string.Empty;
            DataView l_objDataView = null;
            try
            {
                if (!string.IsNullOrEmpty(p_StrUniqFolderID))
                {
                    l_objDataView = m_objAllContactDT.DefaultView;
                    l_objDataView.RowFilter = "FolderIDString= '" + p_StrUniqFolderID + "'"; //search particular folder contact
                    m_SelectedContactDT = l_objDataView.ToTable();
                }
                else
                {
                    if (m_SelectedContactDT != null)
                    {
                        m_SelectedContactDT.Rows.Clear(); //remove all data from grid view not column
                    }
                    else
                    {
                        m_SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
                    }
                }
                // After binding, the steps run in order: UpdateGrid enables or disables the header
                // box, then the header state is recomputed for the new rows, then the grid is
                // repainted.
                sysDataGridContactView.SetVirtualDataSource(m_SelectedContactDT);
                UpdateGrid();
                CheckUncheckOnlyTopCkBox();// uncheck topcheck box
                RefreshDataGridView();
                // The first row is selected and its ContactID is passed to the OnFetchingContact
                // handlers. An empty grid passes null so listeners can clear themselves.
                if (sysDataGridContactView.RowCount > 0)
                {
                    sysDataGridContactView.Rows[0].Selected = true;
                    if (bm != null) bm(sysDataGridContactView.SelectedRows[0].Cells["ContactID"].Value);
                }
                else
                {
                    if (bm != null) bm(null);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            return m_SelectedContactDT.Rows.Count;
        }

        /// <summary>
        /// The lookup uses the grid's m_dtCacheSource table, matched by UniqueContactID. With no
        /// selected row, SelectedRows[0] throws, and null is returned after logging.
        /// </summary>
        public DataRow Get_Current_Selected_Row()
        {
            const string METHOD_NAME = "Get_Current_Selected_Row";
            DataRow l_objDataRow = null;
            try
            {
                DataGridViewCellCollection oRowColl = sysDataGridContactView.SelectedRows[0].Cells;
                String UniqueID = (String)oRowColl["UniqueContactID"].Value;
                DataRow[] Rows = sysDataGridContactView.m_dtCacheSource.Select("UniqueContactID= '" + UniqueID + "'");
                if (Rows.Length > 0) l_objDataRow = Rows[0]; 
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            return l_objDataRow;
        }

        /// <summary>
        /// For each ID, the first matching row in the all-contacts table and every matching row in
        /// the shown table are deleted. DataRow.Delete removes rows in the Added state outright and
        /// only marks others until AcceptChanges.
        /// </summary>
        public DataRow[] Remove_Selected_Rows_FromDT(CDT.SysMessagingItems.ContactID[] p_objIDs)
        {
            const string METHOD_NAME = "Remove_Selected_Rows_FromDT";
            String l_strUniqID = string.Empty;
            DataRow[] objDataRows = null;
            try
            {
                foreach (CDT.SysMessagingItems.ContactID objContactID in p_objIDs)
                {
                    l_strUniqID = objContactID.GetUniqueID();
                    objDataRows = m_objAllContactDT.Select("UniqueContactID = '" + l_strUniqID + "'");
                    if (objDataRows.Length > 0) objDataRows[0].Delete();
                    foreach (DataRow objShownRow in m_SelectedContactDT.Select("UniqueContactID = '" + l_strUniqID + "'")) objShownRow.Delete();
                }
                UpdateGrid();
                RefreshDataGridView();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
            // This holds the all-contacts matches for the last ID only. An empty ID array returns
            // null, although the grid is still refreshed.
            return objDataRows;

        }

        /// <summary>
        /// Both tables lose their rows but keep their columns. UpdateGrid then disables the header
        /// box because the grid is empty.
        /// </summary>
        public void Remove_All_Rows_FromDT()
        {
            const string METHOD_NAME = "Remove_All_Rows_FromDT";

            try
            {
                m_objAllContactDT.Rows.Clear();
                m_SelectedContactDT.Rows.Clear();
                UpdateGrid();
                RefreshDataGridView();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        public void RaiseSelectedContact() // when all rows is delleted then raise this event for synctronesly.
        {
            const string METHOD_NAME = "RaiseSelectedContact";
            try
            {
                // Passes the ContactID of the selected row, or null when the grid is empty. If
                // rows exist but none is selected, SelectedRows[0] throws and the error is logged.
                if (sysDataGridContactView.RowCount > 0)
                {
                    if (bm != null) bm(sysDataGridContactView.SelectedRows[0].Cells["ContactID"].Value);

                }
                else
                {
                    if (bm != null) bm(null);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Invoke runs the change synchronously on the UI thread, so CellClick's disable and its
        /// finally re-enable happen in order.
        /// </summary>
        private void EnableOrDisableGrid(Boolean Enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    EnableOrDisableGridDelegate d = new EnableOrDisableGridDelegate(EnableOrDisableGrid);
                    this.Invoke(d, new object[] { Enable });
                }
                else
                {
                    sysDataGridContactView.Enabled = Enable;
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "EnableOrDisableGrid", Ex);
            }
        }

        private delegate void SetCellStyle();

        /// <summary>
        /// Called after each AddContact. It sets NullValue to null so that image cells with no
        /// value draw nothing instead of the image column's default placeholder.
        /// </summary>
        private void SetDefaultCellStyle()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetCellStyle(SetDefaultCellStyle));
                }
                else
                {
                    if ((DataGridViewImageColumn)sysDataGridContactView.Columns["IsAttachment"] != null)
                        ((DataGridViewImageColumn)sysDataGridContactView.Columns["IsAttachment"]).DefaultCellStyle.NullValue = null;
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SetDefaultCellStyle", Ex);
            }
        }


        #endregion

        #region Component Designer generated code

        /// <summary>
        /// components holds the image list. The grid, the table panel and the header checkbox are
        /// child controls, so base.Dispose disposes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a read-only, single-selection, full-row grid in virtual mode. The rest of the
        /// class relies on this: SelectedRows[0] is the one selected row. The grid's event handlers
        /// are wired here, and the image list receives the "Attachment" and "Empty" keys that other
        /// methods look up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactListView));
            this.tblListBase = new TableLayoutPanel();
            this.sysDataGridContactView = new SysDataGridView();
            this.AttachmentImageList = new ImageList(this.components);
            this.tblListBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridContactView)).BeginInit();
            this.SuspendLayout();
            // 
            // tblListBase
            // 
            this.tblListBase.BackColor = Color.FromArgb(227, 239, 255);
            this.tblListBase.ColumnCount = 1;
            this.tblListBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblListBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tblListBase.Controls.Add(this.sysDataGridContactView, 0, 0);
            this.tblListBase.Dock = DockStyle.Fill;
            this.tblListBase.Location = new Point(0, 0);
            this.tblListBase.Margin = new Padding(0);
            this.tblListBase.Name = "tblListBase";
            this.tblListBase.RowCount = 1;
            this.tblListBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblListBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 616F));
            this.tblListBase.Size = new Size(764, 616);
            this.tblListBase.TabIndex = 0;
            // 
            // sysDataGridContactView
            // 
            this.sysDataGridContactView.AllowUserToAddRows = false;
            this.sysDataGridContactView.AllowUserToDeleteRows = false;
            this.sysDataGridContactView.AllowUserToResizeColumns = false;
            this.sysDataGridContactView.AllowUserToResizeRows = false;
            this.sysDataGridContactView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridContactView.BackgroundColor = Color.White;
            this.sysDataGridContactView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.sysDataGridContactView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.AliceBlue;
            headerCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.sysDataGridContactView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.sysDataGridContactView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.sysDataGridContactView.Dock = DockStyle.Fill;
            this.sysDataGridContactView.EnableHeadersVisualStyles = false;
            this.sysDataGridContactView.GridColor = Color.FromArgb(190, 218, 255);
            this.sysDataGridContactView.Location = new Point(0, 0);
            this.sysDataGridContactView.Margin = new Padding(0);
            this.sysDataGridContactView.MultiSelect = false;
            this.sysDataGridContactView.Name = "sysDataGridContactView";
            this.sysDataGridContactView.PagingSize = 0;
            this.sysDataGridContactView.ReadOnly = true;
            this.sysDataGridContactView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.sysDataGridContactView.RowHeadersVisible = false;
            this.sysDataGridContactView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridContactView.Size = new Size(764, 616);
            this.sysDataGridContactView.TabIndex = 0;
            this.sysDataGridContactView.VirtualMode = true;
            this.sysDataGridContactView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.sysDataGridContactView_CellMouseClick);
            this.sysDataGridContactView.CellClick += new DataGridViewCellEventHandler(this.sysDataGridContactView_CellClick);
            this.sysDataGridContactView.Resize += new EventHandler(this.sysDataGridContactView_Resize);
            this.sysDataGridContactView.CellDoubleClick += new DataGridViewCellEventHandler(this.sysDataGridContactView_CellDoubleClick);
            this.sysDataGridContactView.MouseEnter += new EventHandler(this.sysDataGridContactView_MouseEnter);
            // 
            // AttachmentImageList
            // 
            this.AttachmentImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("AttachmentImageList.ImageStream")));
            this.AttachmentImageList.TransparentColor = Color.Transparent;
            this.AttachmentImageList.Images.SetKeyName(0, "Attachment");
            this.AttachmentImageList.Images.SetKeyName(1, "Empty");
            // 
            // ContactListView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tblListBase);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = CLASS_NAME;
            this.Size = new Size(764, 616);
            this.tblListBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridContactView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion


        /// <summary>
        /// Binds only the types that a serialized DataTable is made of.
        /// </summary>
        private sealed class ContactTableBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// The type's full name is compared with DataTable and Version. The first match is
            /// returned, and any other name throws a SerializationException, which stops the whole
            /// Deserialize call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type l_objType in new Type[] { typeof(DataTable), typeof(Version) })
                {
                    if (l_objType.FullName == typeName) return l_objType;
                }
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in the contact table: " + typeName);
            }
        }

        #region delegate

        /// <summary>
        /// Parameterless callback used by UpdateGrid, RefreshDataGridView and the BeginInvoke of
        /// CheckAllCheckBox to run on the UI thread.
        /// </summary>
        internal delegate void UpdateUI();

        /// <summary>
        /// Takes an object so that EnableDisableTopCKBox and ChangeLanguage can pass their argument
        /// through Invoke's object array.
        /// </summary>
        internal delegate void UpdateUIWithParam(object p_obj);

        #endregion   
    }
}
