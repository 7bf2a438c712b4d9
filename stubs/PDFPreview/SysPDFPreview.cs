// Stand-in for SysPDFPreview of the maker's PDF preview library (MailExaminer.UserControls): it renders
// nothing, and shows the PDF's file name and size.
using System.IO;
using System.Windows.Forms;

namespace MailExaminer.UserControls
{
    public class SysPDFPreview : UserControl
    {
        private readonly Label m_label = new Label { Dock = DockStyle.Fill };
        private string m_fullPath;
        private byte[] m_fileByteArray;

        public SysPDFPreview()
        {
            Controls.Add(m_label);
        }

        public string FullPath
        {
            get { return m_fullPath; }
            set { m_fullPath = value; ShowFile(); }
        }

        public byte[] FileByteArray
        {
            get { return m_fileByteArray; }
            set { m_fileByteArray = value; ShowFile(); }
        }

        public string PreviewFolderPath { get; set; }
        public string PreviewFilePath { get; set; }
        public int CurrentViewedPage { get; set; }
        public int NumberOfPages { get; set; }

        private void ShowFile()
        {
            long size = m_fileByteArray != null ? m_fileByteArray.Length
                : File.Exists(m_fullPath) ? new FileInfo(m_fullPath).Length : 0;
            m_label.Text = Path.GetFileName(m_fullPath) + " (" + size + " bytes)";
        }
    }
}
