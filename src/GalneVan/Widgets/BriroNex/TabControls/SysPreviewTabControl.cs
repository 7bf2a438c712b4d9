/*
 * Hosts a tab control whose pages each hold one preview view (normal mail, hex, properties,
 * comments) and shows in them whatever object the host passes to SetObjectToView. Construction
 * lays out the designer pages, creates a presenter, and builds a registry of the pages keyed by
 * each view's Name. It also wires every view's events to handlers that forward them to this
 * control's public events, where the host answers them. A new object goes to the presenter, every
 * view's loaded flag is cleared, and only the selected view is loaded, so other views load lazily
 * when their tab is chosen. Show/hide properties add and remove pages through the registry, and
 * calls made off the UI thread are marshalled with Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using Chilkat;
using CoreDataTree.UI.MailPreview;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Tools.SysMVPCommon;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public class SysPreviewTabControl : MVPUserControlView
    {
        /// <summary>
        /// Log source passed to every LogError call; init replaces it with the runtime type name,
        /// so a subclass logs under its own name.
        /// </summary>
        private string CLASS_NAME = "SysPreviewTabControl";
        /// <summary>
        /// Last selcted Tab Page
        /// </summary>
        ViewUserControl m_previouslySelectedTab = null;
        /// <summary>
        /// Presenter
        /// </summary>
        private SysPreviewTabControlPresenter m_objTabControlPresenter = null;
        /// <summary>
        /// Set to true by View_OnShowProcessing and to false by View_OnHideProcessing, and in both
        /// cases only when the host has attached the matching event.
        /// </summary>
        private bool isBusy = false;
        private bool m_visiblityOfBCC = true;
        /// <summary>
        /// Registry built by initTabPages from the designer pages. Its keys are the view controls'
        /// Names, and initTabPages also gives each TabPage that name, so lookups by key work both
        /// here and in m_tabControl.TabPages.
        /// </summary>
        private TabPagesInformation m_objTabPagesInfo;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tabPageNormalMailView;
        private System.Windows.Forms.TabPage tabPageMailPropertiesView;
        private System.Windows.Forms.TabPage tabPageHexView;
        internal NormalMailView m_normalMailView;
        internal HexView m_hexView;
        protected internal System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage tabPageCommentsView;
        internal CommentsView m_commentsView;
        internal PropertiesView m_mailPropertiesView;
        #region Public Variables

        /// <summary>
        /// Use this class to set the property values of tab pages
        /// </summary>
        public class TabsVisibilityDetails
        {
            public bool NormalMailView = true;
            public bool HexView = true;
            public bool MailPropertiesView = true;
            public bool CommentsView = true;
            public bool ContactView = true;
            public bool AttachmentPropertiesView = true;
            public bool MIMEView = true;
            public bool HTMLView = true;
            public bool RTFView = true;
            public bool EmailHopView = true;
            public bool AttachmentView = true;
            public bool MessageHeaderView = true;
            public bool ContactPropertyView = true;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Reads and writes MessageClass.CompanyName rather than a field of this control;
        /// ProductName and ProductVersion below follow the same pattern.
        /// </summary>
        public string CompanyName
        {
            get { return (MessageClass.CompanyName); }
           set { MessageClass.CompanyName=value; }
        }
        public string ProductName
       {
           get { return (MessageClass.ProductName); }
           set { MessageClass.ProductName=value; }
       }
       public string ProductVersion
       {
           get { return (MessageClass.ProductVersion); }
           set { MessageClass.ProductVersion=value; }
       }
        /// <summary>
        /// image displyed where preview is not available
        /// </summary>
        public static string Image_NoPreviewAvailableFilePath
        {
            get { return (MessageClass.str_Image_NoPreviewAvailableFilePath); }
            set { MessageClass.str_Image_NoPreviewAvailableFilePath=value; }
        }
        /// <summary>
        /// image path displayed on initial  page
        /// </summary>
        public static string Image_HomePageFilePath
        {
            get { return (MessageClass.str_Image_HomePageFilePath); }
            set { MessageClass.str_Image_HomePageFilePath=value; }
        }

        /// <summary>
        /// Calculated image object from path
        /// </summary>
        public static System.Drawing.Bitmap Image_HomePage
        {
            get { return (MessageClass.bit_Image_HomePage); }
            set { MessageClass.bit_Image_HomePage=value; }
        }

        /// <summary>
        /// if dso dll is displayed first time
        /// </summary>
        public static bool IsFirstImage
        {
            get { return (MessageClass.IsSatrtImage); }
            set { MessageClass.IsSatrtImage=value; }
        }
        /// <summary>
        /// DSOFramer Dll path.
        /// </summary>
        public static string DSOFramerDllPath
        {
            get { return (MessageClass.str_DSOFramerDllPath); }
            set { MessageClass.str_DSOFramerDllPath=value; }
        }
        /// <summary>
        /// preview folder path.
        /// </summary>
        public static string PreviewFolderPath
        {
            get { return (MessageClass.str_AppFilePreviewPath); }
            set { MessageClass.str_AppFilePreviewPath=value; }
        }
        /// <summary>
        /// App destinationpath
        /// </summary>
        public static string AppDestinationPath
        {
            get { return (MessageClass.str_AppDestinationPath); }
            set { MessageClass.str_AppDestinationPath=value; }
        }
        /// <summary>
        /// Specifies the presenter
        /// </summary>
        internal SysPreviewTabControlPresenter ObjTabControlPresenter
        {
            // Presenter the tab control drives. Views are loaded through it, and it also raises
            // item requests that end up on OnRequestItem.
            get
            {
                return (m_objTabControlPresenter);
            }
            set
            {
                // The old presenter is unsubscribed while the field still holds it, because
                // RegisterEvents_Presenter reads the presenter through this property. Skipping
                // this step would leave the old presenter calling into this control.
                if (null != m_objTabControlPresenter)
                {
                    RegisterEvents_Presenter(false);
                    m_objTabControlPresenter = null;
                }

                m_objTabControlPresenter = value;
                // Assigning null reaches this line too; the subscription then throws inside
                // RegisterEvents_Presenter, where the exception is caught and logged. Re-assigning
                // the same presenter unsubscribes and re-subscribes it, so the handler is never
                // attached twice.
                RegisterEvents_Presenter(true);

            }
        }
        /// <summary>
        /// Tab page status
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }
        /// <summary>
        /// This property sets the visibilty of BCC in the mail header
        /// </summary>
        public bool Visiblity_MailHeaderBCC
        {
            // Write-only: forwards the value to the normal mail view and does nothing if that view
            // has not been created yet.
            set
            {
                if (null != m_normalMailView) m_normalMailView.Visiblity_MailHeaderBCC = value;
            }
        }
        #endregion
        #region Properties To show/hide tabs in UI
        /// <summary>
        /// The key is the view's Name, for example "m_normalMailView", which initTabPages also
        /// assigns to the page. The getter reads the registry flag, and the setter adds or removes
        /// the page through SetTabVisiblity.
        /// </summary>
        [CategoryAttribute("NormalMailView"), Description("Select true if you want to show the Normal Mail View")]
        public bool ShowNormalMailView
        {
            get
            {
                string str_tabName = Convert.ToString(m_normalMailView.Name);
                return (GetTabVisiblity(str_tabName));
            }
            set
            {
                string str_tabName = Convert.ToString(m_normalMailView.Name);
                SetTabVisiblity(str_tabName, value);
            }
        }
        /// <summary>
        /// Display names come from resources under "TABPAGE_" plus the upper-cased key, for example
        /// "TABPAGE_M_NORMALMAILVIEW". The result is an empty string when the registry lacks the
        /// key.
        /// </summary>
        [CategoryAttribute("NormalMailView"), Description("Display can be changed from resource file")]
       [PropertyTabAttribute("TabPagesInfo")]
        public string NormalMailView_DisplayName
        {
            get
            {
                string str_tabName = Convert.ToString(m_normalMailView.Name);
                return (GetTabDisplayName(str_tabName));
            }
        }


        [PropertyTabAttribute("TabPagesInfo"), CategoryAttribute("HexView"), Description("Select true if you want to show the Hex Mail View")]
        public bool ShowHexView
        {
            get
            {
                string str_tabName = Convert.ToString(m_hexView.Name);
                return (GetTabVisiblity(str_tabName));
            }
            set
            {
                string str_tabName = Convert.ToString(m_hexView.Name);
                SetTabVisiblity(str_tabName, value);
            }
        }

        [CategoryAttribute("HexView"), Description("Display can be changed from resource file")]
        [PropertyTabAttribute("TabPagesInfo")]
        public string HexView_DisplayName
        {
            get
            {
                string str_tabName = Convert.ToString(m_hexView.Name);
                return (GetTabDisplayName(str_tabName));
            }
        }

        [CategoryAttribute("MailPropertiesView"), Description("Select true if you want to show the Properties View")]
        public bool ShowMailPropertiesView
        {
            get
            {
                string str_tabName = Convert.ToString(m_mailPropertiesView.Name);
                return (GetTabVisiblity(str_tabName));
            }
            set
            {
                string str_tabName = Convert.ToString(m_mailPropertiesView.Name);
                SetTabVisiblity(str_tabName, value);
            }
        }

        [CategoryAttribute("MailPropertiesView"), Description("Display can be changed from resource file")]
        public string MailPropertiesView_DisplayName
        {
            get
            {
                string str_tabName = Convert.ToString(m_mailPropertiesView.Name);
                return (GetTabDisplayName(str_tabName));

            }
        }

        [CategoryAttribute("CommentsView"), Description("Select true if you want to show the Properties View")]
        public bool ShowCommentsView
        {
            get
            {
                string str_tabName = Convert.ToString(m_commentsView.Name);
                return (GetTabVisiblity(str_tabName));
            }
            set
            {
                string str_tabName = Convert.ToString(m_commentsView.Name);
                SetTabVisiblity(str_tabName, value);
            }
        }
       
        [CategoryAttribute("CommentsView"), Description("Display can be changed from resource file")]
        public string CommentsView_DisplayName
        {
            get
            {
                string str_tabName = Convert.ToString(m_commentsView.Name);
                return (GetTabDisplayName(str_tabName));

            }
        }
        #endregion
        #region Events
        //Delegate To GetHighlightTokens
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;
        /// <summary>
        /// Raised when a view asks for highlight tokens. View_OnGetHighlightTokens returns null to
        /// the view when no handler is attached.
        /// </summary>
        public delegate Dictionary<String, HighlightTokens[]> delegate_OnGetHighlightTokens();

        ////Delegate Show ProcessingLoading
        public event ShowProcessing OnShowProcessing;
        /// <summary>
        /// Both processing events receive the Name of the presenter's m_objectToViewType and are
        /// raised only when that type is set.
        /// </summary>
        public delegate void ShowProcessing(string p_itemType);

        ////Delegate  Hide Processing
        public event HideProcessing OnHideProcessing;
        public delegate void HideProcessing(string p_itemType);

        ////Delegate Request Item
        public event RequestItem OnRequestItem;
        /// <summary>
        /// Item requests from the presenter and from every view arrive here, so the host answers
        /// all of them through this single event.
        /// </summary>
        public delegate object RequestItem(object p_itemID);

        ////Delegate Submit Comments
        public event SubmitComments OnSubmitComments;
        /// <summary>
        /// Comment text from the comments view is passed through to the host unchanged.
        /// </summary>
        public delegate void SubmitComments(string p_strComment);

        ////Delegate Get Comments
        public event GetComments OnGetComments;
        public delegate string GetComments();

        public event GetTokenArray OnGetTokenArray;
        public delegate HighlightTokens[] GetTokenArray(string p_tokenName);
       
        ////Delegate Get HighlightedHtmlBody
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;
        /// <summary>
        /// When no handler is attached, or the handler throws, View_OnGetHighlightedHtmlBody hands
        /// the body back unchanged.
        /// </summary>
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        #endregion
        #region Functions(constructor)
        /// <summary>
        /// Constructor
        /// </summary>
        public SysPreviewTabControl()
        {
            // init catches and logs its own failures, so a failed setup leaves a partly built
            // control instead of throwing from the constructor.
            try
            {
                init();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
        public SysPreviewTabControl(string p_AppDestinationPath,string p_PreviewFolderPath) 
        {
            try
            {
                init();
                // The paths are written after init and go into static MessageClass members, so
                // they also change what every other instance sees.
                AppDestinationPath = p_AppDestinationPath;
                PreviewFolderPath = p_PreviewFolderPath;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
        /// <summary>
        /// init function
        /// </summary>
        private void init()
        {
            // The order of steps matters. InitializeComponent must create the pages and views
            // before anything else touches them. The presenter is set before initTabPages wires
            // view events that forward to it. ResetTabPages needs the registry that initTabPages
            // builds.
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                // Configures log4net from the application configuration each time a control is
                // constructed.
                log4net.Config.XmlConfigurator.Configure();
                InitializeComponent();
                this.Dock = DockStyle.Fill;
                
                // Assigning through the property, rather than the field, subscribes the
                // presenter's OnRequestItem.
                ObjTabControlPresenter = new SysPreviewTabControlPresenter();

                // The properties view gets its own presenter, separate from the tab control's
                // presenter.
                m_mailPropertiesView.ObjViewPresenter = new MailPropertyViewPresenter();
             
                initTabPages();
                ResetTabPages();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "init", ex);
            }
        }
        private void SysPreviewTabControl_Load(object sender, EventArgs e)
        {
            try
            {


            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion
        #region Register Events
        /// <summary>
        /// Resigter events here
        /// </summary>
        protected virtual void RegisterEvents_Presenter(bool p_register)
        {
            try
            {
                // Removing with a newly created delegate works because delegates compare equal
                // when their target and method match.
                if (p_register)
                {
                    ObjTabControlPresenter.OnRequestItem += new SysPreviewTabControlPresenter.RequestItem(SysPreviewTabControl_OnRequestItem);
                }
                else
                {
                    ObjTabControlPresenter.OnRequestItem -= new SysPreviewTabControlPresenter.RequestItem(SysPreviewTabControl_OnRequestItem);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_Presenter", ex);
            }
            finally { }
        }
        /// <summary>
        /// Namesake
        /// </summary>
        protected virtual void RegisterEvents_ViewUserControl(ViewUserControl p_control)
        {
            try
            {
                // Every handler is removed before it is added, so calling this method again leaves
                // exactly one subscription per event; removing a handler that was never added does
                // nothing.
                p_control.OnGetHighlightedHtmlBody -= new ViewUserControl.GetHighlightedHtmlBody(View_OnGetHighlightedHtmlBody);
                p_control.OnGetHighlightTokens -= new ViewUserControl.delegate_OnGetHighlightTokens(View_OnGetHighlightTokens);
                p_control.OnFileCreated -= new ViewUserControl.FileCreated(ObjTabControlPresenter_OnFileCreated);
                p_control.OnShowProcessing -= new ViewUserControl.ShowProcessing(View_OnShowProcessing);
                p_control.OnHideProcessing -= new ViewUserControl.HideProcessing(View_OnHideProcessing);
                p_control.OnRequestItem -= new ViewUserControl.RequestItem(SysPreviewTabControl_OnRequestItem);

                p_control.OnGetHighlightedHtmlBody += new ViewUserControl.GetHighlightedHtmlBody(View_OnGetHighlightedHtmlBody);
                p_control.OnGetHighlightTokens += new ViewUserControl.delegate_OnGetHighlightTokens(View_OnGetHighlightTokens);
                p_control.OnFileCreated += new ViewUserControl.FileCreated(ObjTabControlPresenter_OnFileCreated);
                p_control.OnShowProcessing += new ViewUserControl.ShowProcessing(View_OnShowProcessing);
                p_control.OnHideProcessing += new ViewUserControl.HideProcessing(View_OnHideProcessing);
                p_control.OnRequestItem += new ViewUserControl.RequestItem(SysPreviewTabControl_OnRequestItem);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_ViewUserControl", ex);
            }
            finally { p_control = null; }
        }
         /// <summary>
        /// Namesake
        /// </summary>
        protected virtual void RegisterEvents_CommentsView(CommentsView p_control)
        {
            try
            {
                // Same remove-then-add pattern as the common view events, applied to the two
                // comment events that only CommentsView has.
                p_control.OnGetComments -= new CommentsView.GetComments(CommentsView_OnGetComments);
                p_control.OnSubmitComments -= new CommentsView.SubmitComments(CommentsView_OnSubmitComments);

                p_control.OnGetComments += new CommentsView.GetComments(CommentsView_OnGetComments);
                p_control.OnSubmitComments += new CommentsView.SubmitComments(CommentsView_OnSubmitComments);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_CommentsView", ex);
            }
            finally { p_control = null; }
        }
        /// <summary>
        /// Event when file is created
        /// </summary>
        /// <param name="p_filePath"></param>
        protected void ObjTabControlPresenter_OnFileCreated(string p_filePath)
        {
            try
            {
                // A file path reported by any view is passed on to the current presenter; it is
                // dropped if no presenter is set.
                if (ObjTabControlPresenter != null)
                {
                    ObjTabControlPresenter.OnFileCreated(p_filePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjTabControlPresenter_OnFileCreated", ex);
            }
            finally
            {
                p_filePath = null;
            }
        }
        #endregion
        #region Methods
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);


        }
        /// <summary>
        /// Tab selectdindex changed
        /// </summary>
        protected void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str_FunctionName = "m_tabControl_SelectedIndexChanged";

            ViewUserControl viewUserControlToActivate = null;

            try
            {
                // Each page holds its view as Controls[0]. If that control is not a
                // ViewUserControl, the cast yields null, OnTabChanged throws on it, and the
                // exception is logged there.
                if (
                    m_tabControl.SelectedTab != null &&
                    m_tabControl.SelectedTab.Controls.Count > 0)
                {
                    viewUserControlToActivate = m_tabControl.SelectedTab.Controls[0] as ViewUserControl;
                    OnTabChanged(viewUserControlToActivate);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, str_FunctionName, ex);
            }
            finally
            {
                viewUserControlToActivate = null;
            }
        }
        /// <summary>
        /// On tab changeds
        /// </summary>
        /// <param name="p_ViewUserControl"></param>
        private void OnTabChanged(ViewUserControl p_ViewUserControl)
        {
            string str_FunctionName = "OnTabChanged";

            try
            {
                // Lazy loading: a view is loaded at most once per object. The loaded flag is set
                // only when the presenter holds an object type, so a view selected while nothing
                // is shown tries to load again the next time it is selected.
                if (!p_ViewUserControl.IsViewAlreadyLoaded)
                {
                    // The presenter fills the view; SetNoPreviewImage is then called on that same
                    // view.
                    ObjTabControlPresenter.OnTabSelected(p_ViewUserControl);
                    p_ViewUserControl.SetNoPreviewImage();
                    if (null!=ObjTabControlPresenter.m_objectToViewType) p_ViewUserControl.IsViewAlreadyLoaded = true;
                }
                // The tab is remembered only while an object is shown. Example: with a mail
                // loaded, the user picks Hex; Hex loads and is remembered. The next
                // SetObjectToView clears all flags and reloads Hex alone.
                if (null != ObjTabControlPresenter.m_objectToViewType)
                {
                    m_previouslySelectedTab = p_ViewUserControl;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, str_FunctionName, ex);
            }
            finally
            {
                p_ViewUserControl = null;
            }
        }
        #region Test Methods
        // testing Methods
        protected Mail testingMethod_createMailObject()
        {
            // Builds a Mail from an .eml file loaded with Chilkat.Email, copying the subject, body
            // and date. Only the first attachment is copied, and only if the message has one.
            Mail msMessage = new Mail();
            Chilkat.Email objChilkatEmail = null;

            objChilkatEmail = new Chilkat.Email();

            objChilkatEmail.LoadEml(@"C:\Temp\09810a2b-f95d-425e-a362-4764d075b680_2685.eml");

            msMessage.Subject = objChilkatEmail.Subject;
            msMessage.Body = objChilkatEmail.Body;
            msMessage.ReceivedDateTime = objChilkatEmail.EmailDate;
            msMessage.m_strEMLFilePath = "tempFile.eml";

            Attachment objAttachment = new Attachment();


            if (objChilkatEmail.NumAttachments > 0)
            {
                msMessage.Attachments = new ArrayList();
                objAttachment.FileName = objChilkatEmail.GetAttachmentFilename(0);
                objAttachment.DisplayName = objChilkatEmail.GetAttachmentFilename(0);
                objAttachment.AsArray = objChilkatEmail.GetAttachmentData(0);
                objAttachment.FileSize = objChilkatEmail.GetAttachmentSize(0);
                objAttachment.Extension = Path.GetExtension(objChilkatEmail.GetAttachmentFilename(0));

                msMessage.Attachments.Add(objAttachment);
            }
            return msMessage;

        }
        protected object testingMethod_createAttachmentObject()
        {
            // Builds an unembedded Attachment from a file's bytes, with every AttachmentID part
            // set to an empty string.
            var str_attachmentPath = @"C:\Users\testuser\Desktop\1 - Copy (2).pdf";
            var obj_fileInfo = new FileInfo(str_attachmentPath);
            var arr_attachment = File.ReadAllBytes(str_attachmentPath);

            Attachment messageAttachment = new Attachment();
            messageAttachment.AsArray = arr_attachment;
            messageAttachment.FileName = obj_fileInfo.FullName;
            messageAttachment.Extension = obj_fileInfo.Extension;
            messageAttachment.IsEmbeded = false;
            messageAttachment.Attachment_ID = new AttachmentID("", "", "", "", "");

            return messageAttachment; 
        }
        #endregion
        /// <summary>
        /// Sent the message object to view in different tab page
        /// </summary>
        /// <param name="p_objObjectToView"></param>
        public void SetObjectToView(object p_objObjectToView)
        {
            string str_FunctionName = "SetObjectToView";
            try
            {
                if (null != ObjTabControlPresenter)
                {
                    // The object goes to the presenter first, even when it is null. On a false
                    // result the views are left untouched and only the processing indicator is
                    // hidden.
                    if (!ObjTabControlPresenter.SetObjectToView(p_objObjectToView))
                    {
                        this.View_OnHideProcessing();//If Id is already set then hide the processing dialog
                        return;
                    }//If Id is already set then return
                    // A null object that the presenter accepted clears the preview: every
                    // registered view is reset, visible or not.
                    if (null == p_objObjectToView)
                    {
                        ResetTabPages();
                        this.View_OnHideProcessing(); //Fix for - If user clicks on the blank area
                        return;
                    }
                    if (null == m_previouslySelectedTab)
                    {
                        ViewUserControl viewUserControlToActivate = null;
                        try
                        {
                            // Index 0 is the first page currently shown, not necessarily the
                            // normal mail view. If every page is hidden, this indexer throws; the
                            // inner catch logs it and m_previouslySelectedTab stays null.
                            viewUserControlToActivate = m_tabControl.TabPages[0].Controls[0] as ViewUserControl;
                            m_previouslySelectedTab = viewUserControlToActivate;
                            // The flags must be cleared before OnTabChanged runs; otherwise a view
                            // that is still flagged from the previous object would skip loading
                            // the new one.
                            ResetAlreadyLoadedProperties();
                            this.OnTabChanged(viewUserControlToActivate);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, str_FunctionName, ex);
                        }
                        finally
                        {
                        }
                    }
                    else
                    {
                        // Clearing every flag means each other tab loads the new object only when
                        // the user selects it.
                        ResetAlreadyLoadedProperties();
                        this.OnTabChanged(m_previouslySelectedTab);
                    }
                }
            }
            catch (Exception _ex)
            {
                MainUserControl.LogError(CLASS_NAME, str_FunctionName, _ex);
            }
            finally
            {
                p_objObjectToView = null;
            }
        }
        #region Tab Controls Functionality
        /// <summary>
        /// Clear tab pages
        /// </summary>
        protected void ClearAllTabs()
        {
            TabPageInfo objTabInfo = null;
            try
            {
                // Runs on the UI thread: a call from another thread is re-sent through Invoke, and
                // the original call returns.
                if (this.InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(ClearAllTabs));
                    return;
                }
                // The handler is unhooked while pages are removed, so selection changes caused by
                // the clearing do not trigger lazy loads.
                m_tabControl.SelectedIndexChanged -= new EventHandler(m_tabControl_SelectedIndexChanged);
                if (null == m_tabControl.TabPages) return;
                foreach (TabPage tpTabPage in m_tabControl.TabPages)
                {
                    objTabInfo = null;
                    try
                    {
                        objTabInfo = m_objTabPagesInfo.GetInfo(tpTabPage.Name);
                        // Marking entries hidden keeps the Show* getters accurate and lets
                        // SetTabVisiblity(true) add the pages back. The view controls stay
                        // referenced by the registry after the pages are cleared.
                        if (null != objTabInfo) objTabInfo.IsVisible = false;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        objTabInfo = null;
                    }
                }
                m_tabControl.TabPages.Clear();
                m_tabControl.SelectedIndexChanged += new EventHandler(m_tabControl_SelectedIndexChanged);
            }
            catch (Exception _ex)
            {

                MainUserControl.LogError(CLASS_NAME, "ClearAllTabs", _ex);

            }
        }

        /// <summary>
        /// Sets the visibilty of tab page
        /// </summary>
        /// <param name="p_tabName"></param>
        /// <param name="p_visible"></param>
        protected void SetTabVisiblity(string p_tabName, bool p_visible)
        {
            string str_FunctionName = "SetTabVisiblity";
            TabPageInfo objTabInfo = null;
            try
            {
                // Calls from other threads are marshalled with delegate_SetTabVisiblity, carrying
                // both arguments.
                if (this.InvokeRequired)
                {
                    delegate_SetTabVisiblity objDelegateInstance = new delegate_SetTabVisiblity(SetTabVisiblity);
                    base.Invoke(objDelegateInstance, new object[] { p_tabName, p_visible });
                    return;
                }
                // Nothing happens when the registry is absent or the name is not registered.
                if (null == m_objTabPagesInfo) return;
                objTabInfo = m_objTabPagesInfo.GetInfo(p_tabName);
                if (null != objTabInfo)
                {
                    if (p_visible)
                    {
                        objTabInfo.IsVisible = true;
                        // A page that is shown again is appended as a new TabPage at the end, with
                        // the key as its name and the resource display name as its text. Example:
                        // hiding Hex and then showing it puts Hex after Comments.
                        if (!m_tabControl.TabPages.ContainsKey(objTabInfo.TabPageKey))
                        {
                            m_tabControl.TabPages.Add(objTabInfo.TabPageKey, objTabInfo.DisplayName);
                            // Adding the view to the new page moves it there. The control is still
                            // intact because RemoveByKey takes a page out without disposing it.
                            m_tabControl.TabPages[objTabInfo.TabPageKey].Controls.Add(objTabInfo.TabPageContents);
                            // When the added page is the only page, its view is asked to show the
                            // no-preview image.
                            if (m_tabControl.TabPages.Count == 1)
                            {
                                objTabInfo.TabPageContents.SetNoPreviewImage();
                            }
                        }
                    }
                    else
                    {
                        // Hiding a page that is already hidden changes nothing; showing a page
                        // that is already present only sets the flag.
                        if (objTabInfo.IsVisible)
                        {
                            objTabInfo.IsVisible = false;
                            m_tabControl.TabPages.RemoveByKey(objTabInfo.TabPageKey);
                        }
                        else
                        {
                        }
                    }
                }
            }
            catch (Exception _ex)
            {
                MainUserControl.LogError(CLASS_NAME, str_FunctionName, _ex);
            }
            finally
            {
                objTabInfo = null;
                str_FunctionName = null;
            }
        }
         /// <summary>
        /// Returns visibility of the tab
        /// </summary>
        /// <param name="p_tabName"></param>
        /// <returns></returns>
        protected bool GetTabVisiblity(string p_tabName)
        {
            // Returns true when no registry exists; otherwise returns the registry flag, which is
            // false for an unknown name.
            if (null != m_objTabPagesInfo) return (m_objTabPagesInfo.VisibleState(p_tabName));
            return true;
        }
        /// <summary>
        /// Change the tabindex
        /// </summary>
        /// <param name="p_tabName"></param>
        /// <param name="p_index"></param>
        private void ChangeTabIndex(string p_tabName, int p_index)
        {
            string str_FunctionName = "ChangeTabIndex";
            try
            {
            }
            catch (Exception _ex)
            {
                MainUserControl.LogError(CLASS_NAME, str_FunctionName, _ex);
            }
            finally
            {
                str_FunctionName = null;
            }
        }

        /// <summary>
        /// Get tabindex
        /// </summary>
        /// <param name="p_tabName"></param>
        /// <returns></returns>
        private int GetTabIndex(string p_tabName)
        {
            // Returns the position recorded by initTabPages, or -1 when the registry or the entry
            // is missing. Exceptions are not caught here.
            TabPageInfo objTabInfo = null;
            try
            {
                if (null != m_objTabPagesInfo)
                {
                    objTabInfo = m_objTabPagesInfo.GetInfo(p_tabName);
                    if (null != objTabInfo) return (objTabInfo.TabIndex);
                }
            }
            finally
            {
                objTabInfo = null;
            }

            return (-1);
        }

        /// <summary>
        /// Get Tab display name
        /// </summary>
        /// <param name="p_tabName"></param>
        /// <returns></returns>
        protected string GetTabDisplayName(string p_tabName)
        {
            // Unlike GetTabVisiblity, a missing registry or entry yields an empty string here
            // rather than a default value.
            TabPageInfo objTabInfo = null;
            try
            {
                if (null != m_objTabPagesInfo)
                {
                    objTabInfo = m_objTabPagesInfo.GetInfo(p_tabName);
                    if (null != objTabInfo) return (objTabInfo.DisplayName);
                }
            }
            finally
            {
                objTabInfo = null;
            }
            return string.Empty;
        }
        /// <summary>
        /// Select comments view
        /// </summary>
        public void SelectCommentsView()
        {
            try
            {
                // Pages are found by the view's Name, which initTabPages gave them. If the
                // selection changes, SelectedIndexChanged runs OnTabChanged and the comments view
                // loads.
                m_tabControl.SelectedTab = m_tabControl.TabPages[m_commentsView.Name];
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SelectCommentsView", ex);
            }
        }
        /// <summary>
        /// Tab page information class
        /// </summary>
        private class TabPagesInformation
        {
            /// <summary>
            /// Registry of page entries keyed by TabPageKey, which is the view's Name. The
            /// dictionary is created on the first add; before that, GetInfo and VisibleState throw
            /// internally, log, and return null or false.
            /// </summary>
            private string CLASS_NAME = "TabPagesInformation";
            Dictionary<string, TabPageInfo> m_tabPageInformationDictionary = null;
            public Dictionary<string, TabPageInfo> TabPageInformationDictionary
            {
                get { return (m_tabPageInformationDictionary); }
            }

            internal TabPageInfo AddTabPageInfo(ViewUserControl p_viewUserControl)
            {
                // The short overload registers the page as visible.
                return (AddTabPageInfo(p_viewUserControl, true));
            }

            internal TabPageInfo AddTabPageInfo(ViewUserControl p_viewUserControl, bool p_isVisible)
            {
                TabPageInfo objTabInfo = null;
                try
                {
                    // The new entry is returned even if adding it to the dictionary failed and was
                    // logged.
                    objTabInfo = new TabPageInfo(p_viewUserControl, p_isVisible);
                    AddTabPageInfo(objTabInfo);
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", ex);
                }
                finally { }
                return (objTabInfo);
            }

            internal void AddTabPageInfo(TabPageInfo p_tabPageInfo)
            {
                try
                {
                    if (null == m_tabPageInformationDictionary) m_tabPageInformationDictionary = new Dictionary<string, TabPageInfo>();
                    // A duplicate key replaces the earlier entry, so the last view registered
                    // under a name wins.
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageInfo.TabPageKey)) m_tabPageInformationDictionary.Remove(p_tabPageInfo.TabPageKey);
                    m_tabPageInformationDictionary.Add(p_tabPageInfo.TabPageKey, p_tabPageInfo);
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", ex);
                }
                finally
                {
                    p_tabPageInfo = null;
                }
            }

            internal TabPageInfo GetInfo(string p_tabPageKey)
            {
                try
                {
                    // Returns null for unknown keys, so callers must check the result.
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageKey)) return (m_tabPageInformationDictionary[p_tabPageKey]);
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetInfo", ex);
                }
                return null;
            }

            internal bool VisibleState(string p_tabPageKey)
            {
                try
                {
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageKey)) return (m_tabPageInformationDictionary[p_tabPageKey].IsVisible);
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "VisibleState", ex);
                }
                return false;
            }
        }
        /// <summary>
        /// Tab Page information class
        /// </summary>
        private class TabPageInfo
        {
            /// <summary>
            /// Ties one view to its key, visibility flag and original position.
            /// </summary>
            private string CLASS_NAME = "TabPageInfo";
            private bool m_isVisible = true;
            private string m_tabPageKey = string.Empty;
            private string m_displayName = string.Empty;
            private int m_tabIndex = 0;

            public int TabIndex
            {
                get { return (m_tabIndex); }
                set { m_tabIndex = value; }
            }
            public string DisplayName
            {
                // Looks up the resource on every read instead of storing the result, so the text
                // follows the language currently set in ResourceMapper.
                get { return (ResourceFetcher.GetStringValue("TABPAGE_" + TabPageKey.ToUpper())); }
            }
            ViewUserControl m_tabPageContents = null;

            public ViewUserControl TabPageContents
            {
                get { return (m_tabPageContents); }
                set { m_tabPageContents = value; }
            }

            internal bool IsVisible
            {
                get { return (m_isVisible); }
                set { m_isVisible = value; }
            }

            internal string TabPageKey
            {
                get { return (m_tabPageKey); }
                set
                {
                    m_tabPageKey = value;
                    m_displayName = ResourceFetcher.GetStringValue("TABPAGE_" + m_tabPageKey.ToUpper());
                }
            }

            public TabPageInfo(ViewUserControl p_viewUserControl, bool p_isVisible)
            {
                // With a null view nothing is assigned: the contents stay null and p_isVisible is
                // ignored, leaving the flag true.
                m_tabPageContents = null;
                try
                {
                    if (null != p_viewUserControl)
                    {
                        // The contents are set before the key because the key setter performs a
                        // resource lookup.
                        this.TabPageContents = p_viewUserControl;
                        TabPageKey = p_viewUserControl.Name;
                        this.IsVisible = p_isVisible;
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
                }
                finally
                {
                    p_viewUserControl = null;
                }
            }
        }
        /// <summary>
        /// Init tab pages
        /// </summary>
        protected void initTabPages()
        {
            TabControl.TabPageCollection tpColTabPages = null;
            try
            {
                // Only designer pages whose first control is a ViewUserControl are registered;
                // li_index counts only those. With the four designer pages, indexes 0 to 3 follow
                // the order normal, hex, properties, comments.
                if (null == m_tabControl.TabPages) return;
                tpColTabPages = m_tabControl.TabPages;
                m_objTabPagesInfo = new TabPagesInformation();
                int li_index = 0;
                foreach (TabPage objTabPage in tpColTabPages)
                {
                    ViewUserControl viewUserControl = null;
                    TabPageInfo objTabInfo = null;
                    try
                    {
                        if (0 < objTabPage.Controls.Count && objTabPage.Controls[0] is ViewUserControl)
                        {
                            viewUserControl = objTabPage.Controls[0] as ViewUserControl;
                            // The AddTabPageInfo overload used here registers each page as
                            // visible.
                            objTabInfo = m_objTabPagesInfo.AddTabPageInfo(viewUserControl);
                            objTabPage.BackColor = MessageClass.m_tabPageBackColor;
                            // Renaming the page to its view's Name is what lets SetTabVisiblity,
                            // ClearAllTabs and SelectCommentsView find the page by registry key;
                            // the designer names such as "tabPageHexView" would not match.
                            objTabPage.Name = objTabInfo.TabPageKey;
                            objTabPage.Text = objTabInfo.DisplayName;
                            objTabInfo.TabIndex = li_index;
                            li_index++;
                            // The comments view is wired for its comment events in addition to the
                            // common view events below.
                            if (objTabInfo.TabPageContents is CommentsView)
                            {
                                RegisterEvents_CommentsView(objTabInfo.TabPageContents as CommentsView);
                            }
                            RegisterEvents_ViewUserControl(objTabInfo.TabPageContents);
                            // Each view is reset right after its events are wired, so it starts
                            // out empty.
                            objTabInfo.TabPageContents.ResetControl(); 
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "initTabPages, foreach loop: m_tabControl.TabPages", ex);
                    }
                    finally
                    {
                        viewUserControl = null;
                        objTabInfo = null;
                    }
                }
            }
            catch (Exception _ex)
            {
                MainUserControl.LogError(CLASS_NAME, "initTabPages", _ex);
            }
            finally
            {
                tpColTabPages = null;
            }

        }
        #region Reset Functionality
        /// <summary>
        /// Reset Tab pages
        /// </summary>
        private void ResetTabPages()
        {
            string str_FunctionName = "ResetTabPages";
            try
            {
                // Runs on the UI thread; other callers are re-sent through Invoke.
                if (this.InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(ResetTabPages));
                    return;
                }
                // Every registered view is reset, including hidden ones. A failure in one view is
                // logged and the loop continues. If the registry is missing, the outer catch logs
                // the error.
                foreach (TabPageInfo objTabPageInfo in m_objTabPagesInfo.TabPageInformationDictionary.Values)
                {
                    try
                    {
                        objTabPageInfo.TabPageContents.ResetControl();
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, str_FunctionName, ex);
                    }
                }
            }
            catch (Exception _ex)
            {
                MainUserControl.LogError(CLASS_NAME, str_FunctionName, _ex);
            }
        }
        /// <summary>
        /// If tabpage is loaded already then load it fresh
        /// </summary>
        private void ResetAlreadyLoadedProperties()
        {
            string str_FunctionName = "ResetAlreadyLoadedProperties";
            try
            {
                // Only flags are changed here, so this method needs no UI-thread marshalling;
                // hidden views are included and reload when next shown and selected.
                foreach (TabPageInfo objTabPageInfo in m_objTabPagesInfo.TabPageInformationDictionary.Values)
                {
                    try
                    {
                        objTabPageInfo.TabPageContents.IsViewAlreadyLoaded = false;
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, str_FunctionName, ex);
                    }
                }
            }
            catch (Exception _ex)
            {
                MainUserControl.LogError(CLASS_NAME, str_FunctionName, _ex);
            }
        }
        #endregion

        #region Delegates

        internal delegate bool delegate_LoadView(Object p_viewDetails);
        internal delegate void delegate_EnableTabControl(bool p_enable);
        /// <summary>
        /// Signatures match the methods they wrap, so Invoke can re-run those methods on the UI
        /// thread with the same arguments.
        /// </summary>
        internal delegate void delegate_SetTabVisiblity(string p_tabName, bool p_visible);
        internal delegate void delegate_UIChanges();
        internal delegate void delegate_LanguageChanged(string p_language);
        #endregion
        #endregion

        protected virtual void EnableTabControl(bool p_enable)
        {
            try
            {
                // Marshalled to the UI thread; the bool is passed through Invoke's params array.
                if (this.InvokeRequired)
                {
                    delegate_EnableTabControl objDelegateInstance = new delegate_EnableTabControl(EnableTabControl);
                    base.Invoke(objDelegateInstance, p_enable);
                    return;
                }
                // While the tab control is disabled, the user cannot switch tabs, so no other lazy
                // load can start.
                m_tabControl.Enabled = p_enable;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "EnableTabControl", ex);
            }
            finally
            {
            }
        }
        #region RegisterEvents Functions
        /// <summary>
        /// Nameasake
        /// </summary>
        protected string View_OnGetHighlightedHtmlBody(string p_HtmlBody)
        {
            try
            {
                // Returns the host's result; without a handler, or when the handler throws, the
                // input comes back unchanged.
                if (OnGetHighlightedHtmlBody != null)
                {
                    return OnGetHighlightedHtmlBody(p_HtmlBody);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnGetHighlightedHtmlBody", ex);
            }
            return p_HtmlBody;
        }
        /// <summary>
        /// Nameasake
        /// </summary>
        protected Dictionary<String, HighlightTokens[]> View_OnGetHighlightTokens()
        {
            try
            {
                // Views receive null when no host handler is attached or when it throws.
                if (OnGetHighlightTokens != null)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnGetHighlightTokens", ex);
            }
            return null;
        }
         /// <summary>
        /// Nameasake
        /// </summary>
        protected void View_OnHideProcessing()
        {
            try
            {
                // Everything depends on the host handler: without one, IsBusy and the tab
                // control's enabled state are left as they are. With one, the tab control is
                // re-enabled even when no object type is set to report.
                if (OnHideProcessing != null)
                {
                    IsBusy = false;
                    if (null!=ObjTabControlPresenter && null!=ObjTabControlPresenter.m_objectToViewType) OnHideProcessing(ObjTabControlPresenter.m_objectToViewType.Name);
                    this.EnableTabControl(true);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnHideProcessing", ex);
            }
        }
        /// <summary>
        /// Nameasake
        /// </summary>
        protected void View_OnShowProcessing()
        {
            try
            {
                // Mirror of View_OnHideProcessing: marks the control busy and disables tabs, but
                // only when the host listens for this event.
                if (OnShowProcessing != null)
                {
                    IsBusy = true;
                    if (null != ObjTabControlPresenter && null != ObjTabControlPresenter.m_objectToViewType) OnShowProcessing(ObjTabControlPresenter.m_objectToViewType.Name);
                    this.EnableTabControl(false);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnShowProcessing", ex);
            }
        }
        #endregion
        #region CommentsView
        /// <summary>
        /// Nameasake
        /// </summary>
        protected virtual string CommentsView_OnGetComments()
        {
            try
            {
                // Without a host handler, the comments view receives null.
                if (OnGetComments != null)
                {
                    return (OnGetComments());
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnGetComments", ex);
            }
            return (null);
        }
        /// <summary>
        /// Nameasake
        /// </summary>
        protected virtual void CommentsView_OnSubmitComments(string p_commentText)
        {
            try
            {
                // The text is dropped when no host handler is attached.
                if (OnSubmitComments != null) OnSubmitComments(p_commentText);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnSubmitComments", ex);
            }
            finally
            {
                p_commentText = null;
            }
        }
        #endregion
        /// <summary>
        /// Nameasake
        /// </summary>
        protected object SysPreviewTabControl_OnRequestItem(object p_ItemId)
        {
            try
            {
                // Returns null to the presenter or view when no host handler is attached, or when
                // the handler throws.
                if (OnRequestItem != null)
                {
                    return OnRequestItem(p_ItemId);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SysPreviewTabControl_OnRequestItem", ex);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }
        /// <summary>
        /// Language changes are iterated through each tab page
        /// </summary>
        /// <param name="p_language"></param>
        public void OnLanguageChanged(string p_language)
        {
            try
            {
                // Language changes run on the UI thread; a call from another thread is re-sent
                // through Invoke, and that path does not show the processing indicator.
                if (this.InvokeRequired)
                {
                    delegate_LanguageChanged objDelegateInstance = new delegate_LanguageChanged(OnLanguageChanged);
                    base.Invoke(objDelegateInstance, p_language);
                    return;
                }
                TabControl.TabPageCollection tpColTabPages = null;
                try
                {
                    this.View_OnShowProcessing();
                    // The language must be set before the loop, because DisplayName and each
                    // view's OnLanguageChanged read resources for the language currently selected.
                    ResourceMapper.SelectedLanguage = p_language;
                    if (null == m_tabControl.TabPages) return;
                    tpColTabPages = m_tabControl.TabPages;
                    // Only pages currently in the tab control are visited. A hidden view gets no
                    // OnLanguageChanged call, though its tab text is read again from resources
                    // when SetTabVisiblity adds it back.
                    foreach (TabPage objTabPage in tpColTabPages)
                    {
                        ViewUserControl viewUserControl = null;
                        TabPageInfo objTabInfo = null;
                        try
                        {
                            if (0 < objTabPage.Controls.Count && objTabPage.Controls[0] is ViewUserControl)
                            {
                                viewUserControl = objTabPage.Controls[0] as ViewUserControl;
                                objTabInfo = m_objTabPagesInfo.GetInfo(viewUserControl.Name);
                                if (null != objTabInfo)
                                {
                                    //Modified to solve bug - 16307
                                    if (viewUserControl is PropertiesView)
                                    {
                                        // The properties view is reloaded instead of being
                                        // notified, and only if it already shows content; an
                                        // unloaded properties view picks up the new language when
                                        // it is next selected.
                                        if (viewUserControl.IsViewAlreadyLoaded)
                                        {
                                            //fix for bug : change in language is not reflected in Properties Tab if change is done manually - 16307
                                            viewUserControl.IsViewAlreadyLoaded = false;
                                            // This reloads through the presenter even when another
                                            // tab is selected, and while an object is shown it
                                            // also makes the properties view the remembered tab.
                                            OnTabChanged(viewUserControl);
                                        }
                                    }
                                    else
                                    {
                                        objTabInfo.TabPageContents.OnLanguageChanged();
                                    }
                                    // Tab text is refreshed from resources for every visited page
                                    // that has a registry entry.
                                    objTabPage.Text = objTabInfo.DisplayName;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged, foreach loop: m_tabControl.TabPages", ex);
                        }
                        finally
                        {
                            viewUserControl = null;
                            objTabInfo = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
                }
                finally
                {
                    tpColTabPages = null;
                    // Runs on every path inside this block, including the early return, so it
                    // always pairs with the show call made above.
                    this.View_OnHideProcessing();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
            finally
            {
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container if one exists, then lets the base control
            // dispose itself and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: four pages, each holding one view docked to fill, in the order normal,
        /// hex, properties, comments. That order is what initTabPages registers, and it is why page
        /// 0 holds the normal mail view. Page names and texts set here are replaced by
        /// initTabPages, and SelectedIndexChanged is first hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.tabPageNormalMailView = new System.Windows.Forms.TabPage();
            this.m_normalMailView = new NormalMailView();
            this.tabPageHexView = new System.Windows.Forms.TabPage();
            this.m_hexView = new HexView();
            this.tabPageMailPropertiesView = new System.Windows.Forms.TabPage();
            this.m_mailPropertiesView = new PropertiesView();
            this.tabPageCommentsView = new System.Windows.Forms.TabPage();
            this.m_commentsView = new CommentsView();
            this.m_tabControl.SuspendLayout();
            this.tabPageNormalMailView.SuspendLayout();
            this.tabPageHexView.SuspendLayout();
            this.tabPageMailPropertiesView.SuspendLayout();
            this.tabPageCommentsView.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabPageNormalMailView);
            this.m_tabControl.Controls.Add(this.tabPageHexView);
            this.m_tabControl.Controls.Add(this.tabPageMailPropertiesView);
            this.m_tabControl.Controls.Add(this.tabPageCommentsView);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.ItemSize = new System.Drawing.Size(70, 30);
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.Padding = new System.Drawing.Point(0, 0);
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(532, 328);
            this.m_tabControl.TabIndex = 0;
            this.m_tabControl.SelectedIndexChanged += new System.EventHandler(this.m_tabControl_SelectedIndexChanged);
            // 
            // tabPageNormalMailView
            // 
            this.tabPageNormalMailView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageNormalMailView.Controls.Add(this.m_normalMailView);
            this.tabPageNormalMailView.Location = new System.Drawing.Point(4, 34);
            this.tabPageNormalMailView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNormalMailView.Name = "tabPageNormalMailView";
            this.tabPageNormalMailView.Size = new System.Drawing.Size(524, 290);
            this.tabPageNormalMailView.TabIndex = 0;
            this.tabPageNormalMailView.Text = "NormalMailView";
            this.tabPageNormalMailView.UseVisualStyleBackColor = true;
            // 
            // m_normalMailView
            // 
            this.m_normalMailView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_normalMailView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalMailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalMailView.IsViewAlreadyLoaded = false;
            this.m_normalMailView.Location = new System.Drawing.Point(0, 0);
            this.m_normalMailView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalMailView.Name = "m_normalMailView";
            this.m_normalMailView.Size = new System.Drawing.Size(524, 290);
            this.m_normalMailView.TabIndex = 0;
            this.m_normalMailView.ViewContainer = null;
            this.m_normalMailView.ViewParent = null;
            // 
            // tabPageHexView
            // 
            this.tabPageHexView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageHexView.Controls.Add(this.m_hexView);
            this.tabPageHexView.Location = new System.Drawing.Point(4, 34);
            this.tabPageHexView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageHexView.Name = "tabPageHexView";
            this.tabPageHexView.Size = new System.Drawing.Size(524, 290);
            this.tabPageHexView.TabIndex = 2;
            this.tabPageHexView.Text = "HexView";
            this.tabPageHexView.UseVisualStyleBackColor = true;
            // 
            // m_hexView
            // 
            this.m_hexView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_hexView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_hexView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_hexView.IsViewAlreadyLoaded = false;
            this.m_hexView.Location = new System.Drawing.Point(0, 0);
            this.m_hexView.Margin = new System.Windows.Forms.Padding(0);
            this.m_hexView.Name = "m_hexView";
            this.m_hexView.Size = new System.Drawing.Size(524, 290);
            this.m_hexView.TabIndex = 0;
            this.m_hexView.ViewContainer = null;
            this.m_hexView.ViewParent = null;
            // 
            // tabPageMailPropertiesView
            // 
            this.tabPageMailPropertiesView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMailPropertiesView.Controls.Add(this.m_mailPropertiesView);
            this.tabPageMailPropertiesView.Location = new System.Drawing.Point(4, 34);
            this.tabPageMailPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMailPropertiesView.Name = "tabPageMailPropertiesView";
            this.tabPageMailPropertiesView.Size = new System.Drawing.Size(524, 290);
            this.tabPageMailPropertiesView.TabIndex = 1;
            this.tabPageMailPropertiesView.Text = "MailPropertiesView";
            this.tabPageMailPropertiesView.UseVisualStyleBackColor = true;
            // 
            // m_mailPropertiesView
            // 
            this.m_mailPropertiesView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_mailPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_mailPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mailPropertiesView.IsViewAlreadyLoaded = false;
            this.m_mailPropertiesView.Location = new System.Drawing.Point(0, 0);
            this.m_mailPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_mailPropertiesView.Name = "m_mailPropertiesView";
            this.m_mailPropertiesView.Size = new System.Drawing.Size(524, 290);
            this.m_mailPropertiesView.TabIndex = 0;
            this.m_mailPropertiesView.ViewContainer = null;
            this.m_mailPropertiesView.ViewParent = null;
            // 
            // tabPageCommentsView
            // 
            this.tabPageCommentsView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCommentsView.Controls.Add(this.m_commentsView);
            this.tabPageCommentsView.Location = new System.Drawing.Point(4, 34);
            this.tabPageCommentsView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageCommentsView.Name = "tabPageCommentsView";
            this.tabPageCommentsView.Size = new System.Drawing.Size(524, 290);
            this.tabPageCommentsView.TabIndex = 3;
            this.tabPageCommentsView.Text = "tabPageCommentsView";
            this.tabPageCommentsView.UseVisualStyleBackColor = true;
            // 
            // m_commentsView
            // 
            this.m_commentsView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_commentsView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_commentsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_commentsView.IsViewAlreadyLoaded = false;
            this.m_commentsView.Location = new System.Drawing.Point(0, 0);
            this.m_commentsView.Margin = new System.Windows.Forms.Padding(0);
            this.m_commentsView.Name = "m_commentsView";
            this.m_commentsView.Size = new System.Drawing.Size(524, 290);
            this.m_commentsView.TabIndex = 0;
            this.m_commentsView.ViewContainer = null;
            this.m_commentsView.ViewParent = null;
            // 
            // SysPreviewTabControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_tabControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SysPreviewTabControl";
            this.Size = new System.Drawing.Size(532, 328);
            this.Load += new System.EventHandler(this.SysPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageNormalMailView.ResumeLayout(false);
            this.tabPageHexView.ResumeLayout(false);
            this.tabPageMailPropertiesView.ResumeLayout(false);
            this.tabPageCommentsView.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
