using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.View;

namespace GalneVan.Widgets.BriroNex.TabControls
{
    partial class SysMailPreviewTabControl
    {
        #region Private Data Members

        private IContainer components = null;
        private TabPage                 tabPageMessageHeaderView;
        private MessageHeaderView       m_messageHeaderView;
        private TabPage                 tabPageMIMEView;
        private TabPage                 tabPageHTMLView;
        private TabPage                 tabPageRTFView;
        private MIMEView                m_mimeView;
        private HTMLView                m_htmlView;
        private RTFView                 m_rtfView;
        private TabPage                 tabPageAttachmentView;
        private AttachmentView          m_attachmentView;
        private TabPage                 tabPageEmailHopView;
        private EmailHopView            m_emailHopView;
        #endregion

        #region Private member Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageMessageHeaderView = new System.Windows.Forms.TabPage();
            this.m_messageHeaderView = new MessageHeaderView();
            this.tabPageMIMEView = new System.Windows.Forms.TabPage();
            this.m_mimeView = new MIMEView();
            this.tabPageHTMLView = new System.Windows.Forms.TabPage();
            this.m_htmlView = new HTMLView();
            this.tabPageRTFView = new System.Windows.Forms.TabPage();
            this.m_rtfView = new RTFView();
            this.tabPageAttachmentView = new System.Windows.Forms.TabPage();
            this.m_attachmentView = new AttachmentView();
            this.tabPageEmailHopView = new System.Windows.Forms.TabPage();
            this.m_emailHopView = new EmailHopView();
            this.m_tabControl.SuspendLayout();
            this.tabPageMessageHeaderView.SuspendLayout();
            this.tabPageMIMEView.SuspendLayout();
            this.tabPageHTMLView.SuspendLayout();
            this.tabPageRTFView.SuspendLayout();
            this.tabPageAttachmentView.SuspendLayout();
            this.tabPageEmailHopView.SuspendLayout();
            this.SuspendLayout();

            // 
            //  m_tabControl
            //
            this.m_tabControl.Controls.Add(this.tabPageMessageHeaderView);
            this.m_tabControl.Controls.Add(this.tabPageMIMEView);
            this.m_tabControl.Controls.Add(this.tabPageEmailHopView);
            this.m_tabControl.Controls.Add(this.tabPageHTMLView);            
            this.m_tabControl.Controls.Add(this.tabPageRTFView);            
            this.m_tabControl.Controls.Add(this.tabPageAttachmentView);            
            this.m_tabControl.Size = new System.Drawing.Size(1544, 684);          
            this.m_tabControl.Controls.SetChildIndex(this.tabPageAttachmentView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageRTFView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageHTMLView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageEmailHopView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageMIMEView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageMessageHeaderView, 0);

            // 
            // tabPageMessageHeaderView
            // 
            this.tabPageMessageHeaderView.Controls.Add(this.m_messageHeaderView);
            this.tabPageMessageHeaderView.Location = new System.Drawing.Point(4, 34);
            this.tabPageMessageHeaderView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMessageHeaderView.Name = "tabPageMessageHeaderView";
            this.tabPageMessageHeaderView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageMessageHeaderView.TabIndex = 3;
            this.tabPageMessageHeaderView.Text = "tabPageMessageHeaderView";
            this.tabPageMessageHeaderView.UseVisualStyleBackColor = true;

            // 
            // messageHeaderView
            // 
            this.m_messageHeaderView.BackColor = System.Drawing.Color.FromArgb(190,218,255);
            this.m_messageHeaderView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_messageHeaderView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_messageHeaderView.IsViewAlreadyLoaded = true;
            this.m_messageHeaderView.Location = new System.Drawing.Point(0, 0);
            this.m_messageHeaderView.Margin = new System.Windows.Forms.Padding(0);
            this.m_messageHeaderView.Name = "m_messageHeaderView";
            this.m_messageHeaderView.Size = new System.Drawing.Size(1536, 646);
            this.m_messageHeaderView.TabIndex = 0;
            this.m_messageHeaderView.ViewContainer = null;
            this.m_messageHeaderView.ViewParent = null;

            // 
            // tabPageMIMEView
            // 
            this.tabPageMIMEView.Controls.Add(this.m_mimeView);
            this.tabPageMIMEView.Location = new System.Drawing.Point(4, 34);
            this.tabPageMIMEView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMIMEView.Name = "tabPageMIMEView";
            this.tabPageMIMEView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageMIMEView.TabIndex = 4;
            this.tabPageMIMEView.Text = "tabPageMIMEView";
            this.tabPageMIMEView.UseVisualStyleBackColor = true;

            // 
            // m_mimeView
            // 
            this.m_mimeView.AutoScroll = true;
            this.m_mimeView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_mimeView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_mimeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mimeView.IsViewAlreadyLoaded = false;
            this.m_mimeView.Location = new System.Drawing.Point(0, 0);
            this.m_mimeView.Margin = new System.Windows.Forms.Padding(0);
            this.m_mimeView.Name = "m_mimeView";
            this.m_mimeView.Size = new System.Drawing.Size(1536, 646);
            this.m_mimeView.TabIndex = 0;
            this.m_mimeView.ViewContainer = null;
            this.m_mimeView.ViewParent = null;
            
