using GalneVan.Tools.SysDataGridView;
namespace GalneVan.Widgets.BriroNex
{
    partial class ContactsViewUserControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactsViewUserControl));
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.sysDataGridViewContacts = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridViewContacts)).BeginInit();
            this.panel_Section.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.sysDataGridViewContacts, 0, 1);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Section, 0, 0);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(448, 377);
            this.tableLayoutPanel_Main.TabIndex = 0;
            // 
            // sysDataGridViewContacts
            // 
            this.sysDataGridViewContacts.AllowUserToAddRows = false;
            this.sysDataGridViewContacts.AllowUserToDeleteRows = false;
            this.sysDataGridViewContacts.AllowUserToResizeRows = false;
            this.sysDataGridViewContacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridViewContacts.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridViewContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sysDataGridViewContacts.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(234)))), ((int)(((byte)(253)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridViewContacts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.sysDataGridViewContacts.ColumnHeadersHeight = 18;
            this.sysDataGridViewContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.sysDataGridViewContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridViewContacts.EnableHeadersVisualStyles = false;
            this.sysDataGridViewContacts.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.sysDataGridViewContacts.Location = new System.Drawing.Point(0, 26);
            this.sysDataGridViewContacts.Margin = new System.Windows.Forms.Padding(0);
            this.sysDataGridViewContacts.Name = "sysDataGridViewContacts";
            this.sysDataGridViewContacts.PagingSize = 0;
            this.sysDataGridViewContacts.ReadOnly = true;
            this.sysDataGridViewContacts.RowHeadersVisible = false;
            this.sysDataGridViewContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridViewContacts.Size = new System.Drawing.Size(448, 351);
            this.sysDataGridViewContacts.TabIndex = 2;
            this.sysDataGridViewContacts.VirtualMode = true;
            this.sysDataGridViewContacts.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridViewContacts_RowEnter);
            this.sysDataGridViewContacts.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.sysDataGridViewContacts_ColumnHeaderMouseClick);
            this.sysDataGridViewContacts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sysDataGridViewContacts_MouseClick);
            this.sysDataGridViewContacts.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.sysDataGridViewContacts_RowsAdded);
            this.sysDataGridViewContacts.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.sysDataGridViewContacts_CellPainting);
            this.sysDataGridViewContacts.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridViewContacts_CellClick);
            // 
            // panel_Section
            // 
            this.panel_Section.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(234)))), ((int)(((byte)(253)))));
            this.panel_Section.Controls.Add(this.label_SectionName);
            this.panel_Section.Controls.Add(this.pictureBox_SectionIcon);
            this.panel_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Section.Location = new System.Drawing.Point(0, 0);
            this.panel_Section.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new System.Drawing.Size(448, 26);
            this.panel_Section.TabIndex = 0;
            // 
            // label_SectionName
            // 
            this.label_SectionName.AutoSize = true;
            this.label_SectionName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(80)))), ((int)(((byte)(138)))));
            this.label_SectionName.Location = new System.Drawing.Point(29, 2);
            this.label_SectionName.Margin = new System.Windows.Forms.Padding(0);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(76, 21);
            this.label_SectionName.TabIndex = 2;
            this.label_SectionName.Text = "Contacts";
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_SectionIcon.Image")));
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(6, 1);
            this.pictureBox_SectionIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(24, 22);
            this.pictureBox_SectionIcon.TabIndex = 1;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // ContactsViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = CLASS_NAME;
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.ContactsViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridViewContacts)).EndInit();
            this.panel_Section.ResumeLayout(false);
            this.panel_Section.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private System.Windows.Forms.Label label_SectionName;
        private SysDataGridView sysDataGridViewContacts;
    }
}
