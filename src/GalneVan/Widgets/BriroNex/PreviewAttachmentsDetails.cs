/*
 * Holds the data used to preview an attachment: the message body as plain text, RTF and HTML, the
 * attachment's raw bytes, and flags, extension and path that describe the file. The class has no
 * logic of its own. Its constructor leaves every string empty, the byte array null and both flags
 * false, so callers can read the strings without null checks.
 */
#region Library Refrences

using System.Runtime.CompilerServices;

#endregion

#region Implementation Refrences

#endregion

namespace GalneVan.Widgets.BriroNex
{
    //Summary: This Class is holds the Attachment Details for Preview.

    internal class PreviewAttachmentsDetails
    {
        internal string Body;
        internal string RtfBody;
        internal string HtmlBody;
        /// <summary>
        /// Stays null until a caller sets it, so check it before reading.
        /// </summary>
        internal byte[] AttachmentFileByteArray;
        private bool m_isOfficeFile;
        /// <summary>
        /// Nothing ties this flag to the Office flag, so both can be true at once.
        /// </summary>
        private bool m_isPDFFile;
        private string m_fileExtension;
        private string m_filePath;

        public bool IsOfficeFile
        {
            // NoInlining stops the JIT from inlining these accessors, so every get and set runs as
            // a real call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return m_isOfficeFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_isOfficeFile = value; }
        }

        public bool IsPDFFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_isPDFFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_isPDFFile = value; }
        }

        public string FileExtension
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_fileExtension; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_fileExtension = value; }
        }

        public string FilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_filePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_filePath = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreviewAttachmentsDetails()
        {
            //Initilize all the Variables with default values.

            Body = string.Empty;
            RtfBody = string.Empty;
            HtmlBody = string.Empty;
            AttachmentFileByteArray = null;
            m_isOfficeFile = false;
            m_isPDFFile = false;

            IsOfficeFile = false; 
            IsPDFFile = false;
            // Extension and path start as empty strings, never null.
            FileExtension = string.Empty;
            FilePath = string.Empty;
            AttachmentFileByteArray = null;


        }
    }
}