            // 
            // tabPageHTMLView
            // 
            this.tabPageHTMLView.Controls.Add(this.m_htmlView);
            this.tabPageHTMLView.Location = new System.Drawing.Point(4, 34);
            this.tabPageHTMLView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageHTMLView.Name = "tabPageHTMLView";
            this.tabPageHTMLView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageHTMLView.TabIndex = 5;
            this.tabPageHTMLView.Text = "tabPageHTMLView";
            this.tabPageHTMLView.UseVisualStyleBackColor = true;

            // 
            // m_htmlView
            // 
            this.m_htmlView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_htmlView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_htmlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_htmlView.IsViewAlreadyLoaded = false;
            this.m_htmlView.Location = new System.Drawing.Point(0, 0);
            this.m_htmlView.Margin = new System.Windows.Forms.Padding(0);
            this.m_htmlView.Name = "m_htmlView";
            this.m_htmlView.Size = new System.Drawing.Size(1536, 646);
            this.m_htmlView.TabIndex = 0;
            this.m_htmlView.ViewContainer = null;
            this.m_htmlView.ViewParent = null;

            // 
            // tabPageRTFView
            // 
            this.tabPageRTFView.Controls.Add(this.m_rtfView);
            this.tabPageRTFView.Location = new System.Drawing.Point(4, 34);
            this.tabPageRTFView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageRTFView.Name = "tabPageRTFView";
            this.tabPageRTFView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageRTFView.TabIndex = 6;
            this.tabPageRTFView.Text = "tabPageRTFView";
            this.tabPageRTFView.UseVisualStyleBackColor = true;

            // 
            // m_rtfView
            // 
            this.m_rtfView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_rtfView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_rtfView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rtfView.IsViewAlreadyLoaded = false;
            this.m_rtfView.Location = new System.Drawing.Point(0, 0);
            this.m_rtfView.Margin = new System.Windows.Forms.Padding(0);
            this.m_rtfView.Name = "m_rtfView";
            this.m_rtfView.Size = new System.Drawing.Size(1536, 646);
            this.m_rtfView.TabIndex = 0;
            this.m_rtfView.ViewContainer = null;
            this.m_rtfView.ViewParent = null;

            // 
            // tabPageAttachmentView
            // 
            this.tabPageAttachmentView.Controls.Add(this.m_attachmentView);
            this.tabPageAttachmentView.Location = new System.Drawing.Point(4, 34);
            this.tabPageAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageAttachmentView.Name = "tabPageAttachmentView";
            this.tabPageAttachmentView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageAttachmentView.TabIndex = 7;
            this.tabPageAttachmentView.Text = "tabPageAttachmentView";
            this.tabPageAttachmentView.UseVisualStyleBackColor = true;

            // 
            // m_attachmentView
            // 
            this.m_attachmentView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_attachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_attachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_attachmentView.IsViewAlreadyLoaded = true;
            this.m_attachmentView.Location = new System.Drawing.Point(0, 0);
            this.m_attachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_attachmentView.Name = "m_attachmentView";
            this.m_attachmentView.Size = new System.Drawing.Size(1536, 646);
            this.m_attachmentView.TabIndex = 0;
            this.m_attachmentView.ViewContainer = null;
            this.m_attachmentView.ViewParent = null;

            this.tabPageEmailHopView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.tabPageEmailHopView.Controls.Add(this.m_emailHopView);
            this.tabPageEmailHopView.Location = new System.Drawing.Point(4, 34);
            this.tabPageEmailHopView.Name = "tabPageEmailHopView";
            this.tabPageEmailHopView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageEmailHopView.TabIndex = 8;
            this.tabPageEmailHopView.Text = "Email Hop View";
            this.tabPageEmailHopView.UseVisualStyleBackColor = true;
            // 
            // m_emailHopView
            // 
            this.m_emailHopView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_emailHopView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_emailHopView.IsViewAlreadyLoaded = false;
            this.m_emailHopView.Location = new System.Drawing.Point(0, 0);
            this.m_emailHopView.Margin = new System.Windows.Forms.Padding(0);
            this.m_emailHopView.Name = "m_emailHopView";
            this.m_emailHopView.Size = new System.Drawing.Size(1536, 646);
            this.m_emailHopView.TabIndex = 0;
            this.m_emailHopView.ViewContainer = null;
            this.m_emailHopView.ViewParent = null;                                  

            //
            // SysMailPreviewTabControl
            //
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "SysMailPreviewTabControl";
            this.Size = new System.Drawing.Size(1544, 684);
            this.Load += new System.EventHandler(SysMailPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageMessageHeaderView.ResumeLayout(false);
            this.tabPageMIMEView.ResumeLayout(false);
            this.tabPageHTMLView.ResumeLayout(false);
            this.tabPageRTFView.ResumeLayout(false);
            this.tabPageAttachmentView.ResumeLayout(false);
            this.tabPageEmailHopView.ResumeLayout(false);                                  
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
