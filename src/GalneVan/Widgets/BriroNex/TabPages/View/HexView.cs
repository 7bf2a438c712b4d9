/*
 * Renders a file as a hex dump: the details become a path, the whole file is read into memory, and
 * each 16-byte row becomes an eight-digit hex offset, the bytes in two-digit hex and their
 * printable ASCII forms. A missing file gives null and an empty file an empty string, and TextView
 * treats both as nothing to show.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Shows the bytes of the file its presenter names as a hex dump: offset, sixteen bytes in hex, the same bytes as characters.
    /// </summary>
    internal class HexView : TextView
    {
        public HexView()
        {
            m_txtView.WordWrap = false;
            m_txtView.Font = new Font(FontFamily.GenericMonospace, 9F);
        }

        protected override void createPresenter()
        {
            ObjViewPresenter = new HexViewPresenter();
        }

        protected override string GetText(object p_viewDetails)
        {
            string filePath = Convert.ToString(p_viewDetails);
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                return null;
            byte[] bytes = File.ReadAllBytes(filePath);
            StringBuilder dump = new StringBuilder();
            for (int offset = 0; offset < bytes.Length; offset += 16)
            {
                int count = Math.Min(16, bytes.Length - offset);
                dump.Append(offset.ToString("X8")).Append("  ");
                for (int i = 0; i < 16; i++)
                    dump.Append(i < count ? bytes[offset + i].ToString("X2") + " " : "   ");
                dump.Append(' ');
                for (int i = 0; i < count; i++)
                {
                    char c = (char)bytes[offset + i];
                    dump.Append(c >= ' ' && c < 0x7F ? c : '.');
                }
                dump.AppendLine();
            }
            return dump.ToString();
        }
    }
}
