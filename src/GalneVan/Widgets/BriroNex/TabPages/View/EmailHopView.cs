/*
 * Shows the route an email took between mail servers in a read-only grid, one row per hop with its
 * source address, destination address and time. LoadViewDetails gets the raw header text, either
 * from the message's EML file through Chilkat.Email or from the Mail object's
 * TransportMessageHeader. It passes that text to the presenter's GetIP and then GetData, and adds
 * each returned EmailHopDetails through AddRow. ClearRows, AddRow and OnLanguageChanged re-invoke
 * themselves on the UI thread when called from another thread, and errors are logged through
 * MainUserControl.LogError rather than rethrown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Chilkat;

using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using CDT.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class EmailHopView : ViewUserControl
    {

        #region ClassMembers
        /// <summary>
        /// Used as the control's Name and as the class name in logged errors.
        /// </summary>
        private const string CLASS_NAME = "EmailHopView";

        /// <summary>
        /// Names given to the grid columns in InitializeComponent; AddRow and OnLanguageChanged
        /// look columns up by these strings, so each must match the Name set there.
        /// </summary>
        private const string Column_HopImage = "ColHopImage";
        private const string Column_From = "colFrom";
        private const string Column_ImageArrow = "colImageArrow";
        private const string Column_Server2 = "colServer2";
        private const string Column_To = "colTo";
        private const string Column_Time = "colTime";
       
        /// <summary>
        /// Delegates that let ClearRows, OnLanguageChanged and AddRow re-run themselves on the UI
        /// thread through Invoke.
        /// </summary>
        private delegate void NoParamDelegate();
        private delegate bool AddRowDelegate(EmailHopViewPresenter.EmailHopDetails p_EmailHopDetails);
               
        private string m_SourceIP;
        private string m_DestinationIP;
        /// <summary>
        /// Destination domain given by the presenter's GetIP during the latest load.
        /// </summary>
        private string m_DestinationDomainName;
        private string m_SourceDomain;
        private Color m_HeaderColor;
        /// <summary>
        /// Presenter that turns header text into hop details; created in the constructor only after
        /// InitializeComponent succeeds.
        /// </summary>
        private EmailHopViewPresenter m_EmailHopPresenter;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayout_Main;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgv_HopsControl;
        private Panel pnlHeader;
        private DataGridViewImageColumn ColHopImage;
        private DataGridViewTextBoxColumn colFrom;
        private DataGridViewImageColumn colImageArrow;
        private DataGridViewImageColumn colServer2;
        private DataGridViewTextBoxColumn colTo;
        private DataGridViewTextBoxColumn colTime;
        #endregion

        #region Properties
        /// <summary>
        /// Write-only. It applies the color to the header strip at once, so it relies on pnlHeader
        /// having been created by InitializeComponent.
        /// </summary>
        public Color HeaderColor
        {
            set
            {
                m_HeaderColor = value;
                pnlHeader.BackColor = m_HeaderColor;
            }
        }
        #endregion

        #region Constructor        
        /// <summary>
        /// Sets fields to empty values, then builds the controls and the presenter. If
        /// InitializeComponent throws, the error is logged, the presenter stays null, and the
        /// control is still constructed.
        /// </summary>
        public EmailHopView()
        {
            m_EmailHopPresenter = null;
            m_SourceIP = string.Empty;
            m_DestinationIP = string.Empty;
            m_DestinationDomainName = string.Empty;
            m_SourceDomain = string.Empty;
            m_HeaderColor = new Color();
            try
            {              
                InitializeComponent();
                m_EmailHopPresenter = new EmailHopViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, CLASS_NAME, ex);
            }
        }
        #endregion

        #region ComponentDesigner
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-column table: a fixed 21-pixel header panel on top, and the hop grid
        /// filling the rest. The grid allows no user edits, additions, deletions or resizing, and
        /// selects one full row at a time. Its six columns are added in the order ColHopImage,
        /// colFrom, colImageArrow, colServer2, colTo, colTime, which AddRow's value array relies
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            this.tableLayout_Main = new TableLayoutPanel();
            this.dgv_HopsControl = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColHopImage = new DataGridViewImageColumn();
            this.colFrom = new DataGridViewTextBoxColumn();
            this.colImageArrow = new DataGridViewImageColumn();
            this.colServer2 = new DataGridViewImageColumn();
            this.colTo = new DataGridViewTextBoxColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.pnlHeader = new Panel();
            this.tableLayout_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_HopsControl)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayout_Main
            // 
            this.tableLayout_Main.ColumnCount = 1;
            this.tableLayout_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayout_Main.Controls.Add(this.dgv_HopsControl, 0, 1);
            this.tableLayout_Main.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayout_Main.Dock = DockStyle.Fill;
            this.tableLayout_Main.Location = new Point(0, 0);
            this.tableLayout_Main.Margin = new Padding(0);
            this.tableLayout_Main.Name = "tableLayout_Main";
            this.tableLayout_Main.RowCount = 2;
            this.tableLayout_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            this.tableLayout_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayout_Main.Size = new Size(473, 379);
            this.tableLayout_Main.TabIndex = 0;
            // 
            // dgv_HopsControl
            // 
            this.dgv_HopsControl.AllowUserToAddRows = false;
            this.dgv_HopsControl.AllowUserToDeleteRows = false;
            this.dgv_HopsControl.AllowUserToResizeColumns = false;
            this.dgv_HopsControl.AllowUserToResizeRows = false;
            this.dgv_HopsControl.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_HopsControl.BackgroundColor = Color.White;
            this.dgv_HopsControl.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgv_HopsControl.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = Color.Transparent;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgv_HopsControl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_HopsControl.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_HopsControl.Columns.AddRange(new DataGridViewColumn[] {
            this.ColHopImage,
            this.colFrom,
            this.colImageArrow,
            this.colServer2,
            this.colTo,
            this.colTime});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgv_HopsControl.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_HopsControl.Dock = DockStyle.Fill;
            this.dgv_HopsControl.GridColor = Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgv_HopsControl.HighlightSelectedColumnHeaders = false;
            this.dgv_HopsControl.Location = new Point(0, 21);
            this.dgv_HopsControl.Margin = new Padding(0);
            this.dgv_HopsControl.MultiSelect = false;
            this.dgv_HopsControl.Name = "dgv_HopsControl";
            this.dgv_HopsControl.ReadOnly = true;
            this.dgv_HopsControl.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgv_HopsControl.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_HopsControl.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dgv_HopsControl.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_HopsControl.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_HopsControl.Size = new Size(473, 358);
            this.dgv_HopsControl.TabIndex = 4;
            // 
            // ColHopImage
            // 
            this.ColHopImage.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.ColHopImage.HeaderText = "";
            this.ColHopImage.Image = Properties.Resources.server3;
            this.ColHopImage.Name = Column_HopImage;
            this.ColHopImage.ReadOnly = true;
            this.ColHopImage.Width = 5;
            // 
            // colFrom
            // 
            this.colFrom.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.TopLeft;
            this.colFrom.DefaultCellStyle = dataGridViewCellStyle5;
            this.colFrom.HeaderText = "From";
            this.colFrom.MinimumWidth = 120;
            this.colFrom.Name = Column_From;
            this.colFrom.ReadOnly = true;
            this.colFrom.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colFrom.Width = 120;
            // 
            // colImageArrow
            // 
            this.colImageArrow.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colImageArrow.HeaderText = "";
            this.colImageArrow.Image = Properties.Resources.arrowEmailTracer;
            this.colImageArrow.MinimumWidth = 75;
            this.colImageArrow.Name = Column_ImageArrow;
            this.colImageArrow.ReadOnly = true;
            this.colImageArrow.Resizable = DataGridViewTriState.True;
            this.colImageArrow.Width = 75;
            // 
            // colServer2
            // 
            this.colServer2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colServer2.HeaderText = "";
            this.colServer2.Image = Properties.Resources.server1;
            this.colServer2.Name = Column_Server2;
            this.colServer2.ReadOnly = true;
            this.colServer2.Width = 5;
            // 
            // colTo
            // 
            this.colTo.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.TopLeft;
            this.colTo.DefaultCellStyle = dataGridViewCellStyle6;
            this.colTo.HeaderText = "To";
            this.colTo.MinimumWidth = 120;
            this.colTo.Name = Column_To;
            this.colTo.ReadOnly = true;
            this.colTo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTo.Width = 120;
            // 
            // colTime
            // 
            this.colTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.TopLeft;
            this.colTime.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTime.HeaderText = "Time ";
            this.colTime.MinimumWidth = 250;
            this.colTime.Name = Column_Time;
            this.colTime.ReadOnly = true;
            this.colTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.pnlHeader.BackgroundImageLayout = ImageLayout.None;
            this.pnlHeader.Dock = DockStyle.Fill;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Margin = new Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(473, 21);
            this.pnlHeader.TabIndex = 3;
            // 
            // EmailHopView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayout_Main);
            this.Name = CLASS_NAME;
            this.Size = new Size(473, 379);
            this.tableLayout_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_HopsControl)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region OverridenMethods

        /// <summary>
        /// Gives the base class a presenter through ObjViewPresenter; this is a separate
        /// EmailHopViewPresenter instance from m_EmailHopPresenter, which LoadViewDetails uses.
        /// </summary>
        protected override void createPresenter()
        {
            this.ObjViewPresenter = new EmailHopViewPresenter();
        }
        /// <summary>
        /// This function implements the method declared in ViewUserControl abstract class.
        /// This loads tview details in Hops view control.        
        /// </summary>
        /// <param name="p_viewDetails">Parameter will contain object of Mail class</param>
        /// <returns>Function returns Success if the Active Tab is HopView else returns Failure. 
        ///          This is done to load the details only for the Active Tab.
        ///          If function returns Failure its Widget.LoadSelectedMessage need not to check further
        ///          for other Tabs and return from there.
        /// </returns>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            // Stays false unless a row is added. After the loop it holds only the last AddRow
            // result, so a failed earlier row does not show if a later row succeeds.
            bool bIsSuccess = false;
            string strMessageHeader = null;
            string strDestinationDomainName = null;
            ArrayList arrList = null;
            ArrayList arrEmailHopDetails = null;

            try
            {
                // Old rows are removed first, so any failure below leaves the grid empty rather
                // than showing the previous message's hops.
                ClearRows();

                if (null != p_viewDetails)
                {
                    this.Visible = true;
                    Chilkat.Email objEmail = null;

                    // Only an object of exactly type Mail supplies a header; any other type leaves
                    // strMessageHeader null, which ends in the exception below and a false result.
                    if (p_viewDetails.GetType() == typeof(Mail))
                    {
                        // An EML file that exists on disk is preferred, and its full header is
                        // read with Chilkat.Email. If loading fails, the error is logged here and
                        // the header stays null.
                        if ((((Mail)p_viewDetails).m_strEMLFilePath != null) && (System.IO.File.Exists(((Mail)p_viewDetails).m_strEMLFilePath)))
                        {
                            try
                            {
                                objEmail = new Chilkat.Email();
                                objEmail.LoadEml(((Mail)p_viewDetails).m_strEMLFilePath);
                                strMessageHeader = objEmail.Header;
                            }
                            catch (Exception ex)
                            {
                                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
                            }                            
                        }
                        else
                        {
                            if (p_viewDetails.GetType() == typeof(Mail))
                            {
                                // Without a usable file path, the header text stored on the Mail
                                // object is used.
                                strMessageHeader = ((Mail)p_viewDetails).TransportMessageHeader;
                            }
                            else if (p_viewDetails.GetType() == typeof(string))
                            {
                                strMessageHeader = ((Mail)p_viewDetails).TransportMessageHeader;
                            }
                        }
                    }

                    // A null or empty header throws, so it is logged and the method returns false.
                    if (!(string.IsNullOrEmpty(strMessageHeader)))
                    {
                        // GetIP takes the header text and returns the list that is passed on to
                        // GetData. Its out parameter gives the destination domain, which is kept
                        // in m_DestinationDomainName.
                        arrList = m_EmailHopPresenter.GetIP(strMessageHeader, out strDestinationDomainName);
                        m_DestinationDomainName = strDestinationDomainName;

                        // GetData turns the list and the domain into hop detail items; a null
                        // result adds no rows and leaves the method returning false.
                        m_EmailHopPresenter.GetData(arrList, strDestinationDomainName, out arrEmailHopDetails);

                        if (null != arrEmailHopDetails)
                        {
                            // The foreach casts each item to EmailHopDetails; an item of another
                            // type throws, which is logged and makes the result false while
                            // earlier rows stay in the grid.
                            foreach (EmailHopViewPresenter.EmailHopDetails objEmailHopDetails in arrEmailHopDetails)
                            {
                                bIsSuccess = AddRow(objEmailHopDetails);                                
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("MessageHeader is null.");
                    }
                }
                else
                {
                    throw new Exception("ViewDetails object is null.");
                }
            }
            catch (Exception exception)
            {
                bIsSuccess = false;
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", exception);
            }
            finally
            {
                p_viewDetails = null;
                strMessageHeader = null;
                strDestinationDomainName = null;
                arrList = null;
                arrEmailHopDetails = null;
            }
            return bIsSuccess;
        }

       
        /// <summary>
        /// Called off the UI thread, it re-enters itself through a blocking Invoke and returns, so
        /// rows are only cleared on the thread that owns the grid.
        /// </summary>
        private void ClearRows()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new NoParamDelegate(this.ClearRows));
                    return;
                }
                if (dgv_HopsControl.Rows.Count > 0)
                {
                    dgv_HopsControl.Rows.Clear();
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearRows", exception);
            }
        }

        /// <summary>
        /// Replaces every column header text with the current strings from ResourceFetcher, on the
        /// UI thread. If a lookup fails, the error is logged and the headers after it keep their
        /// old text.
        /// </summary>
        internal override void OnLanguageChanged()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new NoParamDelegate(this.OnLanguageChanged));
                    return;
                }

                dgv_HopsControl.Columns[EmailHopView.Column_From].HeaderText = ResourceFetcher.EmailHopGridColDispNames.FROM;
                dgv_HopsControl.Columns[EmailHopView.Column_HopImage].HeaderText = ResourceFetcher.EmailHopGridColDispNames.HOPIMAGE;
                dgv_HopsControl.Columns[EmailHopView.Column_ImageArrow].HeaderText = ResourceFetcher.EmailHopGridColDispNames.IMAGEARROW;
                dgv_HopsControl.Columns[EmailHopView.Column_Server2].HeaderText = ResourceFetcher.EmailHopGridColDispNames.SERVER2;
                dgv_HopsControl.Columns[EmailHopView.Column_Time].HeaderText = ResourceFetcher.EmailHopGridColDispNames.TIME;
                dgv_HopsControl.Columns[EmailHopView.Column_To].HeaderText = ResourceFetcher.EmailHopGridColDispNames.TO;

            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exception);
            }
        }

        /// <summary>
        /// Clears the rows directly on the calling thread, then lets the base ResetControl reset
        /// its own state.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                if (dgv_HopsControl.Rows.Count > 0)
                {
                    dgv_HopsControl.Rows.Clear();
                }
                base.ResetControl();
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", exception);
            }
        }
        #endregion

        #region PrivateMethods

        /// <summary>
        /// Appends one hop row and returns true, or logs the error and returns false. From another
        /// thread the call goes through Invoke, which blocks until the UI thread has added the row
        /// and then hands back its result.
        /// </summary>
        private bool AddRow(EmailHopViewPresenter.EmailHopDetails p_EmailHopDetails)
        {
            bool bIsSuccess = false;
            try
            {
                if (this.InvokeRequired)
                {
                    AddRowDelegate methodInvoker = new AddRowDelegate(this.AddRow);
                    bIsSuccess = (bool)(this.Invoke(methodInvoker, p_EmailHopDetails));
                    return bIsSuccess;
                }
                int iRowIndex = 0;
                // Values follow the grid's column order. The three image cells get null, leaving
                // them to the Image set on their columns, while From gets the source IP, To the
                // destination IP, and the last column the time.
                iRowIndex = dgv_HopsControl.Rows.Add(
                    new object[] { 
                        null, 
                        p_EmailHopDetails.SourceIP, 
                        null,
                        null,
                        p_EmailHopDetails.DestinationIP,
                        p_EmailHopDetails.Time});
                // Rows.Add returns the new row's index, which is used here to center the arrow
                // image in its cell.
                dgv_HopsControl.Rows[iRowIndex].Cells[EmailHopView.Column_ImageArrow].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                bIsSuccess = true;
            }
            catch (Exception exception)
            {
                bIsSuccess = false;
                MainUserControl.LogError(CLASS_NAME, "AddRow", exception);
            }
            finally
            {
                p_EmailHopDetails = null;
            }
            return bIsSuccess;
        }
        #endregion

    }

}
