/*
 * A Windows Forms preview control that adds four tab pages to the inherited tab control:
 * attachment properties, normal attachment, contact and contact properties. Each tab is shown or
 * hidden through the base GetTabVisiblity/SetTabVisiblity, keyed by the Name of the view hosted on
 * the tab. Construction runs init, which builds the designer controls, assigns presenters and then
 * calls initTabPages. On Load, the TabsVisibility object drives ShowTabs. Callers can also pick
 * fixed tab sets through the ShowAll methods.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;

namespace GalneVan.Widgets.BriroNex.TabControls
{
	/// <summary>
	/// Summary description for SysAttachmentPreviewTabControl.
	/// </summary>
	public class SysAttachmentPreviewTabControl : SysPreviewTabControl
	{
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Used as the source name in every LogError call here. Constructors set a literal, then
        /// init replaces it with the runtime type name, so a subclass logs under its own name.
        /// </summary>
        private string CLASS_NAME ;
  
		#region Controls
		private System.Windows.Forms.TabPage tabPageAttachmentPropertiesView;
        private GalneVan.Widgets.BriroNex.TabPages.View.PropertiesView m_attachmentPropertiesView;
        private System.Windows.Forms.TabPage tabPageNormalAttachmentView;
        private GalneVan.Widgets.BriroNex.TabPages.View.NormalAttachmentView m_normalAttachmentView;
        private System.Windows.Forms.TabPage tabNormalContactView;
        private GalneVan.Widgets.BriroNex.TabPages.View.NormalContactView m_NormalContactView;
        private System.Windows.Forms.TabPage tabPage1;
        private GalneVan.Widgets.BriroNex.TabPages.View.PropertiesView m_ObjContactPropertyView;
        #endregion
        #region Properties	

        /// <summary>
        /// Stays null until a caller assigns TabsVisibility. The Load handler passes it to ShowTabs
        /// whatever its value.
        /// </summary>
        private TabsVisibilityDetails m_TabsVisibility = null;
        public TabsVisibilityDetails TabsVisibility
        {
            get { return m_TabsVisibility; }
            set { m_TabsVisibility = value; }
        }

        /// <summary>
        /// Visibility is keyed by the hosted view's Name ("m_attachmentPropertiesView"), not the
        /// tab page's Name. Renaming the view in InitializeComponent changes the key that the base
        /// methods look up.
        /// </summary>
        [Description("Select true if you want to show the Properties View")]
        [Category("AttachmentPropertiesView")]
        public bool ShowAttachmentPropertiesView
        {
            get
            {
                string viewname = Convert.ToString(m_attachmentPropertiesView.Name);
                return GetTabVisiblity(viewname);
            }
            set
            {
                string viewname = Convert.ToString(m_attachmentPropertiesView.Name);
                SetTabVisiblity(viewname, value);
            }
        }
        /// <summary>
        /// Read-only. The text comes from the base GetTabDisplayName for the same view-name key the
        /// Show property uses.
        /// </summary>
        [Description("Display can be changed from resource file")]
        [Category("AttachmentPropertiesView")]
        public string AttachmentPropertiesView_DisplayName
        {
            get
            {
                string viewname = Convert.ToString(m_attachmentPropertiesView.Name);
                return GetTabDisplayName(viewname);
            }
        }
        

        
	
        /// <summary>
        /// Same pattern as ShowAttachmentPropertiesView, keyed by the normal attachment view's
        /// Name.
        /// </summary>
        [Description("Select true if you want to show the Properties View")]
        [Category("NormalAttachmentView")]
		public bool ShowNormalAttachmentView
        {
            get
            {
                string viewname = Convert.ToString(m_normalAttachmentView.Name);
                return GetTabVisiblity(viewname);
            }
            set
            {
                string viewname = Convert.ToString(m_normalAttachmentView.Name);
                SetTabVisiblity(viewname, value);
            }
        }
        [Description("Display can be changed from resource file")]
        [Category("NormalAttachmentView")]
        public string NormalAttachmentView_DisplayName
        {
            get
            {
                string viewname = Convert.ToString(m_normalAttachmentView.Name);
                return GetTabDisplayName(viewname);
            }
        }

        

        /// <summary>
        /// Keyed by the contact view's Name, which sits on the page whose caption is "TabPage
        /// Contact".
        /// </summary>
        [Category("NormalContactView")]
        [Description("Select true if you want to show the Contact View")]
        public bool ShowNormalContactView
        {
            get
            {
                string viewname = Convert.ToString(m_NormalContactView.Name);
                return GetTabVisiblity(viewname);
            }
            set
            {
                string viewname = Convert.ToString(m_NormalContactView.Name);
                SetTabVisiblity(viewname, value);
            }
        }

        /// <summary>
        /// Keyed by the second PropertiesView instance. That view lives on tabPage1, so the tab
        /// page's own name gives no hint of its content.
        /// </summary>
        [Description("Select true if you want to show the Contact Property View")]
        [Category("ShowContactPropertyView")]
        public bool ShowContactPropertyView
        {
            get
            {
                string viewname = Convert.ToString(m_ObjContactPropertyView.Name);
                return GetTabVisiblity(viewname);
            }
            set
            {
                string viewname = Convert.ToString(m_ObjContactPropertyView.Name);
                SetTabVisiblity(viewname, value);
            }
        }
        
        #endregion
        
      

        #region Visiblilty Functions
       

         /// <summary>
         /// Clears the tabs first, then turns on the attachment, attachment properties, hex,
         /// contact, contact properties and comments tabs. Any tab not listed stays hidden after
         /// the clear.
         /// </summary>
         public void ShowAllContactTabsWithComments()
        {
            this.ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_NormalContactView.Name, true);
            SetTabVisiblity(m_ObjContactPropertyView.Name, true);
            SetTabVisiblity(m_commentsView.Name, true);

        }

         /// <summary>
         /// Same set as the method above without the comments tab.
         /// </summary>
         public void ShowAllContactTabsWithoutComments()
         {
             this.ClearAllPreviewTabs();
             SetTabVisiblity(m_normalAttachmentView.Name, true);
             SetTabVisiblity(m_attachmentPropertiesView.Name, true);
             SetTabVisiblity(m_hexView.Name, true);
             SetTabVisiblity(m_NormalContactView.Name, true);
             SetTabVisiblity(m_ObjContactPropertyView.Name, true);
         }
		 /// <summary>
		 /// Mail counterpart: the contact views are swapped for the normal mail and mail properties
		 /// views, and comments are added.
		 /// </summary>
		 private void ShowAllMailTabsWithComments()
         {
             this.ClearAllPreviewTabs();
             SetTabVisiblity(m_normalAttachmentView.Name, true);
             SetTabVisiblity(m_attachmentPropertiesView.Name, true);
             SetTabVisiblity(m_hexView.Name, true);
             SetTabVisiblity(m_normalMailView.Name, true);
             SetTabVisiblity(m_mailPropertiesView.Name, true);
             SetTabVisiblity(m_commentsView.Name, true);

         }
		 private void ShowAllMailTabsWithoutComments()
         {
             this.ClearAllPreviewTabs();
             SetTabVisiblity(m_normalAttachmentView.Name, true);
             SetTabVisiblity(m_attachmentPropertiesView.Name, true);
             SetTabVisiblity(m_hexView.Name, true);
             SetTabVisiblity(m_normalMailView.Name, true);
             SetTabVisiblity(m_mailPropertiesView.Name, true);
         }

        /// <summary>
        /// Clears every tab, then sets each of the eight tabs from the matching flag. If
        /// p_TabsVisibility is null, the first flag read throws after ClearAllTabs has already run.
        /// The exception is logged and all tabs stay cleared.
        /// </summary>
        public void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                ClearAllTabs();
                SetTabVisiblity(m_attachmentPropertiesView.Name, p_TabsVisibility.AttachmentPropertiesView);
                SetTabVisiblity(m_normalAttachmentView.Name, p_TabsVisibility.AttachmentView);
                SetTabVisiblity(m_hexView.Name, p_TabsVisibility.HexView);
                SetTabVisiblity(m_normalMailView.Name, p_TabsVisibility.NormalMailView);
                SetTabVisiblity(m_mailPropertiesView.Name, p_TabsVisibility.MailPropertiesView);
                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);
                SetTabVisiblity(m_NormalContactView.Name, p_TabsVisibility.ContactView);
                SetTabVisiblity(m_ObjContactPropertyView.Name, p_TabsVisibility.ContactPropertyView);

               
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", e);
            }
        }
        #endregion


       
		#region Constructor and Destructor

		/// <summary>
		/// Designer-time constructor. It uses the base parameterless constructor and then the
		/// shared init.
		/// </summary>
		public SysAttachmentPreviewTabControl()
		{
            CLASS_NAME = "SysAttachmentPreviewTabControl";
            // init catches and logs its own exceptions, so this catch only sees failures outside
            // it. Either way, construction completes even if setup failed partway.
            try
            {
			// This call is required by the Windows.Forms Designer.
            init();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", Ex);
            }
        }

        /// <summary>
        /// Passes the application and preview folder paths to the base, then runs the same init as
        /// the parameterless constructor.
        /// </summary>
        public SysAttachmentPreviewTabControl(string p_AppDestinationPath, string p_PreviewFolderPath)
            : base(p_AppDestinationPath, p_PreviewFolderPath)
        {
            CLASS_NAME = "SysAttachmentPreviewTabControl";
            try
            {
                // This call is required by the Windows.Forms Designer.
                init();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", Ex);
            }
        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on explicit disposal. Finalizer-driven calls
			// skip it and go straight to the base.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
     

        /// <summary>
        /// Order matters here. InitializeComponent creates the view controls that the presenter
        /// assignments dereference, and initTabPages runs last, after every presenter is in place.
        /// </summary>
        private void init()
        {

            try
            {
                // Overrides the literal set in the constructor with the actual runtime type name.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                InitializeComponent();

                // The tab control presenter is assigned before the per-view presenters and before
                // initTabPages.
                ObjTabControlPresenter = new SysAttachmentPreviewTabControlPresenter();
                m_attachmentPropertiesView.ObjViewPresenter = new GalneVan.Widgets.BriroNex.TabPages.Presenter.AttachmentPropertyViewPresenter();
                m_hexView.ObjViewPresenter = new GalneVan.Widgets.BriroNex.TabPages.Presenter.AttachmentHexViewPresenter();
                m_NormalContactView.ObjViewPresenter = new GalneVan.Widgets.BriroNex.TabPages.Presenter.NormalContactViewPresenter();
                m_ObjContactPropertyView.ObjViewPresenter = new GalneVan.Widgets.BriroNex.TabPages.Presenter.ContactPropertyViewPresenter();
                
                initTabPages();
                
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "init", Ex);
            }

        }


        /// <summary>
        /// This function is used to Clear all Preview Tabs
        /// </summary>
        public void ClearAllPreviewTabs()
        {
            // Public wrapper over the inherited ClearAllTabs. The ShowAll methods call it so a new
            // tab set starts from empty.
            ClearAllTabs();
        }

		/// <summary>
		/// Adds nothing beyond the base painting.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
            base.OnPaint(pe);
		}
        
       
        #region SysAttachmentPreviewTabControl Events
        /// <summary>
        /// Hides the tab control while ShowTabs clears and re-adds pages, so the intermediate empty
        /// state is not drawn. ShowTabs logs its own exceptions, so in most cases control reaches
        /// the line that shows the tab control again.
        /// </summary>
        private void SysAttachmentPreviewTabControl_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.m_tabControl.Visible = false;
                ShowTabs(m_TabsVisibility);
                this.m_tabControl.Visible = true;
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SysAttachmentPreviewTabControl_Load", Ex); 
            }
        }
        

       
        #endregion SysAttachmentPreviewTabControl Events

        /// <summary>
        /// Designer-generated. It builds the four pages, each holding a Fill-docked view, and sizes
        /// both the control and the tab control to 1141x684. It also wires Load to the handler
        /// above. The SetChildIndex(…, 0) calls each move a page to the front in turn: tabPage1,
        /// then attachment properties, then normal attachment, then contact. The result leads with
        /// contact, normal attachment, attachment properties, tabPage1, ahead of the pages already
        /// in the tab control.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageAttachmentPropertiesView = new System.Windows.Forms.TabPage();
            this.m_attachmentPropertiesView = new GalneVan.Widgets.BriroNex.TabPages.View.PropertiesView();
            this.tabPageNormalAttachmentView = new System.Windows.Forms.TabPage();
            this.m_normalAttachmentView = new GalneVan.Widgets.BriroNex.TabPages.View.NormalAttachmentView();
            this.tabNormalContactView = new System.Windows.Forms.TabPage();
            this.m_NormalContactView = new GalneVan.Widgets.BriroNex.TabPages.View.NormalContactView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.m_ObjContactPropertyView = new GalneVan.Widgets.BriroNex.TabPages.View.PropertiesView();
            this.m_tabControl.SuspendLayout();
            this.tabPageAttachmentPropertiesView.SuspendLayout();
            this.tabPageNormalAttachmentView.SuspendLayout();
            this.tabNormalContactView.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabNormalContactView);
            this.m_tabControl.Controls.Add(this.tabPageNormalAttachmentView);
            this.m_tabControl.Controls.Add(this.tabPageAttachmentPropertiesView);
            this.m_tabControl.Controls.Add(this.tabPage1);
            this.m_tabControl.Size = new System.Drawing.Size(1141, 684);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage1, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageAttachmentPropertiesView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageNormalAttachmentView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabNormalContactView, 0);
            // 
            // tabPageAttachmentPropertiesView
            // 
            this.tabPageAttachmentPropertiesView.Controls.Add(this.m_attachmentPropertiesView);
            this.tabPageAttachmentPropertiesView.Location = new System.Drawing.Point(4, 34);
            this.tabPageAttachmentPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageAttachmentPropertiesView.Name = "tabPageAttachmentPropertiesView";
            this.tabPageAttachmentPropertiesView.Size = new System.Drawing.Size(0, 0);
            this.tabPageAttachmentPropertiesView.TabIndex = 3;
            this.tabPageAttachmentPropertiesView.Text = "tabPageAttachmentPropertiesView";
            this.tabPageAttachmentPropertiesView.UseVisualStyleBackColor = true;
            // 
            // m_attachmentPropertiesView
            // 
            this.m_attachmentPropertiesView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_attachmentPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_attachmentPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_attachmentPropertiesView.IsViewAlreadyLoaded = true;
            this.m_attachmentPropertiesView.Location = new System.Drawing.Point(0, 0);
            this.m_attachmentPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_attachmentPropertiesView.Name = "m_attachmentPropertiesView";
            this.m_attachmentPropertiesView.Size = new System.Drawing.Size(0, 0);
            this.m_attachmentPropertiesView.TabIndex = 0;
            this.m_attachmentPropertiesView.ViewContainer = null;
            this.m_attachmentPropertiesView.ViewParent = null;
            // 
            // tabPageNormalAttachmentView
            // 
            this.tabPageNormalAttachmentView.Controls.Add(this.m_normalAttachmentView);
            this.tabPageNormalAttachmentView.Location = new System.Drawing.Point(4, 34);
            this.tabPageNormalAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNormalAttachmentView.Name = "tabPageNormalAttachmentView";
            this.tabPageNormalAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.tabPageNormalAttachmentView.TabIndex = 4;
            this.tabPageNormalAttachmentView.Text = "tabPageNormalAttachmentView";
            this.tabPageNormalAttachmentView.UseVisualStyleBackColor = true;
            // 
            // m_normalAttachmentView
            // 
            this.m_normalAttachmentView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_normalAttachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalAttachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalAttachmentView.IsViewAlreadyLoaded = true;
            this.m_normalAttachmentView.Location = new System.Drawing.Point(0, 0);
            this.m_normalAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalAttachmentView.Name = "m_normalAttachmentView";
            this.m_normalAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.m_normalAttachmentView.TabIndex = 0;
            this.m_normalAttachmentView.ViewContainer = null;
            this.m_normalAttachmentView.ViewParent = null;
            // 
            // tabNormalContactView
            // 
            this.tabNormalContactView.Controls.Add(this.m_NormalContactView);
            this.tabNormalContactView.Location = new System.Drawing.Point(4, 34);
            this.tabNormalContactView.Name = "tabNormalContactView";
            this.tabNormalContactView.Padding = new System.Windows.Forms.Padding(3);
            this.tabNormalContactView.Size = new System.Drawing.Size(0, 0);
            this.tabNormalContactView.TabIndex = 5;
            this.tabNormalContactView.Text = "TabPage Contact";
            this.tabNormalContactView.UseVisualStyleBackColor = true;
            // 
            // m_NormalContactView
            // 
            this.m_NormalContactView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.m_NormalContactView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_NormalContactView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NormalContactView.IsViewAlreadyLoaded = true;
            this.m_NormalContactView.Location = new System.Drawing.Point(3, 3);
            this.m_NormalContactView.Margin = new System.Windows.Forms.Padding(0);
            this.m_NormalContactView.Name = "m_NormalContactView";
            this.m_NormalContactView.Size = new System.Drawing.Size(0, 0);
            this.m_NormalContactView.TabIndex = 0;
            this.m_NormalContactView.ViewContainer = null;
            this.m_NormalContactView.ViewParent = null;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.m_ObjContactPropertyView);
            this.tabPage1.Location = new System.Drawing.Point(4, 34);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(0, 0);
            this.tabPage1.TabIndex = 6;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // m_ObjContactPropertyView
            // 
            this.m_ObjContactPropertyView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_ObjContactPropertyView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ObjContactPropertyView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ObjContactPropertyView.IsViewAlreadyLoaded = true;
            this.m_ObjContactPropertyView.Location = new System.Drawing.Point(3, 3);
            this.m_ObjContactPropertyView.Margin = new System.Windows.Forms.Padding(0);
            this.m_ObjContactPropertyView.Name = "m_ObjContactPropertyView";
            this.m_ObjContactPropertyView.Size = new System.Drawing.Size(0, 0);
            this.m_ObjContactPropertyView.TabIndex = 0;
            this.m_ObjContactPropertyView.ViewContainer = null;
            this.m_ObjContactPropertyView.ViewParent = null;
            // 
            // SysAttachmentPreviewTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SysAttachmentPreviewTabControl";
            this.Size = new System.Drawing.Size(1141, 684);
            this.Load += new System.EventHandler(this.SysAttachmentPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageAttachmentPropertiesView.ResumeLayout(false);
            this.tabPageNormalAttachmentView.ResumeLayout(false);
            this.tabNormalContactView.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
