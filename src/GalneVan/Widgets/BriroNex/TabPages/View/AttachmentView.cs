/*
 * Hosts the attachments tab as a split container. The left panel takes the grid built by
 * AttachmentViewPresenter, and the right panel holds a NormalAttachmentView that previews the
 * selected attachment. LoadViewDetails installs the grid, shows the container and previews the
 * first row. Each later cell click reads the row's attachment ID, asks the presenter for the item
 * and passes it to CallLoadView. While the preview control reports that it is processing, the grid
 * is disabled, so no other row can be picked until it finishes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using CDT.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class AttachmentView : ViewUserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stays hidden until LoadViewDetails receives a grid. It is hidden again by ResetControl
        /// or when a null grid is passed in.
        /// </summary>
        internal GalneVan.Tools.NonFlickerSplitContainer m_nonFlickerSplitContainer;

        private string CLASS_NAME = "AttachmentView";
        /// <summary>
        /// The grid handed over by LoadViewDetails. It is null until then, which OnLanguageChanged
        /// checks for.
        /// </summary>
        private SysDataGridView m_objAttachGridView = null;

        /// <summary>
        /// Lets CallLoadView re-invoke itself on the UI thread.
        /// </summary>
        internal delegate void OnLoadAttachPreview(object p_itemID);

        public AttachmentView()
        {
            try
            {
                this.CLASS_NAME = Convert.ToString(this.GetType().Name);

                //The InitializeComponent() call is required for Windows Forms designer support.
                InitializeComponent();

                this.Dock = DockStyle.Fill;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The preview control goes into Panel2. Panel1 stays empty until the grid is added at load
        /// time.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_nonFlickerSplitContainer = new GalneVan.Tools.NonFlickerSplitContainer();
            this.NormalAttachmentViewObj = new NormalAttachmentView();
            this.m_nonFlickerSplitContainer.Panel2.SuspendLayout();
            this.m_nonFlickerSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_nonFlickerSplitContainer
            // 
            this.m_nonFlickerSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nonFlickerSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.m_nonFlickerSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.m_nonFlickerSplitContainer.Name = "m_nonFlickerSplitContainer";
            // 
            // m_nonFlickerSplitContainer.Panel2
            // 
            this.m_nonFlickerSplitContainer.Panel2.Controls.Add(this.NormalAttachmentViewObj);
            this.m_nonFlickerSplitContainer.Size = new System.Drawing.Size(866, 579);
            this.m_nonFlickerSplitContainer.SplitterDistance = 350;
            this.m_nonFlickerSplitContainer.TabIndex = 0;
            this.m_nonFlickerSplitContainer.Visible = false;
            // 
            // NormalAttachmentViewObj
            // 
            this.NormalAttachmentViewObj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.NormalAttachmentViewObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NormalAttachmentViewObj.IsViewAlreadyLoaded = false;
            this.NormalAttachmentViewObj.Location = new System.Drawing.Point(0, 0);
            this.NormalAttachmentViewObj.Margin = new System.Windows.Forms.Padding(0);
            this.NormalAttachmentViewObj.Name = "NormalAttachmentViewObj";
            this.NormalAttachmentViewObj.Size = new System.Drawing.Size(512, 579);
            this.NormalAttachmentViewObj.TabIndex = 0;
            this.NormalAttachmentViewObj.ViewContainer = null;
            this.NormalAttachmentViewObj.ViewParent = null;
            this.NormalAttachmentViewObj.OnHideProcessing += new ViewUserControl.HideProcessing(this.NormalAttachmentViewObj_OnHideProcessing);
            this.NormalAttachmentViewObj.OnFileCreated += new ViewUserControl.FileCreated(this.NormalAttachmentViewObj_OnFileCreated);
            this.NormalAttachmentViewObj.OnShowProcessing += new ViewUserControl.ShowProcessing(this.NormalAttachmentViewObj_OnShowProcessing);
            // 
            // AttachmentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_nonFlickerSplitContainer);
            this.Name = "AttachmentView";
            this.Size = new System.Drawing.Size(866, 579);
            this.m_nonFlickerSplitContainer.Panel2.ResumeLayout(false);
            this.m_nonFlickerSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Pairs this control with AttachmentViewPresenter; GetAttachmentObjForPrev casts
        /// ObjViewPresenter back to that type.
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                this.ObjViewPresenter = new AttachmentViewPresenter();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, exp);
            }
        }

        internal override void ResetControl()
        {
            string funcName = "";
            try
            {
                base.ResetControl();
                this.m_nonFlickerSplitContainer.Visible = false;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, funcName, exp);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Shows the attachment grid and previews the first attachment.
        /// </summary>
        /// <param name="p_viewDetails"></param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            //Boolean that will be returned.
            bool retVal = false;
            try
            {
                //Call the base function
                SetNoPreviewImage();

                // A null grid means the item had no attachments or the grid could not be built.
                // The container is hidden and the call returns.
                if (p_viewDetails == null)
                {
                    this.m_nonFlickerSplitContainer.Visible = false;
                    return retVal;
                }
                else
                {
                    m_objAttachGridView = (SysDataGridView)p_viewDetails;

                    m_objAttachGridView.Dock = DockStyle.Fill;
                    m_objAttachGridView.BorderStyle = BorderStyle.None;

                    //set attachment icon column width
                    m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON].Width = 15;

                    m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;                   

                    // Locks the width of every column.
                    for (int colIdx = 0; colIdx < m_objAttachGridView.Columns.Count; colIdx++)
                    {
                        m_objAttachGridView.Columns[colIdx].Resizable = DataGridViewTriState.False;
                    }
                    
                    // A click on any cell previews that row's attachment.
                    m_objAttachGridView.CellClick += new DataGridViewCellEventHandler(m_objAttachGridView_CellClick);

                    // Clearing first drops the grid from any previous load, so Panel1 holds only
                    // the new grid.
                    this.m_nonFlickerSplitContainer.Panel1.Controls.Clear();
                    this.m_nonFlickerSplitContainer.Panel1.Controls.Add(m_objAttachGridView);
                    m_nonFlickerSplitContainer.Visible = true;

                    // DoEvents lets the newly shown container paint before the first preview runs.
                    // Row 0 is then previewed; an empty grid makes the row lookup throw, which is
                    // logged.
                    Application.DoEvents();
                    this.GetAttachmentObjForPrev(null, new DataGridViewCellEventArgs(0, 0));
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, "LoadViewDetails", exp);
            }
            finally
            {
            }

            return retVal;
        }

        //Updates the grid column headers from the locale resources
        internal override void OnLanguageChanged()
        {
            string funcName = string.Empty;
            try
            {
                // There is nothing to relabel before a grid has been loaded.
                if (null == m_objAttachGridView)
                    return;

                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.SOURCE_FILE_NAME;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_NAME;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.MAIL_SUBJECT;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_SIZE;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, "OnLanguageChanged", exp);
            }
            finally
            {
                funcName = null;
            }
        }

        /// <summary>
        /// Forwards an item request to m_OnRequestItem and returns null if the call throws.
        /// </summary>
        private object AttachmentView_OnRequestItem(object p_itemID)
        {
            string funcName = "AttachmentView_OnRequestItem";
            object retVal = null;

            try
            {
                retVal = this.m_OnRequestItem(p_itemID);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, funcName, exp);
            }

            return retVal;
        }

        private void m_objAttachGridView_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            string funcName = "m_objAttachGridView_CellClick";

            try
            {
                this.GetAttachmentObjForPrev(sender, e);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, funcName, exp);
            }
        }

        /// <summary>
        /// Row -1 is the header row and is ignored. A row without an attachment ID passes null on,
        /// which clears the preview.
        /// </summary>
        internal void GetAttachmentObjForPrev(Object sender, DataGridViewCellEventArgs p_e)
        {
            AttachmentID attID = null;
            AttachmentViewPresenter attPresnter = null;
            object objAttItems = null;

            try
            {
                if (-1 == p_e.RowIndex) return;

                DataGridViewRow objDGVRow = m_objAttachGridView.Rows[p_e.RowIndex];

                attID = (AttachmentID)objDGVRow.Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value;
                attPresnter = (AttachmentViewPresenter)this.ObjViewPresenter;
                if (attID != null)
                {
                    objAttItems = attPresnter.GetItems(attID);
                }

                CallLoadView(objAttItems);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_objBgWorkerFilePreviewThread_DoWork", exp);
            }
            finally
            {
                attID = null;
            }
        }

        internal void CallLoadView(object p_objItem)
        {
            string funcName = "CallLoadView";
            Attachment objAttachment = null;
            try
            {
                // Calls from a worker thread are re-sent to the UI thread with Invoke, which waits
                // for that call to finish.
                if (this.InvokeRequired)
                {
                    OnLoadAttachPreview src = new OnLoadAttachPreview(this.CallLoadView);
                    this.Invoke(src, new object[] { p_objItem });
                    return;
                }

                // A non-null item must be an Attachment; anything else makes the cast throw, which
                // is logged.
                if (null != p_objItem)
                {
                    objAttachment = (Attachment)p_objItem;
                    NormalAttachmentViewObj.LoadView(objAttachment);
                }
                else
                {
                   NormalAttachmentViewObj.ResetControl();
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, funcName, exp);
            }
        }  

        /// <summary>
        /// The preview control in Panel2. It is created in InitializeComponent and receives items
        /// through CallLoadView.
        /// </summary>
        NormalAttachmentView NormalAttachmentViewObj;

        #region "SHOW - HIDE Processing"
        /// <summary>
        /// Tells the host through m_HideProcessing that the preview has finished, then re-enables
        /// the grid.
        /// </summary>
        private void NormalAttachmentViewObj_OnHideProcessing()
        {
            string funcName = "NormalAttachmentViewObj_OnHideProcessing";
            try
            {
                this.m_HideProcessing();
                m_objAttachGridView.Enabled = true;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, funcName, exp);
            }
        }

        /// <summary>
        /// Disables the grid while the preview works, so another row cannot be chosen in the middle
        /// of a load.
        /// </summary>
        private void NormalAttachmentViewObj_OnShowProcessing()
        {
            string funcName = "NormalAttachmentViewObj_OnShowProcessing";
            try
            {
                this.m_ShowProcessing();
                m_objAttachGridView.Enabled = false;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, funcName, exp);
            }
        }

        /// <summary>
        /// Passes the created file's path on to the base class handler.
        /// </summary>
        private void NormalAttachmentViewObj_OnFileCreated(string p_filePath)
        {
            string funcName = "NormalAttachmentViewObj_OnFileCreated";
            try
            {
                this.ObjViewPresenter_OnFileCreated(p_filePath);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, funcName, exp);
            }
        }

        #endregion
    }
}
