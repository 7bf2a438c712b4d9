/*
 * Previews one attachment by choosing a viewer from the PreviewAttachmentsDetails it is given:
 * Office files open in a DSO Framer ActiveX control, PDFs in the SysPDFPreview control, and any
 * other path in a WebBrowser. The Framer and the browser are disposed and rebuilt on loads that
 * use them, so at most one of each sits in Controls, while the designer-built PDF control is only
 * shown or hidden. Before an Office file opens, workbooks in a running Excel whose folder equals
 * the preview folder are saved and closed, and if that throws, every process named EXCEL is
 * killed. The constructor can first register the Framer DLL with regsvr32.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    #region Imports
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Timers;
    using System.Windows.Forms;
    using AxDSOFramer;
    using DSOFramer;
    using Microsoft.Office.Interop.Excel;
    using GalneVan.Widgets.BriroNex.TabPages.Presenter;
    using Application = Microsoft.Office.Interop.Excel.Application;
    using Window = Microsoft.Office.Interop.Excel.Window;

    #endregion

    /// <summary>
    ///   Class for NormalAttachmentView
    /// </summary>
    public class NormalAttachmentView : ViewUserControl
    {
        /// <summary>
        /// Source name for every LogError call, replaced by the runtime type name in the
        /// constructor.
        /// </summary>
        private string CLASS_NAME;
        private NormalAttachmentViewPresenter m_objPresenter;
        /// <summary>
        /// Office viewer; null until an Office file is loaded and again after
        /// Remove_axFramerOfficePreview, so every other use checks for null first.
        /// </summary>
        private AxFramerControl m_axFramerOfficePreview;
        private IContainer components;
        /// <summary>
        /// Starts as the designer-built browser; loading a file that is neither Office nor PDF
        /// disposes it and stores a fresh one, which is why uses check for null.
        /// </summary>
        private WebBrowser m_webBrowserControl;
        /// <summary>
        /// Built once by the designer and then only shown, hidden or given a new file, never
        /// rebuilt.
        /// </summary>
        private MailExaminer.UserControls.SysPDFPreview m_sysPDFPreview;
        #region Constructor

        /// <summary>
        ///   <para>Default Constructor</para>
        /// </summary>
        public NormalAttachmentView()
        {
            CLASS_NAME = "NormalAttachmentView";
            m_axFramerOfficePreview = null;
            components = null;

            try
            {
                CLASS_NAME = Convert.ToString(GetType().Name);

                // Registration runs only when a DLL path is set; Registar_Dll swallows its own
                // failures, so construction continues either way.
                if (!String.IsNullOrEmpty(MessageClass.str_DSOFramerDllPath))
                    Registar_Dll(MessageClass.str_DSOFramerDllPath);

                InitializeComponent();
                Dock = DockStyle.Fill;

            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", error);
            }
        }
        #endregion Constructor

        /// <summary>
        ///   <para>To initialize the Presenter Class</para>
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new NormalAttachmentViewPresenter();
            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", error);
            }
        }

        #region Public method
        /// <summary>
        ///   <para>Load the Normal Attachment Preview</para>
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            // Set true once a non-null details object is handled, including the empty-path case;
            // stays false for null, a wrong type or a logged exception.
            bool blnLoadViewDetails = false;

            PreviewAttachmentsDetails objPreviewAttachmentsDetails = null;

            try
            {
                SetNoPreviewImage();

                // A non-null argument of any other type throws InvalidCastException here, which is
                // logged and gives false.
                objPreviewAttachmentsDetails = (PreviewAttachmentsDetails)p_viewDetails;

                if (objPreviewAttachmentsDetails != null)
                {
                    // With no file to show, the Framer is dropped and the other viewers hidden,
                    // yet the load still reports success.
                    if (String.IsNullOrEmpty(objPreviewAttachmentsDetails.FilePath))
                    {
                        Remove_axFramerOfficePreview();
                        m_sysPDFPreview.Visible = false;
                        if (null != m_webBrowserControl)
                            m_webBrowserControl.Visible = false;
                    }
                    else
                    {
                        if (objPreviewAttachmentsDetails.IsOfficeFile)
                        {
                            // A new Framer is built for every Office file, after the old one is
                            // removed from Controls and disposed.
                            Remove_axFramerOfficePreview();

                            m_axFramerOfficePreview = new AxFramerControl();
                            Controls.Add(m_axFramerOfficePreview);

                            m_axFramerOfficePreview.Dock = DockStyle.Fill;

                            // Called before Open, it saves and closes Excel workbooks in the
                            // preview folder, or kills the EXCEL processes if that attempt throws.
                            KillExcelOpenedWorkBook();

                            // Extensions are compared lower-cased, so .PPTX matches too;
                            // PowerPoint files keep the toolbars, Word and Excel files get none,
                            // and any other Office extension keeps the control's defaults. Errors
                            // while setting these are ignored so the file still opens.
                            if (Path.GetExtension(objPreviewAttachmentsDetails.FilePath).ToLower().Equals(".ppt")
                                || Path.GetExtension(objPreviewAttachmentsDetails.FilePath).ToLower().Equals
                                    (".pptx"))
                            {
                                try
                                {
                                    m_axFramerOfficePreview.Menubar = false;
                                    m_axFramerOfficePreview.MenuAccelerators = false;
                                    m_axFramerOfficePreview.Toolbars = true;
                                    m_axFramerOfficePreview.Titlebar = false;
                                    m_axFramerOfficePreview.ActivationPolicy =
                                        dsoActivationPolicy.dsoKeepUIActiveOnAppDeactive;
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else if (Path.GetExtension(objPreviewAttachmentsDetails.FilePath).ToLower().Equals(".doc")
                                || Path.GetExtension(objPreviewAttachmentsDetails.FilePath).ToLower().Equals
                                    (".docx") || Path.GetExtension(objPreviewAttachmentsDetails.FilePath).ToLower().
                                             Equals(".xls") ||
                                Path.GetExtension(objPreviewAttachmentsDetails.FilePath).ToLower().Equals(".xlsx"))
                            {
                                try
                                {
                                    m_axFramerOfficePreview.Menubar = false;
                                    m_axFramerOfficePreview.MenuAccelerators = false;
                                    m_axFramerOfficePreview.Toolbars = false;
                                    m_axFramerOfficePreview.Titlebar = false;
                                    m_axFramerOfficePreview.ActivationPolicy =
                                        dsoActivationPolicy.dsoKeepUIActiveOnAppDeactive;
                                }
                                catch (Exception)
                                {
                                }
                            }

                            m_sysPDFPreview.Visible = false;
                            if (null != m_webBrowserControl)
                                m_webBrowserControl.Visible = false;

                            m_axFramerOfficePreview.Visible = true;
                            m_axFramerOfficePreview.Dock = DockStyle.Fill;
                            // The viewers are switched before Open, so an exception from Open is
                            // logged with the Framer already visible and the others hidden.
                            m_axFramerOfficePreview.Open(objPreviewAttachmentsDetails.FilePath);
                        }
                        else if (objPreviewAttachmentsDetails.IsPDFFile)
                        {
                            // The PDF control gets the path, the preview folder and the file bytes
                            // and is made visible; the browser is only hidden, not disposed.
                            Remove_axFramerOfficePreview();
                            m_sysPDFPreview.FullPath = objPreviewAttachmentsDetails.FilePath;
                            m_sysPDFPreview.PreviewFolderPath = MessageClass.str_AppFilePreviewPath;
                            m_sysPDFPreview.FileByteArray = objPreviewAttachmentsDetails.AttachmentFileByteArray;
                            m_sysPDFPreview.Visible = true;
                            if (null != m_webBrowserControl)
                                m_webBrowserControl.Visible = false;
                        }
                        else
                        {
                            Remove_axFramerOfficePreview();
                            m_sysPDFPreview.Visible = false;

                            // The current browser, whether designer-built or from an earlier load,
                            // is removed and disposed, taking its Navigated handler with it.
                            if (null != m_webBrowserControl)
                            {
                                if (Controls.Contains(m_webBrowserControl))
                                    Controls.Remove(m_webBrowserControl);
                                m_webBrowserControl.Dispose();
                                m_webBrowserControl = null;
                            }

                            m_webBrowserControl = new WebBrowser();

                            m_webBrowserControl.Dock = DockStyle.Fill;
                            // webBrowser_Navigated refreshes once and then unhooks itself, so
                            // later navigations in this browser are not refreshed.
                            m_webBrowserControl.Navigated +=
                                new WebBrowserNavigatedEventHandler(webBrowser_Navigated);
                            m_webBrowserControl.ScriptErrorsSuppressed = true;
                            m_webBrowserControl.Visible = true;

                            Controls.Add(m_webBrowserControl);
                            m_webBrowserControl.Navigate(
                                objPreviewAttachmentsDetails.FilePath);
                        }
                    }
                    blnLoadViewDetails = true;
                }
                else
                {
                    // Null details: every existing viewer is hidden and the result stays false.
                    if (null != m_axFramerOfficePreview)
                        m_axFramerOfficePreview.Visible = false;

                    m_sysPDFPreview.Visible = false;

                    if (null != m_webBrowserControl)
                    {
                        m_webBrowserControl.Visible = false;
                        m_webBrowserControl.ScriptErrorsSuppressed = true;
                    }
                }
            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", error);
            }
            finally
            {
                objPreviewAttachmentsDetails = null;
            }

            return blnLoadViewDetails;
        }
        #endregion Public method

        #region Private Methods

        /// <summary>
        /// Handles the first Navigated event of a browser created in LoadViewDetails. Removing a
        /// new delegate works because delegates to the same method and target compare equal.
        /// </summary>
        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            string pstrProcedureName = "webBrowser_Body_Navigated";

            try
            {
                m_webBrowserControl.Refresh();
                m_webBrowserControl.Navigated -=
                    new WebBrowserNavigatedEventHandler(webBrowser_Navigated);
            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, pstrProcedureName, error);
            }
        }

        /// <summary>
        ///   <para>Remove the Office File Preview Control</para>
        /// </summary>
        private void Remove_axFramerOfficePreview()
        {
            // The Framer leaves Controls before it is disposed and the field is cleared, so a
            // second call does nothing. Only COMException is caught here; other exceptions reach
            // the caller's handler.
            try
            {
                if (null != m_axFramerOfficePreview)
                {
                    if (Controls.Contains(m_axFramerOfficePreview))
                        Controls.Remove(m_axFramerOfficePreview);
                    m_axFramerOfficePreview.Dispose();
                    m_axFramerOfficePreview = null;
                }
            }
            catch (COMException error)
            {
                MainUserControl.LogError(CLASS_NAME, "Remove_axFramerOfficePreview", error);
            }
        }

        /// <summary>
        /// Gets the running Excel instance, if there is one,
        /// so that workbooks left open by an earlier preview can be closed
        /// </summary>
        /// <returns>The running Excel application, or null</returns>
        public Microsoft.Office.Interop.Excel.Application TryGetExistingExcelApplication()
        {
            try
            {
                // GetActiveObject looks Excel up in the running object table and throws
                // COMException when none is registered, which becomes null here; other exception
                // types go to the caller.
                object objInstance = Marshal.GetActiveObject("Excel.Application");
                return (Application)objInstance;
            }
            catch (COMException)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Close only the workbooks that we have opened for previewing in DSO Framer
        /// </summary>
        public void KillExcelOpenedWorkBook()
        {
            try
            {
                Application instance = TryGetExistingExcelApplication();

                if (instance != null) //is an instance of Excel already running
                {
                    object objMissing = System.Reflection.Missing.Value;

                    //Implementing it in order to release the file
                    Workbooks objWorkBooks = instance.Workbooks;

                    GC.Collect();

                    foreach (Workbook objWorkBook in objWorkBooks)
                    {
                        string wbFullpath = objWorkBook.FullName;

                        // The folder is the text before the last backslash of FullName:
                        // C:\Preview\a.xlsx gives C:\Preview. A workbook with no backslash, such
                        // as an unsaved one named Book1, is skipped.
                        int separatorIndex = wbFullpath.LastIndexOf("\\");
                        if (separatorIndex < 0)
                            continue;

                        string wbPath = wbFullpath.Substring(0, separatorIndex);

                        // Plain string equality, so the folder must match str_AppFilePreviewPath
                        // exactly, case and trailing separator included.
                        if (wbPath.Equals(MessageClass.str_AppFilePreviewPath))
                        {
                            // SaveChanges true saves the workbook before closing it.
                            objWorkBook.Close(true, objMissing, objMissing);
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                // Any exception here, including one from Close or from walking the workbooks,
                // falls back to killing every EXCEL process.
                MainUserControl.LogError(CLASS_NAME, "KillExcelOpenedWorkBook", objException);
                KillExcelInstanceIfWorkBookZFailure();
            }
        }

        /// <summary>
        /// Kill the instance of the Excel Processes
        /// This is executed only if the attempt to close only its own workbooks fails
        /// </summary>
        public void KillExcelInstanceIfWorkBookZFailure()
        {
            try
            {
                // Names are matched exactly and case-sensitively against EXCEL, and each match is
                // killed whatever it has open; an exception from any Kill ends the loop and is
                // logged.
                Process[] objProcessArray = Process.GetProcesses();

                foreach (Process _process in objProcessArray)
                {
                    if (_process.ProcessName.ToString().Equals("EXCEL"))
                    {
                        _process.Kill();
                    }
                }
            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowAttachmentPreview", error);
            }
        }
        #endregion Private Methods

        /// <summary>
        ///   <para>Reset all Ux Controls</para>
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // Hides whichever viewers exist without disposing them, then runs the base reset;
                // a later LoadViewDetails decides which one shows again.
                if (null != m_axFramerOfficePreview)
                    m_axFramerOfficePreview.Visible = false;
                if (null != m_sysPDFPreview)
                    m_sysPDFPreview.Visible = false;
                if (null != m_webBrowserControl)
                    m_webBrowserControl.Visible = false;
                base.ResetControl();
            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", error);
            }
        }

        #region Dll Register

        internal void Registar_Dll(string filePath)
        {
            try
            {
                // The path is quoted after the silent switch, so C:\Lib\a.ocx becomes /s
                // "C:\Lib\a.ocx" and a path with spaces stays one argument.
                string param = "/s \"" + filePath + "\"";

                Process process = new Process();
                process.StartInfo.FileName = "regsvr32.exe";
                process.StartInfo.Arguments = param;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.Start();
                // WaitForExit blocks the constructor until regsvr32 ends, and the method returns
                // the same way whether registration succeeded or not.
                process.WaitForExit();

                process.Close();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        private void m_webBrowserControl_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
			// Wired by the designer to the first browser; on its first navigation it refreshes,
			// keeps script errors suppressed and unhooks itself.
			m_webBrowserControl.Refresh();
			m_webBrowserControl.ScriptErrorsSuppressed = true;			
			m_webBrowserControl.Navigated -=
				new WebBrowserNavigatedEventHandler(m_webBrowserControl_Navigated);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when set; the Framer and browser made at run time sit in
			// Controls, which the base Dispose disposes.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalneVan.Widgets.BriroNex.TabPages.View.NormalAttachmentView));
            this.m_sysPDFPreview = new MailExaminer.UserControls.SysPDFPreview();
			this.m_webBrowserControl = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// m_sysPDFPreview
			// 
			this.m_sysPDFPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(190)), ((System.Byte)(218)), ((System.Byte)(255)));
            this.m_sysPDFPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_sysPDFPreview.BackgroundImage")));
			this.m_sysPDFPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_sysPDFPreview.CurrentViewedPage = 1;
			this.m_sysPDFPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sysPDFPreview.FileByteArray = null;
			this.m_sysPDFPreview.FullPath = "";
			this.m_sysPDFPreview.Location = new System.Drawing.Point(0, 0);
			this.m_sysPDFPreview.Margin = new System.Windows.Forms.Padding(0);
            this.m_sysPDFPreview.Name = "m_sysPDFPreview";
            this.m_sysPDFPreview.NumberOfPages = 0;
			this.m_sysPDFPreview.PreviewFilePath = "";
            this.m_sysPDFPreview.PreviewFolderPath = null;
			this.m_sysPDFPreview.Size = new System.Drawing.Size(674, 480);
            this.m_sysPDFPreview.TabIndex = 3;
            this.m_sysPDFPreview.Visible = false;
			// 
			// m_webBrowserControl
			// 
			this.m_webBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_webBrowserControl.Location = new System.Drawing.Point(0, 0);
			this.m_webBrowserControl.Margin = new System.Windows.Forms.Padding(0);
			this.m_webBrowserControl.MinimumSize = new System.Drawing.Size(20, 20);
			this.m_webBrowserControl.Name = "m_webBrowserControl";
			this.m_webBrowserControl.ScriptErrorsSuppressed = true;
			this.m_webBrowserControl.Size = new System.Drawing.Size(674, 480);
			this.m_webBrowserControl.TabIndex = 2;
			this.m_webBrowserControl.Visible = false;
			this.m_webBrowserControl.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.m_webBrowserControl_Navigated);
			// 
			// NormalAttachmentView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(190)), ((System.Byte)(218)), ((System.Byte)(255)));
			this.Controls.Add(this.m_webBrowserControl);
            this.Controls.Add(this.m_sysPDFPreview);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "NormalAttachmentView";
			this.Size = new System.Drawing.Size(674, 480);
			this.ResumeLayout(false);

		}
		#endregion
    }
}
