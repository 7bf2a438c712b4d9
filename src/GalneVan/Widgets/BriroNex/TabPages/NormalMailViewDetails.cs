/*
 * Collects what the normal mail view displays: an ordered list of header rows, one body and an
 * ordered list of attachments, each held in a small nested record of public fields. The Add
 * methods build those records from their arguments. Header and attachment calls append in call
 * order and keep duplicates, while the body call overwrites, so only its last call counts.
 */
using System.Collections.Generic;
using System.Drawing;
using CoreDataTree.UI.MailPreview;

namespace GalneVan.Widgets.BriroNex.TabPages
{
    /// <summary>
    /// Base of the details a presenter hands to its view.
    /// </summary>
    internal class ViewDetails
    {
    }

    /// <summary>
    /// What the normal mail view shows: header rows, the body and the attachments.
    /// </summary>
    internal class NormalMailViewDetails : ViewDetails
    {
        internal class MailHeaderDetails
        {
            public MailControl.AttributeName Attribute;
            public string Value;
            public HighlightTokens[] HighlightTokensArray;
        }

        internal class BodyDetails
        {
            public MailControl.BodyType BodyType;
            public string Value;
            public HighlightTokens[] HighlightTokensArray;
        }

        internal class AttachmentDetails
        {
            public string AttachmentName;
            /// <summary>
            /// Per-attachment payload that is stored and handed on as is.
            /// </summary>
            public object Tag;
            public bool IsHighlighted;
            public Color HighlightColor;
        }

        /// <summary>
        /// The list reference is fixed but its contents are not; rows reach the view in the order
        /// AddHeaderDetails was called.
        /// </summary>
        public readonly List<MailHeaderDetails> HeaderDetailsList = new List<MailHeaderDetails>();
        /// <summary>
        /// Stays null until AddBodyDetails runs.
        /// </summary>
        public BodyDetails Body;
        public readonly List<AttachmentDetails> AttachmentDetailsList = new List<AttachmentDetails>();

        public void AddHeaderDetails(MailControl.AttributeName p_attribute, string p_value, HighlightTokens[] p_tokens)
        {
            HeaderDetailsList.Add(new MailHeaderDetails { Attribute = p_attribute, Value = p_value, HighlightTokensArray = p_tokens });
        }

        public void AddBodyDetails(string p_value, MailControl.BodyType p_bodyType, HighlightTokens[] p_tokens)
        {
            Body = new BodyDetails { BodyType = p_bodyType, Value = p_value, HighlightTokensArray = p_tokens };
        }

        public void AddAttachmentDetails(string p_name, object p_tag, bool p_isHighlighted, Color p_highlightColor)
        {
            AttachmentDetailsList.Add(new AttachmentDetails { AttachmentName = p_name, Tag = p_tag, IsHighlighted = p_isHighlighted, HighlightColor = p_highlightColor });
        }
    }
}
