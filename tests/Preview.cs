using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.TabPages.View;
using Xunit;

namespace GalneVan.Widgets.BriroNex.Tests
{
    /// <summary>A preview tab control in a window, set up and answered as a host does.</summary>
    internal sealed class Preview : IDisposable
    {
        public readonly SysPreviewTabControl Control;
        /// <summary>
        /// Each preview gets its own folder.
        /// </summary>
        public readonly string Folder = Fixtures.NewFolder();
        public readonly string PreviewFolder;
        public readonly List<object> RequestedIDs = new List<object>();
        public readonly List<string> Submitted = new List<string>();
        private readonly Ui m_ui;

        public Preview(SysPreviewTabControl p_control, Func<object, object> p_answer, object p_item)
        {
            Control = p_control;
            PreviewFolder = Directory.CreateDirectory(Path.Combine(Folder, "preview")).FullName;
            // These paths are static and shared by every control, so they are set before the item
            // is given to the control.
            SysPreviewTabControl.PreviewFolderPath = PreviewFolder;
            SysPreviewTabControl.AppDestinationPath = Path.Combine(Folder, "eml");
            // Every ID the control asks for is recorded before it is answered through p_answer.
            Control.OnRequestItem += id => { RequestedIDs.Add(id); return p_answer(id); };
            Control.OnGetComments += () => "first comment";
            Control.OnSubmitComments += text => Submitted.Add(text);
            m_ui = new Ui(Control);
            Control.SetObjectToView(p_item);
            // The first tab loads in the background; another chosen meanwhile would write the same .eml at once.
            if (p_item != null)
                Show((ViewUserControl)Control.m_tabControl.TabPages[0].Controls[0]);
        }

        /// <summary>The mail preview of the test message, with the changes a test makes to it or the control first.</summary>
        public static Preview OfMail(out Mail p_mail, Action<SysMailPreviewTabControl> p_setUp = null, Action<Mail> p_mailSetUp = null)
        {
            string folder;
            // The test receives the same object, so changes made by p_mailSetUp are visible to it.
            Mail mail = p_mail = Fixtures.MailFromEml(Fixtures.HtmlEml, out folder);
            SysMailPreviewTabControl control = new SysMailPreviewTabControl();
            // Each preview starts with a new visibility set, which p_setUp may replace.
            control.TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails();
            if (p_setUp != null)
                p_setUp(control);
            // The mail is changed after the control is set up but before SetObjectToView reads it.
            if (p_mailSetUp != null)
                p_mailSetUp(mail);
            return new Preview(control, id => mail.Attachments.Cast<Attachment>().FirstOrDefault(a => a.Attachment_ID.Equals(id)), mail);
        }

        public T View<T>() where T : ViewUserControl
        {
            // Only views placed directly on a tab page count. The first one found is returned.
            return Ui.All<T>(Control.m_tabControl).First(v => v.Parent is TabPage);
        }

        /// <summary>Selects the tab of the view and waits until it has loaded.</summary>
        public T Show<T>(T p_view) where T : ViewUserControl
        {
            // Selecting the tab starts the view's load. The wait fails the test after the
            // time-out.
            Control.m_tabControl.SelectedTab = (TabPage)p_view.Parent;
            Assert.True(Ui.WaitFor(() => p_view.IsViewAlreadyLoaded && !p_view.IsBusy));
            return p_view;
        }

        public static string Text(Control p_view)
        {
            // Only visible text boxes and labels are joined with newlines, so hidden rows such as
            // a hidden BCC line drop out.
            return string.Join("\n", Ui.All<Control>(p_view).Where(c => c.Visible && (c is TextBoxBase || c is Label)).Select(c => c.Text));
        }

        public void Dispose()
        {
            m_ui.Dispose();
        }
    }

}
