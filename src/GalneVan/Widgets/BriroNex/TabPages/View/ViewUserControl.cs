/*
 * Base for tab-page views that load their content through a presenter and pass the presenter's
 * questions on to the hosting control. Construction calls the subclass's createPresenter, and
 * assigning ObjViewPresenter detaches this control's handlers from any previous presenter and
 * attaches them to the new one. LoadView raises OnShowProcessing and asks the presenter for the
 * item's details. When the presenter raises OnLoadViewDetails, the handler moves to the UI thread,
 * calls the subclass's LoadViewDetails and raises OnHideProcessing. Highlight, HTML body,
 * file-created and item requests from the presenter are relayed to this control's own events, and
 * SetNoPreviewImage caches its images in static MessageClass fields shared by every view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using CoreDataTree.UI.MailPreview;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public abstract class ViewUserControl : MVPUserControlView
    {
        #region "Constructor"
        /// <summary>
        /// createPresenter is dispatched virtually here, so a subclass's override runs before that
        /// subclass's constructor body.
        /// </summary>
        public ViewUserControl()
        {
            CLASS_NAME = "ViewUserControl";
            isBusy = false;
            isViewAlreadyLoaded = false;
            components = null;
            try
            {
                // Resolves to the concrete subclass name, which is used as the log source.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                InitializeComponent();
                this.Dock = DockStyle.Fill;
                createPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion

        #region "Abstract Methods"
        /// <summary>
        /// Implementations assign ObjViewPresenter; its setter then does the event wiring.
        /// </summary>
        protected abstract void createPresenter();

        /// <summary>
        /// Runs on the UI thread with the presenter's details. The bool it returns reaches the
        /// presenter only when the presenter called in from the UI thread.
        /// </summary>
        internal abstract bool LoadViewDetails(object p_viewDetails);

        #endregion

        #region "Properties"
        internal ViewPresenter ObjViewPresenter
        {
            get
            {
                return m_objViewPresenter;
            }
            // Unregistering before replacing keeps handlers from stacking. Reassigning the same
            // presenter detaches and then reattaches it, and assigning null only detaches.
            set
            {
                string CURRENT_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;
                try
                {
                    if (null != m_objViewPresenter)
                    {
                        RegisterEvents_Presenter(false);
                        m_objViewPresenter = null;
                    }
                    m_objViewPresenter = value;
                    if (null != m_objViewPresenter)
                    {
                        RegisterEvents_Presenter(true);
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, CURRENT_METHOD, ex);
                }
            }
        }

        /// <summary>
        /// Set by m_ShowProcessing and cleared by m_HideProcessing, but only when those events have
        /// subscribers.
        /// </summary>
        internal bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
            }
        }

        /// <summary>
        /// ResetControl clears this flag; nothing in this class sets it to true.
        /// </summary>
        public bool IsViewAlreadyLoaded
        {
            get
            {
                return isViewAlreadyLoaded;
            }
            set
            {
                isViewAlreadyLoaded = value;
            }
        }

        #endregion

        #region "Events"

        // Delegate for ShowProcessing()
        public delegate void ShowProcessing();
        public event ShowProcessing OnShowProcessing;

        // Delegate for HideProcessing()
        public delegate void HideProcessing();
        public event HideProcessing OnHideProcessing;

        // Delegate for GetHighlightTokens()
        public delegate Dictionary<string, HighlightTokens[]> delegate_OnGetHighlightTokens();
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;

        // Delegate for GetHighlightedHtmlBody()
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;

        // Delegate for FileCreated()
        public delegate void FileCreated(string p_filePath);
        public event FileCreated OnFileCreated;

        // Delegate for RequestItem()
        public delegate object RequestItem(object p_itemID);
        public event RequestItem OnRequestItem;

        #endregion

        #region "this Functions"
        /// <summary>
        /// With IsSatrtImage set, the start image comes from the in-memory bitmap if there is one,
        /// otherwise from its file path, and is cached in MessageClass.StartImage. Otherwise the
        /// no-preview image is loaded from file once into MessageClass.PreviewImage. If neither
        /// source is available, the background is left as it is.
        /// </summary>
        public void SetNoPreviewImage()
        {
            if (MessageClass.IsSatrtImage)
            {
                if (null!= MessageClass.bit_Image_HomePage)
                {
                    // The first caller caches the bitmap and sets its own background
                    // unconditionally; later callers only fill an empty background.
                    if (null == MessageClass.StartImage)
                    {
                        MessageClass.StartImage = MessageClass.bit_Image_HomePage;
                        this.BackgroundImageLayout = ImageLayout.Stretch;
                        this.BackgroundImage = MessageClass.bit_Image_HomePage;
                    }
                    else
                    {
                        if (null == this.BackgroundImage)
                        {
                            this.BackgroundImage = MessageClass.StartImage;
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(MessageClass.str_Image_HomePageFilePath))
                {                   
                    // The file is read only while StartImage is null; every later view reuses the
                    // cached image instead of reading the file again.
                    if (null == MessageClass.StartImage)
                    {
                        MessageClass.StartImage = Image.FromFile(MessageClass.str_Image_HomePageFilePath);
                        this.BackgroundImageLayout = ImageLayout.Stretch;
                        this.BackgroundImage = MessageClass.StartImage;
                    }
                    else
                    {
                        if (null == this.BackgroundImage)
                        {
                            this.BackgroundImage = MessageClass.StartImage;
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(MessageClass.str_Image_NoPreviewAvailableFilePath))
                {
                    if (null == MessageClass.PreviewImage)
                    {
                        MessageClass.PreviewImage = Image.FromFile(MessageClass.str_Image_NoPreviewAvailableFilePath);
                        this.BackgroundImageLayout = ImageLayout.Stretch;
                        this.BackgroundImage = MessageClass.PreviewImage;
                    }
                    else
                    {
                        // Replacing a background that is the cached start image lets a view move
                        // from the start picture to the no-preview picture once start mode is off,
                        // while keeping any other background it already has.
                        if (null == this.BackgroundImage || this.BackgroundImage.Equals(MessageClass.StartImage))
                        {
                            this.BackgroundImage = MessageClass.PreviewImage;
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                    }
                }
            }
        }  
        /// <summary>
        /// Nothing happens without a presenter. Processing is shown before the request, and the
        /// matching hide happens in ObjViewPresenter_OnLoadViewDetails.
        /// </summary>
        internal void LoadView(object p_objectToView)
        {
            try
            {
                if (null != ObjViewPresenter)
                {
                    m_ShowProcessing();
                    ObjViewPresenter.GetViewDetails(p_objectToView);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadView", ex);
            }
        }

        /// <summary>
        /// Hook for subclasses to relabel their controls; it does nothing here.
        /// </summary>
        internal virtual void OnLanguageChanged()
        {
            try
            {

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
        }

        internal virtual void ResetControl()
        {
            try
            {
                this.isViewAlreadyLoaded = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        /// <summary>
        /// Returns null when no host subscribes to OnGetHighlightTokens.
        /// </summary>
        public Dictionary<string, HighlightTokens[]> GetHighlightToken()
        {
            Dictionary<string, HighlightTokens[]> returned = null;
            if (null != OnGetHighlightTokens)
            {
                returned = OnGetHighlightTokens();
            }
            return returned;
        }

        /// <summary>
        /// Called only from the ObjViewPresenter setter, which ensures the presenter is non-null.
        /// Overrides call this and then add their own presenter events, as CommentsView does.
        /// </summary>
        protected virtual void RegisterEvents_Presenter(bool p_register)
        {
            if (p_register)
            {
                ObjViewPresenter.OnLoadViewDetails += new ViewPresenter.LoadViewDetails(ObjViewPresenter_OnLoadViewDetails);
                ObjViewPresenter.OnGetHighlightedHtmlBody += new ViewPresenter.GetHighlightedHtmlBody(ObjViewPresenter_OnGetHighlightedHtmlBody);
                ObjViewPresenter.OnGetHighlightTokens += new ViewPresenter.delegate_OnGetHighlightTokens(ObjViewPresenter_OnGetHighlightTokens);
                ObjViewPresenter.OnFileCreated += ObjViewPresenter_OnFileCreated;
                ObjViewPresenter.OnRequestItem += ObjViewPresenter_OnRequestItem;
            }
            else
            {
                ObjViewPresenter.OnLoadViewDetails -= new ViewPresenter.LoadViewDetails(ObjViewPresenter_OnLoadViewDetails);
                ObjViewPresenter.OnGetHighlightedHtmlBody -= new ViewPresenter.GetHighlightedHtmlBody(ObjViewPresenter_OnGetHighlightedHtmlBody);
                ObjViewPresenter.OnGetHighlightTokens -= new ViewPresenter.delegate_OnGetHighlightTokens(ObjViewPresenter_OnGetHighlightTokens);
                ObjViewPresenter.OnFileCreated -= ObjViewPresenter_OnFileCreated;
                ObjViewPresenter.OnRequestItem -= ObjViewPresenter_OnRequestItem;
            }
        }

        // Delegate for for LoadViewDetail()
        internal delegate bool delegate_LoadView(object p_viewDetails);

        /// <summary>
        /// Off the UI thread, it calls itself again synchronously through Invoke and returns false
        /// to the caller, so the UI-thread result is discarded. On the UI thread, the finally block
        /// raises OnHideProcessing even when LoadViewDetails throws.
        /// </summary>
        protected bool ObjViewPresenter_OnLoadViewDetails(object p_viewDetails)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Wraps this same method so that Invoke can run it again on the control's
                    // thread with the same argument.
                    delegate_LoadView d = new delegate_LoadView(ObjViewPresenter_OnLoadViewDetails);
                    object[] args = new object[] { p_viewDetails };
                    this.Invoke(d, args);
                    return false;
                }
                else
                {
                    try
                    {
                        return LoadViewDetails(p_viewDetails);
                    }
                    finally
                    {
                        m_HideProcessing();
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnLoadViewDetails", ex);
            }
            return false;
        }

        /// <summary>
        /// Goes through the virtual m_OnRequestItem so that subclasses can answer item requests
        /// themselves.
        /// </summary>
        private object ObjViewPresenter_OnRequestItem( object p_itemID)
        {
            try
            {
                return m_OnRequestItem(p_itemID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnRequestItem", ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        /// <summary>
        /// Relays to the host; returns null when there is no subscriber or when the host throws.
        /// </summary>
        protected Dictionary<string, HighlightTokens[]> ObjViewPresenter_OnGetHighlightTokens()
        {
            try
            {
                if (null != OnGetHighlightTokens)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnGetHighlightTokens", ex);
            }
            return null;
        }

        /// <summary>
        /// The same relay for HTML bodies; null means no highlighted body was produced.
        /// </summary>
        protected string ObjViewPresenter_OnGetHighlightedHtmlBody(string p_HtmlBody)
        {
            try
            {
                if (null != OnGetHighlightedHtmlBody)
                {
                    return OnGetHighlightedHtmlBody(p_HtmlBody);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnGetHighlightedHtmlBody", ex);
            }
            finally
            {
                p_HtmlBody = null;
            }
            return null;
        }

        /// <summary>
        /// Tells the host the path of the created file; with no subscriber, the notice is dropped.
        /// </summary>
        protected void ObjViewPresenter_OnFileCreated(string p_filePath)
        {
            try
            {
                if (null != this.OnFileCreated)
                {
                    this.OnFileCreated(p_filePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "ObjViewPresenter_OnFileCreated", ex);
            }
            finally
            {
                p_filePath = null;
            }
        }

        /// <summary>
        /// By default the answer comes from the host's OnRequestItem handler, or is null.
        /// </summary>
        protected virtual object m_OnRequestItem(object p_itemID)
        {
            try
            {
                if (null != OnRequestItem)
                {
                    return OnRequestItem(p_itemID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_OnRequestItem", ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }
     

        /// <summary>
        /// IsBusy is set before the event, so handlers already see the view as busy.
        /// </summary>
        protected virtual void m_ShowProcessing()
        {
            try
            {
                if (null != OnShowProcessing)
                {
                    this.IsBusy = true;
                    OnShowProcessing();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_ShowProcessing", ex);
            }
        }

        /// <summary>
        /// IsBusy is cleared before notifying, so hide handlers already see the view as idle.
        /// </summary>
        protected virtual void m_HideProcessing()
        {
            try
            {
                if (null != OnHideProcessing)
                {
                    this.IsBusy = false;
                    OnHideProcessing();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_HideProcessing", ex);
            }
        }

        #endregion

        #region "Privates"
        /// <summary>
        /// Private to this class; subclasses such as CommentsView keep their own separate copy.
        /// </summary>
        private string CLASS_NAME;

        private ViewPresenter m_objViewPresenter;
        private bool isBusy;
        private bool isViewAlreadyLoaded;

        // Declare Component
        private IContainer components = null;

        #endregion

        #region "Class Dispose"
        /// <summary>
        /// Releases the designer components, then lets the base dispose the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Designer"
        /// <summary>
        /// The stretch layout here matches the layout SetNoPreviewImage applies whenever it sets a
        /// background image.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ViewUserControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
