namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    partial class NormalMailView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CoreDataTree.UI.MailPreview.MailControl m_mailControl;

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

        private void InitializeComponent()
        {
            this.m_mailControl = new CoreDataTree.UI.MailPreview.MailControl();
            this.SuspendLayout();
            // 
            // m_mailControl
            // 
            this.m_mailControl.AttachmentTheme = CoreDataTree.UI.MailPreview.MailControl.AttachmentUITheme.SystemTheme;
            this.m_mailControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.m_mailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mailControl.Location = new System.Drawing.Point(0, 0);
            this.m_mailControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_mailControl.Name = "m_mailControl";
            this.m_mailControl.ShowAttachmentPreview = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachment.None;
            this.m_mailControl.ShowAttachmentPreviewInControl = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachmentInControl.None;
            this.m_mailControl.Size = new System.Drawing.Size(537, 454);
            this.m_mailControl.TabIndex = 0;
            // 
            // NormalMailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_mailControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NormalMailView";
            this.Size = new System.Drawing.Size(537, 454);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
