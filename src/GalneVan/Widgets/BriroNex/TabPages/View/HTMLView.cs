/*
 * Shows plain text in a read-only, multi-line, borderless text box that fills the control.
 * LoadViewDetails converts whatever object it receives to a string and shows it, or leaves the box
 * hidden when given null, while ResetControl hides and empties the box before running the base
 * reset. Errors in each step are logged and not thrown, so callers learn of a failed load only
 * through the false result.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    #region Imports
    using System;
    using System.Windows.Forms;
    using GalneVan.Widgets.BriroNex.TabPages.Presenter;
    using System.ComponentModel;
    #endregion

    /// <summary>
    /// Class for HTML View
    /// </summary>
    internal class HTMLView : ViewUserControl
    {
        private IContainer components;
        private TextBox txtHTMLView;

        #region Data Members
        /// <summary>
        /// Source name passed to every LogError call in this class, replaced by the runtime type
        /// name in the constructor.
        /// </summary>
        private string CLASS_NAME;
        #endregion Data Members

        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public HTMLView()
        {
            components = null;
            CLASS_NAME = "HTMLView";

            try
            {
                // Runtime type name, so a subclass logs under its own name rather than HTMLView.
                CLASS_NAME = Convert.ToString(GetType().Name);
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
        /// To CreatePresenter Object
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new HTMLViewPresenter();
            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", error);
            }
        }
        #region Public Method
        /// <summary>
        /// To show the given details as text
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            // Stays false for null input or when an exception is logged, so the caller can tell
            // whether text is on screen.
            bool blnLoadViewDetails = false;

            try
            {
                SetNoPreviewImage();
                // The box is hidden before anything else, so a null or failing load never leaves
                // the previous text showing.
                this.txtHTMLView.Visible = false;

                if (null == p_viewDetails) return blnLoadViewDetails;
                
                this.txtHTMLView.Visible = true;
                // Convert.ToString uses the object's ToString, so a string shows unchanged and any
                // other type shows its ToString form.
                txtHTMLView.Text = Convert.ToString(p_viewDetails);
                blnLoadViewDetails = true;
            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", error);
            }
            finally
            {
                // Only clears the local parameter; the caller's reference is unaffected.
                p_viewDetails = null;
            }

            return blnLoadViewDetails;
        }
        #endregion Public method

        #region Override Method
        /// <summary>
        /// To reset all Ux Controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                txtHTMLView.Visible = false;
                txtHTMLView.Text = String.Empty;
                // The base reset runs after the box is cleared; if clearing throws, the error is
                // logged and the base reset is skipped.
                base.ResetControl();
            }
            catch (Exception error)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", error);
            }
        }
        #endregion Override method

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtHTMLView = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtHTMLView
			// 
			this.txtHTMLView.BackColor = System.Drawing.Color.White;
			this.txtHTMLView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtHTMLView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHTMLView.Location = new System.Drawing.Point(0, 0);
			this.txtHTMLView.Margin = new System.Windows.Forms.Padding(0);
			this.txtHTMLView.Multiline = true;
			this.txtHTMLView.Name = "txtHTMLView";
			this.txtHTMLView.ReadOnly = true;
			this.txtHTMLView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHTMLView.Size = new System.Drawing.Size(150, 150);
			this.txtHTMLView.TabIndex = 1;
			// 
			// HTMLView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(190)), ((System.Byte)(218)), ((System.Byte)(255)));
			this.Controls.Add(this.txtHTMLView);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "HTMLView";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
