/*
 * Process-wide mutable statics: paths, images, flags, the list of previewable extensions and
 * paging counts, which any code in the assembly can read or change, plus nested groups of constant
 * names. None of the paths are set in this class, and m_objSupportedPrevieFileExtention stays null
 * until AddSupportedExtension runs.
 */
using System.Collections;
using System.Drawing;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// Settings and state shared by all controls of the library.
    /// </summary>
    internal static class MessageClass
    {
        public static string CompanyName;
        public static string ProductName;
        public static string ProductVersion;
        public static string str_AppFilePreviewPath;
        public static string str_AppDestinationPath;
        public static string str_DSOFramerDllPath;
        public static string str_Image_HomePageFilePath;
        public static string str_Image_NoPreviewAvailableFilePath;
        public static Bitmap bit_Image_HomePage;
        public static Image StartImage;
        public static Image PreviewImage;
        public static bool IsSatrtImage;
        public static string m_AttachIconPathXML;
        public static ArrayList m_objSupportedPrevieFileExtention;
        /// <summary>
        /// The only setting given a value here besides the two counts below.
        /// </summary>
        public static Color m_tabPageBackColor = Color.White;

        /// <summary>Business cards laid out at once, and how many a scroll moves.</summary>
        public static int DefaultContactCount = 20;
        /// <summary>
        /// With the defaults, 20 cards are laid out at once and each scroll moves 10.
        /// </summary>
        public static int PageSize = 10;

        /// <summary>
        /// Lists the attachment extensions (upper case, with the dot) that the preview can show.
        /// </summary>
        public static void AddSupportedExtension()
        {
            // Each call replaces the list with a new one. ArrayList.Contains compares strings
            // case-sensitively, so a lookup must use this upper-case, dotted form: "report.pdf"
            // gives ".pdf" from Path.GetExtension and matches only as ".PDF".
            m_objSupportedPrevieFileExtention = new ArrayList(new string[] {
                ".TXT", ".RTF", ".PDF", ".DOC", ".DOCX", ".XLS", ".XLSX", ".PPT", ".PPTX", ".HTM", ".HTML",
                ".MHT", ".EML", ".XML", ".CSV", ".JPG", ".JPEG", ".GIF", ".PNG", ".BMP" });
        }

        internal static class constants
        {
            internal static class AttachmentsDTCols
            {
                /// <summary>
                /// Each value equals its constant's name, so the names can be used directly as
                /// DataTable column names.
                /// </summary>
                public const string SELECT_ALL = "SELECT_ALL";
                public const string ATTACHMENT_ICON = "ATTACHMENT_ICON";
                public const string ATTACHMENT_NAME = "ATTACHMENT_NAME";
                public const string MAIL_SUBJECT = "MAIL_SUBJECT";
                public const string EXTENSION = "EXTENSION";
                public const string SOURCE_FILE_NAME = "SOURCE_FILE_NAME";
                public const string ATTACHMENT_SIZE = "ATTACHMENT_SIZE";
                public const string Mail_ID_CLASS_OBJECT = "Mail_ID_CLASS_OBJECT";
                public const string ATTACHMENT_ID_CLASS_OBJECT = "ATTACHMENT_ID_CLASS_OBJECT";
            }
        }

        /// <summary>Names in the attachment category XML.</summary>
        internal static class Attachment
        {
            public const string Sub_Category = "Sub_Category";
            public const string DISPLAY_NAME = "DISPLAY_NAME";
        }
    }
}
