using GalneVan.Widgets.BriroNex.TabPages.View;
namespace GalneVan.Widgets.BriroNex.TabControls
{
    partial class SysContactPreviewTabControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.normalContactView1 = new GalneVan.Widgets.BriroNex.TabPages.View.NormalContactView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m_ContactPropertyView = new GalneVan.Widgets.BriroNex.TabPages.View.PropertiesView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.m_ObjAttachmentView = new GalneVan.Widgets.BriroNex.TabPages.View.AttachmentView();
            this.m_tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabPage1);
            this.m_tabControl.Controls.Add(this.tabPage2);
            this.m_tabControl.Controls.Add(this.tabPage3);
            this.m_tabControl.Size = new System.Drawing.Size(1544, 684);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.tabPage1.Controls.Add(this.normalContactView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 34);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(0, 0);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Text = "tabPage1";
            // 
            // normalContactView1
            // 
            this.normalContactView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.normalContactView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.normalContactView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.normalContactView1.IsViewAlreadyLoaded = true;
            this.normalContactView1.Location = new System.Drawing.Point(3, 3);
            this.normalContactView1.Margin = new System.Windows.Forms.Padding(0);
            this.normalContactView1.Name = "normalContactView1";
            this.normalContactView1.Size = new System.Drawing.Size(0, 0);
            this.normalContactView1.TabIndex = 2;
            this.normalContactView1.ViewContainer = null;
            this.normalContactView1.ViewParent = null;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.tabPage2.Controls.Add(this.m_ContactPropertyView);
            this.tabPage2.Location = new System.Drawing.Point(4, 34);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(0, 0);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Text = "tabPage2";
            // 
            // m_ContactPropertyView
            // 
            this.m_ContactPropertyView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_ContactPropertyView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ContactPropertyView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ContactPropertyView.IsViewAlreadyLoaded = true;
            this.m_ContactPropertyView.Location = new System.Drawing.Point(3, 3);
            this.m_ContactPropertyView.Margin = new System.Windows.Forms.Padding(0);
            this.m_ContactPropertyView.Name = "m_ContactPropertyView";
            this.m_ContactPropertyView.Size = new System.Drawing.Size(0, 0);
            this.m_ContactPropertyView.TabIndex = 0;
            this.m_ContactPropertyView.ViewContainer = null;
            this.m_ContactPropertyView.ViewParent = null;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.tabPage3.Controls.Add(this.m_ObjAttachmentView);
            this.tabPage3.Location = new System.Drawing.Point(4, 34);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(0, 0);
            this.tabPage3.TabIndex = 6;
            this.tabPage3.Text = "tabPage3";
            // 
            // m_ObjAttachmentView
            // 
            this.m_ObjAttachmentView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_ObjAttachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ObjAttachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ObjAttachmentView.IsViewAlreadyLoaded = true;
            this.m_ObjAttachmentView.Location = new System.Drawing.Point(3, 3);
            this.m_ObjAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_ObjAttachmentView.Name = "m_ObjAttachmentView";
            this.m_ObjAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.m_ObjAttachmentView.TabIndex = 0;
            this.m_ObjAttachmentView.ViewContainer = null;
            this.m_ObjAttachmentView.ViewParent = null;
            // 
            // SysContactPreviewTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SysContactPreviewTabControl";
            this.Size = new System.Drawing.Size(1544, 684);
            this.Load += new System.EventHandler(this.SysContactPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private AttachmentView m_ObjAttachmentView;
        private PropertiesView m_ContactPropertyView;
        private NormalContactView normalContactView1;
    }
}
