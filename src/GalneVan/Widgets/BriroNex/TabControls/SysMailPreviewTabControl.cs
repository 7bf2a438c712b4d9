/*
 * Mail preview control that extends the shared preview tab control with six extra views: message
 * header, MIME, email hop, HTML, RTF and attachments. The designer half of the class adds their
 * tab pages to the inherited m_tabControl. The designer-facing properties turn each view's control
 * Name into a key for the inherited GetTabVisiblity, SetTabVisiblity and GetTabDisplayName, so
 * visibility and captions are looked up there rather than stored in this class. Both constructors
 * run init, which builds the components, installs mail-specific presenters and sets up the tab
 * pages, logging failures instead of throwing them. On Load, the TabsVisibility object assigned by
 * the host decides which tabs ShowTabs turns back on.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using CDT.SysMessagingItems;


namespace GalneVan.Widgets.BriroNex.TabControls
{
    /// <summary>
    /// Summary description for SysMailPreviewTabControl.
    /// </summary>
    public partial class SysMailPreviewTabControl : SysPreviewTabControl
    {
        #region member Variables

        /// <summary>
        /// saves the class name for internal use only
        /// </summary>
        private string              CLASS_NAME;

        /// <summary>
        /// Determine wether tabs are visible or not
        /// </summary>
        TabsVisibilityDetails m_TabsVisibility;
       
        #endregion

        #region Properties

        /// <summary>
        /// Starts as null in both constructors, so the host has to assign it before the control's
        /// Load event fires, because the Load handler hands it straight to ShowTabs.
        /// </summary>
        public TabsVisibilityDetails TabsVisibility
        {
            get { return m_TabsVisibility; }
            set { m_TabsVisibility = value; }
        }

        /// <summary>
        /// Static, and backed by MessageClass.m_AttachIconPathXML, so setting it through any
        /// instance changes the value seen by every instance and by every other reader of that
        /// MessageClass field.
        /// </summary>
        public static string AttachmentIconPathXML
        {
            set
            {
                MessageClass.m_AttachIconPathXML = value;
            }
            get
            {
                return MessageClass.m_AttachIconPathXML;
            }

        }
        #region MessageHeaderView Category

        /// <summary>
        /// The key is the view control's Name, "m_messageHeaderView" from the designer, not the tab
        /// page's Name "tabPageMessageHeaderView". All the Show and DisplayName properties below
        /// follow this pattern. Convert.ToString on a string returns the same string.
        /// </summary>
        [Category("MessageHeaderView"),
        Description("Select true if you want to show the Message Header View")]
        public bool ShowMessageHeaderView
        {
            get 
            {
                string name = Convert.ToString(m_messageHeaderView.Name);
                return GetTabVisiblity(name);
            }
            set
            {
                string name = Convert.ToString(m_messageHeaderView.Name);
                SetTabVisiblity(name, value);
            }
        }

        /// <summary>
        /// Read-only. The caption comes from GetTabDisplayName using the same view-name key, so it
        /// cannot be assigned through this property.
        /// </summary>
        [Category("MessageHeaderView"),
        Description("Display can be changed from resource file")]
        public string MessageHeaderView_DisplayName
        {
            get
            {
                string name = Convert.ToString(m_messageHeaderView.Name);
                return GetTabDisplayName(name);                
            }
        }
        #endregion
        
        #region EmailHopView Category

        /// <summary>
        /// There is no ShowEmailHopView property, so the email hop tab's visibility is set only
        /// through TabsVisibility.EmailHopView when ShowTabs runs.
        /// </summary>
        [Category("EmailHopView"),
        PropertyTab("TabPagesInfo"),
        Description("Display can be changed from resource file")]
        public string EmailHopView_DisplayName
        {
            get
            {
                string name = Convert.ToString(m_emailHopView.Name);
                return GetTabDisplayName(name);
            }
        }
        #endregion

        #region MIMEView Category

        [Category("MIMEView"),
        Description("Select true if you want to show the MIME View")]
        public bool ShowMIMEView
        {
            get
            {
                string name = Convert.ToString(m_mimeView.Name);                
                return GetTabVisiblity(name);
            }
            set
            {
                string name = Convert.ToString(m_mimeView.Name);
                SetTabVisiblity(name, value);
            }
        }

        [Category("MIMEView"),
        Description("Display can be changed from resource file")]
	    public string MIMEView_DisplayName
	    {
		    get
            {
                string name = Convert.ToString(m_mimeView.Name);
                return GetTabDisplayName(name);
            }
	    }
        #endregion
      
        #region HTMLView Category

        [Category("HTMLView"),
        Description("Select true if you want to show the HTML View")]
        public bool ShowHTMLView
        {
            get
            {
                string name = Convert.ToString(m_htmlView.Name);                
                return GetTabVisiblity(name);
            }
            set
            {
                string name = Convert.ToString(m_htmlView.Name);
                SetTabVisiblity(name, value);
            }
        }
        
        [Category("HTMLView"),
        Description("Display can be changed from resource file")]
	    public string HTMLView_DisplayName
	    {
		    get
            {
                string name = Convert.ToString(m_htmlView.Name);
                return GetTabDisplayName(name);
            }
	    }
        #endregion
      
        #region RTFView Category

        [Category("RTFView"),
        Description("Select true if you want to show the RTF View")]
        public bool ShowRTFView
        {
            get
            {
                string name = Convert.ToString(m_rtfView.Name);
                return GetTabVisiblity(name);
            }
            set
            {
                string name = Convert.ToString(m_rtfView.Name);
                SetTabVisiblity(name, value);
            }
        }
        
        [Category("RTFView"),
        Description("Display can be changed from resource file")]
	    public string RTFView_DisplayName
	    {
		    get
            {
                string name = Convert.ToString(m_rtfView.Name);
                return GetTabDisplayName(name);
            }
	    }
        #endregion

        #region AttachmentView Category

        [Category("AttachmentView"),
        Description("Select true if you want to show the Attachment View")]
        public bool ShowAttachmentView
        {
            get
            {
                string name = Convert.ToString(m_attachmentView.Name);                
                return GetTabVisiblity(name);
            }
            set
            {
                string name = Convert.ToString(m_attachmentView.Name);
                SetTabVisiblity(name, value);
            }
        }

        [Category("AttachmentView"),
        Description("Display can be changed from resource file")]
	    public string AttachmentView_DisplayName
	    {
		    get
            {
                string name = Convert.ToString(m_attachmentView.Name);
                return GetTabDisplayName(name);
            }
	    }
        
        /// <summary>
        /// Nothing is stored here. Both accessors forward to the attachment view's split container,
        /// so they depend on m_attachmentView having been created by InitializeComponent.
        /// </summary>
        [Category("AttachmentView"),
        Description("Determines if splitter is vertical or horizontal.")]
        public Orientation SplitterOrientation
        {
            get{return m_attachmentView.m_nonFlickerSplitContainer.Orientation;}
            set{m_attachmentView.m_nonFlickerSplitContainer.Orientation = value;}
        }

        #endregion

        #endregion

        #region Constructor

        #region SysMailPreviewTabControl
        /// <summary>
        /// SysMailPreviewTabControl - constructor
        /// </summary>
        public SysMailPreviewTabControl()
        {
            components                  = null;
            CLASS_NAME                  = "SysMailPreviewTabControl";
            m_TabsVisibility            = null;

            try
            {
                // init catches and logs its own exceptions, so this catch only sees an exception
                // that escapes init's own handler, such as one thrown by the logging call.
                init();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }

        #endregion
        
        /// <summary>
        /// SysMailPreviewTabControl - constructor
        /// </summary>
        public SysMailPreviewTabControl(string p_AppDestinationPath, string p_PreviewFolderPath) : 
            base(p_AppDestinationPath, p_PreviewFolderPath)
        {
            // The two paths go to the base constructor, which runs before these field assignments
            // and before init.
            components      = null;
            CLASS_NAME      = "SysMailPreviewTabControl";
            m_TabsVisibility= null;

            try
            {
                init();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }

        #endregion

        #region init
        /// <summary>
        /// init
        /// </summary>
        private void init()
        {
            try
            {                
                // GetType returns the runtime type, so a subclass logs under its own class name,
                // replacing the literal set in the constructor.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                // Has to come before the presenter assignments and initTabPages. It creates the
                // six mail views and adds their pages to m_tabControl, and the property getters
                // read those fields. If this throws, the rest of init is skipped and the error is
                // only logged.
                InitializeComponent();

                // Installs the mail-specific tab-control presenter and hex-view presenter before
                // initTabPages runs.
                ObjTabControlPresenter      = new SysMailPreviewTabControlPresenter();
                m_hexView.ObjViewPresenter = new MailHexViewPresenter();
                
                initTabPages();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "init", exp);
            }
        }
        #endregion

        #region Private member Methods

        #region ShowAllMailTabsWithoutComment

        /// <summary>
        /// ShowAllMailTabsWithoutComment - method
        /// </summary>
        private void ShowAllMailTabsWithoutComment()
        {
            // Clears first, so afterwards exactly the eight listed views are enabled. The email
            // hop and comments views stay off.
            ClearAllTabs();
            
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);
            SetTabVisiblity(m_messageHeaderView.Name, true);
            SetTabVisiblity(m_mimeView.Name, true);
            SetTabVisiblity(m_htmlView.Name, true);
            SetTabVisiblity(m_rtfView.Name, true);
            SetTabVisiblity(m_attachmentView.Name, true);
        }
        #endregion

        #region ShowAllMailTabsWithComments

        /// <summary>
        /// ShowAllMailTabsWithComments - method
        /// </summary>
        private void ShowAllMailTabsWithComments()
        {
            // The same eight views plus the comments view. The email hop view is still not turned
            // on.
            ClearAllTabs();
            
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);
            SetTabVisiblity(m_messageHeaderView.Name, true);
            SetTabVisiblity(m_mimeView.Name, true);
            SetTabVisiblity(m_htmlView.Name, true);
            SetTabVisiblity(m_rtfView.Name, true);
            SetTabVisiblity(m_attachmentView.Name, true);            
            SetTabVisiblity(m_commentsView.Name, true);
        }
        #endregion

        #region ShowNormalMailandAttachTabsWithoutComments

        /// <summary>
        /// ShowNormalMailandAttachTabsWithoutComments - method
        /// </summary>
        private void ShowNormalMailandAttachTabsWithoutComments()
        {
            // After the clear, only the normal mail view and the attachment view are turned back
            // on.
            ClearAllTabs();
            
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_attachmentView.Name, true);            
        }
        #endregion

        #region ShowTabs

        /// <summary>
        /// ShowTabs - method
        /// </summary>
        private void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                // Each call starts from a cleared state, then sets every view from its own flag.
                // For example, if only NormalMailView and AttachmentView are true, the result is
                // the same as ShowNormalMailandAttachTabsWithoutComments.
                ClearAllTabs();

                SetTabVisiblity(m_normalMailView.Name, p_TabsVisibility.NormalMailView);
                SetTabVisiblity(m_hexView.Name, p_TabsVisibility.HexView);
                SetTabVisiblity(m_mailPropertiesView.Name, p_TabsVisibility.MailPropertiesView);
                SetTabVisiblity(m_messageHeaderView.Name, p_TabsVisibility.MessageHeaderView);
                SetTabVisiblity(m_mimeView.Name, p_TabsVisibility.MIMEView);
                // The email hop view is placed between MIME and HTML, matching the order in which
                // the designer adds the pages to m_tabControl.
                SetTabVisiblity(m_emailHopView.Name, p_TabsVisibility.EmailHopView);
                SetTabVisiblity(m_htmlView.Name, p_TabsVisibility.HTMLView);
                SetTabVisiblity(m_rtfView.Name, p_TabsVisibility.RTFView);
                SetTabVisiblity(m_attachmentView.Name, p_TabsVisibility.AttachmentView);
                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);
                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);                
            }
            catch (Exception exp)
            {
                // When p_TabsVisibility is null, the first flag read throws after ClearAllTabs has
                // already run. The exception is logged here and none of the views are turned back
                // on.
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", exp);
            }
        }
        #endregion

       #endregion

        #region Event Handlers

        #region OnPaint

        /// <summary>
        /// OnPaint - method
        /// </summary>
        /// <param name="pe">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Only calls base.OnPaint, so painting is the same as in the base control.
            base.OnPaint(pe);
        }

        #endregion

        #region SysMailPreviewTabControl_Load

        /// <summary>
        /// SysMailPreviewTabControl_Load - event handler
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void SysMailPreviewTabControl_Load(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "SysMailPreviewTabControl_Load";

            try
            {
                // The tab control stays hidden while ShowTabs clears and re-enables the pages, so
                // the steps in between are not drawn. ShowTabs catches its own exceptions, so the
                // tab control is made visible again even if ShowTabs fails.
                m_tabControl.Visible = false;
                // If the host never set TabsVisibility, null is passed here, and the control is
                // shown with whatever ClearAllTabs left in place.
                ShowTabs(m_TabsVisibility);
                m_tabControl.Visible = true;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, FUNCTION_NAME, exp);
            }
        }
        #endregion

        #endregion
    }
}
