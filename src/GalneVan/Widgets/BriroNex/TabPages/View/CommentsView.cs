/*
 * Shows one editable comments box with a save button inside a tab page, and passes comments
 * between its presenter and the host. The base constructor creates a CommentsViewPresenter.
 * Assigning that presenter connects its request for comments to this view's OnGetComments event,
 * so the host answers the request. Details loaded by the presenter are turned into text and shown
 * in the box. Pressing the button raises OnSubmitComments with the box's text unless the box is
 * empty, and ResetControl hides and clears everything until the next load.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class CommentsView : ViewUserControl
    {
        /// <summary>
        /// The base constructor has already run createPresenter by this point, so the presenter
        /// exists before InitializeComponent builds the controls.
        /// </summary>
        public CommentsView()
        {
            components = null;
            CLASS_NAME = "CommentsView";
            try
            {
                // GetType().Name gives the concrete class name, and this value is also the prefix
                // of the resource key built in OnLanguageChanged.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }


        #region "Events"
        /// <summary>
        /// Raised by the save button, always with non-empty comment text.
        /// </summary>
        public delegate void SubmitComments(string p_strComment);
        public event SubmitComments OnSubmitComments;

        /// <summary>
        /// The host's handler supplies the text that is returned to the presenter; with several
        /// subscribers, the value returned by the last one is used.
        /// </summary>
        public delegate string GetComments();
        public event GetComments OnGetComments;
        #endregion


        /// <summary>
        /// Runs from the base constructor before this class's constructor body, so CLASS_NAME is
        /// still unassigned if this logs an error.
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new CommentsViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }


        /// <summary>
        /// Convert.ToString turns a null detail into an empty string, so a null load shows an empty
        /// box and still returns true; false comes only from a caught exception. Visibility is
        /// switched back on here because ResetControl hides the layout.
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool returned = false;
            string strComments = string.Empty;
            try
            {
                this.SetNoPreviewImage();
                strComments = Convert.ToString(p_viewDetails);

                tableLayoutPanel_Main.Visible = true;
                panel_Bottom.Visible = true;
                m_richTextBoxComments.Visible = true;

                if (!string.IsNullOrEmpty(strComments))
                {
                    m_richTextBoxComments.Text = strComments;
                }
                else
                {
                    m_richTextBoxComments.Text = "";
                }
                returned = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
                strComments = null;
            }
            return returned;
        }


        /// <summary>
        /// Hides the whole layout and empties the box, then lets the base clear the loaded flag so
        /// the next load is treated as fresh.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                if (null != m_richTextBoxComments)
                {
                    m_richTextBoxComments.Text = string.Empty;
                    m_richTextBoxComments.Visible = false;
                }
                if (null != panel_Bottom) panel_Bottom.Visible = false;
                tableLayoutPanel_Main.Visible = false;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        /// <summary>
        /// Base handlers are wired first. Removal with a new delegate instance still detaches the
        /// earlier one, because delegate equality compares target and method. The as-cast yields
        /// null for any presenter other than CommentsViewPresenter, and the resulting exception is
        /// logged.
        /// </summary>
        protected override void RegisterEvents_Presenter(bool p_register)
        {
            try
            {
                base.RegisterEvents_Presenter(p_register);
                if (p_register)
                {
                    (ObjViewPresenter as CommentsViewPresenter).OnGetComments += new CommentsViewPresenter.GetComments(CommentsView_OnGetComments);
                }
                else
                {
                    (ObjViewPresenter as CommentsViewPresenter).OnGetComments -= new CommentsViewPresenter.GetComments(CommentsView_OnGetComments);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_Presenter", ex);
            }
        }

        internal override void OnLanguageChanged()
        {
            string strKeyName = string.Empty;
            try
            {
                // Example: for this class the key becomes COMMENTSVIEW_BTNSUBMIT, and its value
                // replaces the designer's "Save" caption.
                strKeyName = CLASS_NAME + "_" + this.btnSubmit.Name;
                this.btnSubmit.Text = ResourceFetcher.GetStringValue(strKeyName.ToUpper());
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
            finally
            {
                strKeyName = null;
            }
        }

        /// <summary>
        /// Passes the presenter's request straight on to the host; returns null when nobody listens
        /// or the host throws.
        /// </summary>
        private string CommentsView_OnGetComments()
        {
            try
            {
                if (null != OnGetComments) return OnGetComments();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnGetComments", ex);
            }
            return null;
        }


        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box shows a warning and raises nothing.
                if (string.IsNullOrEmpty(m_richTextBoxComments.Text))
                {
                    UIGadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, ResourceFetcher.UTIL_MSG.UTIL_MSG_PLEASE_ADD_COMMENTS, UIGadgets.Choice.OK, UIGadgets.IconType.Warning);
                    return;
                }

                if (null != this.OnSubmitComments) OnSubmitComments(m_richTextBoxComments.Text);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "btnSubmit_Click", ex);
            }
        }

        #region "Privates"
        private string CLASS_NAME;
        #endregion

        #region "Designer"
        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.RichTextBox m_richTextBoxComments;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button btnSubmit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Two rows: the text box takes all the height except a fixed 33 pixel bottom strip that
        /// holds the right-anchored save button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentsView));
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.m_richTextBoxComments = new System.Windows.Forms.RichTextBox();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.m_richTextBoxComments, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Bottom, 0, 1);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(150, 150);
            this.tableLayoutPanel_Main.TabIndex = 1;
            // 
            // m_richTextBoxComments
            // 
            this.m_richTextBoxComments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_richTextBoxComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_richTextBoxComments.Location = new System.Drawing.Point(0, 0);
            this.m_richTextBoxComments.Margin = new System.Windows.Forms.Padding(0);
            this.m_richTextBoxComments.Name = "m_richTextBoxComments";
            this.m_richTextBoxComments.Size = new System.Drawing.Size(150, 117);
            this.m_richTextBoxComments.TabIndex = 0;
            this.m_richTextBoxComments.Text = "";
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Bottom.BackgroundImage")));
            this.panel_Bottom.Controls.Add(this.btnSubmit);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 117);
            this.panel_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(150, 33);
            this.panel_Bottom.TabIndex = 1;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubmit.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnSubmit.Location = new System.Drawing.Point(70, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 0;
            this.btnSubmit.Text = "Save";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // CommentsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CommentsView";
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
