/*
 * Lists journal entries in a virtual-mode grid and shows the selected entry's details in a lower
 * pane. The constructor builds the designer layout first, then Init creates the presenter, adds
 * the grid columns, overlays a header checkbox and binds the grid to the presenter's JournalDT
 * table. AddJournal hands items to the presenter under a static lock and then updates the grid. A
 * cell click reads that row's JournalID cell, raises OnFetchingJournal so the host can supply the
 * journal object, and passes the result to a detail control created on first use. Attachment
 * requests from the detail control are forwarded to the host through
 * EventGetSelectedAttachmentData.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using log4net;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.BriroNex.Journals
{
    public class SysJournalControl : UserControl
    {
        private string CLASS_NAME = "SysJournalControl";
        /// <summary>
        /// Static, so AddJournal calls on every instance of this control share one lock.
        /// </summary>
        private static object ObjLock = new object();
        private CheckBox ckBox = null;
        /// <summary>
        /// Owns JournalDT, the table the grid reads from and the detail control is built with.
        /// </summary>
        private JournalPresenter m_objJournalPresenter = null;
        /// <summary>
        /// Stays null until the first row click; ChangeLanguage checks for null before using it.
        /// </summary>
        private DetailJournalControl m_objDetailJournal = null;

        private System.ComponentModel.ComponentResourceManager resources = null;

        #region events/Delegate

        /// <summary>
        /// The host maps a JournalID to the object passed to DetailJournalControl.AssignValues.
        /// </summary>
        public delegate object FetchJournalObject(object p_obj);
        public event FetchJournalObject OnFetchingJournal;

        /// <summary>
        /// The host returns attachment bytes for an attachment ID chosen in the detail control.
        /// </summary>
        public delegate byte[] GetAttachmentData(object SelectedAttachmentID);
        public event GetAttachmentData EventGetSelectedAttachmentData;
        #endregion

        #region Constructor/Distructor
        public SysJournalControl()
        {
            // InitializeComponent must run first because Init uses the grid and journalImageList
            // it creates.
            InitializeComponent();
            Init();
        }
        #endregion

        #region EventHandlers
        /*Defaut event, Evenhandling on Click In DatagridVIew */
        private void dataGridView_MailItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string LOC_NAME = "dataGridView_MailItems_CellClick";
            try
            {
                JournalID journalID = null;

                // Clicks on the column header arrive with RowIndex -1, so they are ignored before
                // the cell is indexed.
                if (e.RowIndex < 0)
                    return;

                // A non-null value of any other type throws InvalidCastException, which the catch
                // below logs.
                journalID = (CDT.SysMessagingItems.JournalID)dataGridView_MailItems["JournalID", e.RowIndex].Value;
                showDetailJournal(journalID);
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }
        }

        private byte[] m_objDetailJournal_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            string LOC_NAME = "m_objDetailJournal_EventGetSelectedAttachmentData";
            byte[] attachData = null;
            
            try
            {
                // With no subscriber, or when the handler throws, null is returned to the detail
                // control.
                if (EventGetSelectedAttachmentData != null)
                    attachData = EventGetSelectedAttachmentData(SelectedAttachmentID);
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }

            return attachData;
        }
        #endregion

        #region Functions
        private void Init()
        {
            string LOC_NAME = "Init";
            try
            {
                m_objJournalPresenter = new JournalPresenter();
                CreateColumnforGridView();

                ckBox = new CheckBox();
                // Must follow column creation, since addCheckBox positions itself from column 0's
                // header cell.
                addCheckBox();

                // Bound last, after every column it will display has been added.
                dataGridView_MailItems.SetVirtualDataSource(m_objJournalPresenter.JournalDT);
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }
        }
        private void CreateColumnforGridView()
        {
            string LOC_NAME = "AddColumnToGridView";
            try
            {
                // These column names are the keys that initialiseLoacalString and the cell click
                // handler look up, so renaming one here means renaming it there too.
                DataStore.AddColumnsToDataGridView("CHECKITEM", "", true, ColumnType.Checkbox, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("IsAttachment", "", true, ColumnType.Image, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("EntryType", ResourceFetcher.JournalGridColDispNames.ENTRYTYPE, true, ColumnType.TextBox, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Subject", ResourceFetcher.JournalGridColDispNames.SUBJECT, true, ColumnType.TextBox, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("StartDate", ResourceFetcher.JournalGridColDispNames.START, true, ColumnType.TextBox, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Duration", ResourceFetcher.JournalGridColDispNames.DURATION, true, ColumnType.TextBox, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Company", ResourceFetcher.JournalGridColDispNames.COMPANY, true, ColumnType.TextBox, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Contact", ResourceFetcher.JournalGridColDispNames.CONTACTNAME, true, ColumnType.TextBox, ref dataGridView_MailItems);
                DataStore.AddColumnsToDataGridView("Category", ResourceFetcher.JournalGridColDispNames.CATEGORY, true, ColumnType.TextBox, ref dataGridView_MailItems);
                //The following line stores the journalID.
                DataStore.AddColumnsToDataGridView("JournalID", ResourceFetcher.JournalGridColDispNames.JOURNALID, false, ColumnType.TextBox, ref dataGridView_MailItems);

                // The checkbox and attachment columns are fixed at 17 pixels and cannot be
                // resized.
                dataGridView_MailItems.Columns["CHECKITEM"].Width = 17;
                dataGridView_MailItems.Columns["CHECKITEM"].Resizable = DataGridViewTriState.False;
                dataGridView_MailItems.Columns["IsAttachment"].Width = 17;
                dataGridView_MailItems.Columns["IsAttachment"].Resizable = DataGridViewTriState.False;
                dataGridView_MailItems.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

                // Index 1 is the IsAttachment column, the second one added; "Attachment" is a key
                // set on journalImageList in InitializeComponent.
                DataStore.AddImageToDataGridViewColumnHeader(1, this.journalImageList.Images["Attachment"], ref dataGridView_MailItems);
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }
        }
        public void AddJournal(JournalItem journalObj)
        {
            string LOC_NAME = "AddJournal";
            try
            {
                // Holding the lock across both calls keeps the table change and the grid update
                // together for concurrent callers.
                lock (ObjLock)
                {
                    m_objJournalPresenter.AddJournal(journalObj, this.journalImageList);
                    dataGridView_MailItems.UpdateSysGridView();
                }
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }
            finally
            {
                // This clears only the local parameter; the caller's reference is unaffected.
                journalObj = null;
            }
        }
        internal delegate void UpdateUI(DataRow p_obj);
        /// <summary>
        /// Places ckBox over the header cell of column 0 (CHECKITEM) and adds it as a child of the
        /// grid.
        /// </summary>
        private void addCheckBox()
        {
            try
            {
                // Row -1 addresses the header row; true clips the rectangle to the visible part of
                // the cell.
                Rectangle rect = dataGridView_MailItems.GetCellDisplayRectangle(0, -1, true);
                ckBox.Size = new Size(18, 18);
                ckBox.BackColor = Color.Transparent;
                ckBox.Location = rect.Location;
                // The final position is the header's top-left plus (8, 2): a header at (0, 0) puts
                // the box at (8, 2).
                ckBox.Location = new Point(rect.Location.X + 8, rect.Location.Y + 2);
                dataGridView_MailItems.Controls.Add(ckBox);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "addCheckBox", exp);
            }
        }
        private void showDetailJournal(JournalID journalID)
        {
            string LOC_NAME = "showDetailJournal";
            object objRetVal = null;
            try
            {
                // Without a subscriber objRetVal stays null, and null is what AssignValues
                // receives.
                if (OnFetchingJournal != null)
                    objRetVal = OnFetchingJournal(journalID);

                // The detail control is built once and reused, so its attachment handler is
                // subscribed only once.
                if (m_objDetailJournal == null)
                {
                    m_objDetailJournal = new DetailJournalControl(m_objJournalPresenter.JournalDT);
                    m_objDetailJournal.Dock = DockStyle.Fill;
                    m_objDetailJournal.EventGetSelectedAttachmentData += new DetailJournalControl.GetAttachmentData(m_objDetailJournal_EventGetSelectedAttachmentData);

                    // Anything already in the lower panel is removed before the detail control is
                    // added.
                    splitContainer2.Panel2.Controls.Clear();
                    splitContainer2.Panel2.Controls.Add(m_objDetailJournal);
                }

                m_objDetailJournal.AssignValues(objRetVal);
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }
            finally
            {
                objRetVal = null;
            }
        }
        /// <summary>
        /// Rereads the label and every column header text from ResourceFetcher; the columns must
        /// already exist.
        /// </summary>
        private void initialiseLoacalString()
        {
            string LOC_NAME = "initialiseLoacalString";
            try
            {
                lblJournalName.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_LABEL;
                dataGridView_MailItems.Columns["CHECKITEM"].HeaderText = ResourceFetcher.JournalGridColDispNames.CHECKITEM;
                dataGridView_MailItems.Columns["IsAttachment"].HeaderText = ResourceFetcher.JournalGridColDispNames.ISATTACH;
                dataGridView_MailItems.Columns["EntryType"].HeaderText = ResourceFetcher.JournalGridColDispNames.ENTRYTYPE;
                dataGridView_MailItems.Columns["Subject"].HeaderText = ResourceFetcher.JournalGridColDispNames.SUBJECT;
                dataGridView_MailItems.Columns["StartDate"].HeaderText = ResourceFetcher.JournalGridColDispNames.START;
                dataGridView_MailItems.Columns["Duration"].HeaderText = ResourceFetcher.JournalGridColDispNames.DURATION;
                dataGridView_MailItems.Columns["Company"].HeaderText = ResourceFetcher.JournalGridColDispNames.COMPANY;
                dataGridView_MailItems.Columns["Contact"].HeaderText = ResourceFetcher.JournalGridColDispNames.CONTACTNAME;
                dataGridView_MailItems.Columns["Category"].HeaderText = ResourceFetcher.JournalGridColDispNames.CATEGORY;
                dataGridView_MailItems.Columns["JournalID"].HeaderText = ResourceFetcher.JournalGridColDispNames.JOURNALID;
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }
        }

        /*Change Language also Change the Properties */
        public void ChangeLanguage(string p_strLanguage)
        {
            string LOC_NAME = "ChangeLanguage";
            try
            {
                // The language is stored first, then this control's texts are reloaded, then the
                // detail control's if it has been created.
                ResourceMapper.SelectedLanguage = p_strLanguage;
                initialiseLoacalString();
                if (m_objDetailJournal != null)
                    m_objDetailJournal.ChangeLanguage();
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }
        }
        internal void RefreshGrid()
        {
            string LOC_NAME = "RefreshGrid";
            try
            {
                // Only repaints the grid; it does not change the rows held in JournalDT.
                dataGridView_MailItems.Refresh();
            }
            catch (Exception Exp)
            {
                MainUserControl.LogError(CLASS_NAME, LOC_NAME, Exp);
            }
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Panel pblSwitchBtn;
        private Label lblJournalName;
        private PictureBox pbxContact;
        private TableLayoutPanel tblMain;
        private Panel pnlLoadView;
        private GalneVan.Tools.SysDataGridView.SysDataGridView dataGridView_MailItems;
        private NonFlickerSplitContainer splitContainer2;
        private ImageList journalImageList;

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; base.Dispose handles the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: a 30-pixel title row above a horizontal split, with the read-only,
        /// full-row-select, virtual-mode grid on top (splitter at 202) and the detail pane below.
        /// The CellClick handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysJournalControl));
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            this.pblSwitchBtn = new Panel();
            this.lblJournalName = new Label();
            this.pbxContact = new PictureBox();
            this.tblMain = new TableLayoutPanel();
            this.pnlLoadView = new Panel();
            this.journalImageList = new ImageList(this.components);
            this.splitContainer2 = new NonFlickerSplitContainer();
            this.dataGridView_MailItems = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.pblSwitchBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).BeginInit();
            this.tblMain.SuspendLayout();
            this.pnlLoadView.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MailItems)).BeginInit();
            this.SuspendLayout();
            // 
            // pblSwitchBtn
            // 
            this.pblSwitchBtn.BackgroundImage = ((Image)(resources.GetObject("pblSwitchBtn.BackgroundImage")));
            this.pblSwitchBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.pblSwitchBtn.Controls.Add(this.lblJournalName);
            this.pblSwitchBtn.Controls.Add(this.pbxContact);
            this.pblSwitchBtn.Dock = DockStyle.Fill;
            this.pblSwitchBtn.Location = new Point(0, 0);
            this.pblSwitchBtn.Margin = new Padding(0);
            this.pblSwitchBtn.Name = "pblSwitchBtn";
            this.pblSwitchBtn.Size = new Size(803, 30);
            this.pblSwitchBtn.TabIndex = 0;
            // 
            // lblJournalName
            // 
            this.lblJournalName.AutoSize = true;
            this.lblJournalName.BackColor = Color.Transparent;
            this.lblJournalName.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblJournalName.ForeColor = Color.MidnightBlue;
            this.lblJournalName.Location = new Point(33, 8);
            this.lblJournalName.Name = "lblJournalName";
            this.lblJournalName.Size = new Size(52, 14);
            this.lblJournalName.TabIndex = 15;
            this.lblJournalName.Text = "Journal";
            // 
            // pbxContact
            // 
            this.pbxContact.BackColor = Color.Transparent;
            this.pbxContact.BackgroundImage = ((Image)(resources.GetObject("pbxContact.BackgroundImage")));
            this.pbxContact.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbxContact.ErrorImage = null;
            this.pbxContact.Location = new Point(9, 6);
            this.pbxContact.Name = "pbxContact";
            this.pbxContact.Size = new Size(18, 18);
            this.pbxContact.TabIndex = 14;
            this.pbxContact.TabStop = false;
            // 
            // tblMain
            // 
            this.tblMain.BackColor = Color.FromArgb(227, 239, 255);
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.pblSwitchBtn, 0, 0);
            this.tblMain.Controls.Add(this.pnlLoadView, 0, 1);
            this.tblMain.Dock = DockStyle.Fill;
            this.tblMain.Location = new Point(0, 0);
            this.tblMain.Margin = new Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblMain.Size = new Size(803, 547);
            this.tblMain.TabIndex = 1;
            // 
            // pnlLoadView
            // 
            this.pnlLoadView.Controls.Add(this.splitContainer2);
            this.pnlLoadView.Dock = DockStyle.Fill;
            this.pnlLoadView.Location = new Point(0, 30);
            this.pnlLoadView.Margin = new Padding(0);
            this.pnlLoadView.Name = "pnlLoadView";
            this.pnlLoadView.Size = new Size(803, 517);
            this.pnlLoadView.TabIndex = 1;
            // 
            // journalImageList
            // 
            this.journalImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("journalImageList.ImageStream")));
            this.journalImageList.TransparentColor = Color.Transparent;
            this.journalImageList.Images.SetKeyName(0, "Attachment");
            this.journalImageList.Images.SetKeyName(1, "Empty");
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Margin = new Padding(0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = SystemColors.ActiveCaption;
            this.splitContainer2.Panel1.Controls.Add(this.dataGridView_MailItems);
            this.splitContainer2.Panel1.Padding = new Padding(1, 0, 1, 1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackgroundImage = ((Image)(resources.GetObject("splitContainer2.Panel2.BackgroundImage")));
            this.splitContainer2.Panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.splitContainer2.Size = new Size(803, 517);
            this.splitContainer2.SplitterDistance = 202;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 1;
            // 
            // dataGridView_MailItems
            // 
            this.dataGridView_MailItems.AllowUserToAddRows = false;
            this.dataGridView_MailItems.AllowUserToDeleteRows = false;
            this.dataGridView_MailItems.AllowUserToResizeColumns = false;
            this.dataGridView_MailItems.AllowUserToResizeRows = false;
            this.dataGridView_MailItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_MailItems.BackgroundColor = Color.White;
            this.dataGridView_MailItems.BorderStyle = BorderStyle.None;
            this.dataGridView_MailItems.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView_MailItems.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.AliceBlue;
            headerCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView_MailItems.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridView_MailItems.ColumnHeadersHeight = 20;
            this.dataGridView_MailItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_MailItems.Dock = DockStyle.Fill;
            this.dataGridView_MailItems.EnableHeadersVisualStyles = false;
            this.dataGridView_MailItems.GridColor = Color.FromArgb(190, 218, 255);
            this.dataGridView_MailItems.Location = new Point(1, 0);
            this.dataGridView_MailItems.Margin = new Padding(0);
            this.dataGridView_MailItems.Name = "dataGridView_MailItems";
            this.dataGridView_MailItems.PagingSize = 0;
            this.dataGridView_MailItems.ReadOnly = true;
            this.dataGridView_MailItems.RowHeadersVisible = false;
            this.dataGridView_MailItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_MailItems.Size = new Size(801, 201);
            this.dataGridView_MailItems.TabIndex = 1;
            this.dataGridView_MailItems.VirtualMode = true;
            this.dataGridView_MailItems.CellClick += new DataGridViewCellEventHandler(this.dataGridView_MailItems_CellClick);
            // 
            // SysJournalControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Name = "SysJournalControl";
            this.Size = new Size(803, 547);
            this.pblSwitchBtn.ResumeLayout(false);
            this.pblSwitchBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).EndInit();
            this.tblMain.ResumeLayout(false);
            this.pnlLoadView.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MailItems)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
