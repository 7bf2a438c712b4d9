namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    partial class MIMEView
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
            this.txtMIMEView = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // txtMIMEView
            // 
            this.txtMIMEView.BackColor = System.Drawing.Color.White;
            this.txtMIMEView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMIMEView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMIMEView.Location = new System.Drawing.Point(0, 0);
            this.txtMIMEView.Margin = new System.Windows.Forms.Padding(0);
            this.txtMIMEView.Name = "txtMIMEView";
            this.txtMIMEView.ReadOnly = true;
            this.txtMIMEView.Size = new System.Drawing.Size(150, 150);
            this.txtMIMEView.TabIndex = 0;
            this.txtMIMEView.Text = "";
            // 
            // MIMEView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.txtMIMEView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MIMEView";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox txtMIMEView;
    }
}
