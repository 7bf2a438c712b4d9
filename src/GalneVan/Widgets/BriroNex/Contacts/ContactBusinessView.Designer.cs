namespace GalneVan.Widgets.BriroNex.Contacts
{
    partial class ContactBusinessView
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
            this.tblContactBase = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutContactBase = new System.Windows.Forms.FlowLayoutPanel();
            this.tblContactBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblContactBase
            // 
            this.tblContactBase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tblContactBase.ColumnCount = 1;
            this.tblContactBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblContactBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblContactBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblContactBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblContactBase.Controls.Add(this.flowLayoutContactBase, 0, 0);
            this.tblContactBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblContactBase.Location = new System.Drawing.Point(0, 0);
            this.tblContactBase.Margin = new System.Windows.Forms.Padding(0);
            this.tblContactBase.Name = "tblContactBase";
            this.tblContactBase.RowCount = 1;
            this.tblContactBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblContactBase.Size = new System.Drawing.Size(869, 637);
            this.tblContactBase.TabIndex = 0;
            this.tblContactBase.Scroll += new System.Windows.Forms.ScrollEventHandler(this.flowLayoutContactBase_Scroll);
            // 
            // flowLayoutContactBase
            // 
            this.flowLayoutContactBase.AutoScroll = true;
            this.flowLayoutContactBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutContactBase.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutContactBase.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutContactBase.Name = "flowLayoutContactBase";
            this.flowLayoutContactBase.Size = new System.Drawing.Size(869, 637);
            this.flowLayoutContactBase.TabIndex = 0;
            this.flowLayoutContactBase.Scroll += new System.Windows.Forms.ScrollEventHandler(this.flowLayoutContactBase_Scroll);
            this.flowLayoutContactBase.MouseEnter += new System.EventHandler(this.flowLayoutContactBase_MouseEnter);
            // 
            // ContactBusinessView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblContactBase);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ContactBusinessView";
            this.Size = new System.Drawing.Size(869, 637);
            this.tblContactBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblContactBase;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutContactBase;
    }
}
