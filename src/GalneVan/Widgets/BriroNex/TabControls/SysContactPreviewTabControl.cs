/*
 * Configures a tab control for previewing contacts. It installs a contact tab presenter, gives the
 * properties view a contact property presenter, and decides which tabs are shown. Each Show method
 * first calls ClearAllTabs and then enables tabs by view name through SetTabVisiblity. On Load,
 * ShowTabs applies m_TabsVisibility, a default TabsVisibilityDetails instance that this class
 * never changes.
 */
using System;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using CDT.MessagingHelper;
using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    public partial class SysContactPreviewTabControl : SysPreviewTabControl
    {
        private string CLASS_NAME = "SysContactPreviewTabControl";

        /// <summary>
        /// Default-constructed settings applied at Load. Which tabs appear depends on the defaults
        /// of TabsVisibilityDetails.
        /// </summary>
        private TabsVisibilityDetails m_TabsVisibility = new TabsVisibilityDetails();

        ///<summary>
        /// Constructor 
        ///</summary>
        public SysContactPreviewTabControl()
        {
            // InitializeComponent must run first, because init dereferences m_ContactPropertyView,
            // which InitializeComponent creates.
            InitializeComponent();
            init();
        }

        private void init()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                ObjTabControlPresenter = new SysContactPreviewTabControlPresenter();
                m_ContactPropertyView.ObjViewPresenter = new ContactPropertyViewPresenter();
                // If any step above throws, the remaining steps are skipped and only a log entry
                // records it.
                initTabPages();

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "init", ex);
            }
        }

        /// <summary>
        /// this method shows all the tabs added to the control
        /// </summary>
        public void ShowAllContactTabs()
        {
            // ClearAllTabs runs before the three SetTabVisiblity calls, so those calls start from
            // a cleared set of tabs.
            ClearAllTabs();
            SetTabVisiblity(normalContactView1.Name, true);
            SetTabVisiblity(m_ContactPropertyView.Name, true);
            SetTabVisiblity(m_ObjAttachmentView.Name, true);
        }
        /// <summary>
        /// this method shows all the tabs added to the control together with the comments tab
        /// </summary>
        public void ShowAllContactTabsWithComments()
        {
            ClearAllTabs();
            SetTabVisiblity(normalContactView1.Name, true);
            SetTabVisiblity(m_ContactPropertyView.Name, true);
            SetTabVisiblity(m_ObjAttachmentView.Name, true);
            // Differs from ShowAllContactTabs only by also enabling m_commentsView, which is not
            // declared in this class.
            SetTabVisiblity(m_commentsView.Name, true);
        }
        /// <summary>
        /// This method is used to show only some tabs , which are passed as an argument
        /// </summary>
        /// <param name="p_TabsVisibility">Contains the visibility of each tab</param>
        public void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                //Clear all the tabs
                ClearAllTabs();
                // Each flag in p_TabsVisibility maps to one view through its Name, so mail tabs
                // can be shown here as well as contact tabs. A null argument throws at this line
                // after the tabs were already cleared, and the error is logged.
                SetTabVisiblity(m_normalMailView.Name, p_TabsVisibility.NormalMailView);
                SetTabVisiblity(m_hexView.Name, p_TabsVisibility.HexView);
                SetTabVisiblity(m_mailPropertiesView.Name, p_TabsVisibility.MailPropertiesView);
                SetTabVisiblity(m_ObjAttachmentView.Name, p_TabsVisibility.AttachmentView);
                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);
                SetTabVisiblity(normalContactView1.Name, p_TabsVisibility.ContactView);
                SetTabVisiblity(m_ContactPropertyView.Name, p_TabsVisibility.ContactPropertyView);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", ex);
            }
        }
        /// <summary>
        /// Load handler wired up in InitializeComponent. It applies the default visibility settings
        /// once the control loads.
        /// </summary>
        private void SysContactPreviewTabControl_Load(object sender, EventArgs e)
        {
            string methodName = "SysContactPreviewTabControl_Load";
            try
            {
                ShowTabs(m_TabsVisibility);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, methodName, ex);
            }
        }
    }
}
