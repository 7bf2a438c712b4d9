/*
 * Base for views that show text in a read-only, borderless RichTextBox that fills the control;
 * each subclass supplies its presenter and GetText. LoadViewDetails first puts up the no-preview
 * image and hides the box. It shows the box with the text, and returns true, only when GetText
 * gives non-empty text. Null or empty text, or an exception, which is logged, leaves the box
 * hidden and returns false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// A view that shows its details as read-only text.
    /// </summary>
    internal abstract class TextView : ViewUserControl
    {
        protected readonly RichTextBox m_txtView = new RichTextBox();

        protected TextView()
        {
            m_txtView.Dock = DockStyle.Fill;
            m_txtView.ReadOnly = true;
            m_txtView.BorderStyle = BorderStyle.None;
            m_txtView.BackColor = Color.White;
            m_txtView.Visible = false;
            this.Controls.Add(m_txtView);
        }

        /// <summary>The text to show for the details, or null when there is nothing to show.</summary>
        protected abstract string GetText(object p_viewDetails);

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            try
            {
                SetNoPreviewImage();
                m_txtView.Visible = false;
                string text = GetText(p_viewDetails);
                if (string.IsNullOrEmpty(text))
                    return false;
                m_txtView.Text = text;
                m_txtView.Visible = true;
                return true;
            }
            catch (Exception ex)
            {
                // GetType().Name logs under the concrete subclass, such as HexView.
                MainUserControl.LogError(GetType().Name, "LoadViewDetails", ex);
            }
            return false;
        }

        internal override void ResetControl()
        {
            m_txtView.Visible = false;
            m_txtView.Clear();
            base.ResetControl();
        }
    }
}
