/*
 * Prepares a mail attachment for preview: it clears the preview folder, checks the attachment's
 * extension against the supported preview list, writes its bytes there under a name built from
 * "Attachment" plus the extension, and returns a PreviewAttachmentsDetails describing the result.
 * InitViewDetails is the entry point and calls WriteAttachmentArrayInFile, which relies on
 * DeletePreviewFiles, CalCulateFileNameAndExtention and WriteFile. Once a written file has a path,
 * CheckIsOfficeFile decides whether it is an Office document the local install can open:
 * IsFileOfTypeMSOffice filters by extension, GetOfficeComponentPath reads the Word, Excel and
 * PowerPoint install folders from the registry, and GetMSOfficeFileVersionAndType maps the
 * extension to a program and format generation. The registry result is kept in the static
 * OFFICEINSTALLED, shared by all instances and replaced on each such check.
 */
#region USING...

using System;
using System.Collections.Generic;
using System.IO;

using CDT.SysMessagingItems;
using Microsoft.Win32;
using log4net;
using log4net.Config;

#endregion

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// View presenter for attachments; InitViewDetails hands back a PreviewAttachmentsDetails
    /// object or null.
    /// </summary>
    internal class NormalAttachmentViewPresenter : ViewPresenter
    {
        #region DECLARATION...

        /// <summary>
        /// Source label for error logs; the constructor replaces the literal with the runtime type
        /// name, so subclasses log under their own name.
        /// </summary>
        private string CLASS_NAME;

        /// <summary>
        /// Generation of an installed Office program or of a file format; NONE means not found or
        /// not applicable. The 2003ORBELOW values also serve as the input that tells
        /// GetOfficeComponentPath which program to probe.
        /// </summary>
        internal enum OfficeComponent
        {
            NONE,
            WORD2003ORBELOW,
            WORD2007ORABOVE,
            EXCEL2003ORBELOW,
            EXCEL2007ORABOVE,
            PPT2003ORBELOW,
            PPT2007ORABOVE
        }

        /// <summary>
        /// Detected generation of Word, Excel and PowerPoint, each NONE when that program was not
        /// found in the registry.
        /// </summary>
        internal class OfficeComponentVersion
        {
            internal OfficeComponent word;
            internal OfficeComponent excel;
            internal OfficeComponent ppt;
            internal OfficeComponentVersion(OfficeComponent word, OfficeComponent excel, OfficeComponent ppt)
            {
                this.word = word;
                this.excel = excel;
                this.ppt = ppt;
            }
        }

        /// <summary>
        /// Last registry probe result, written by CheckIsOfficeFile before each Office check; being
        /// static, it is shared by all instances and stays null until the first file with an Office
        /// extension is checked.
        /// </summary>
        internal static OfficeComponentVersion OFFICEINSTALLED = null;

        

        #endregion DECLARATION...

        #region CONSTRUCTOR...

        public NormalAttachmentViewPresenter()
        {
            CLASS_NAME = "NormalAttachmentViewPresenter";

            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
        #endregion CONSTRUCTOR...
        #region METHOD DEFINITION...
        #region INTERNAL METHODS...

        #region METHOD INHERETED FROM ViewPresenter (Overriding)

        /// <summary>
        /// Casts the object to Attachment and returns the details built by
        /// WriteAttachmentArrayInFile, ignoring its boolean result: a null attachment gives null,
        /// an early rejection gives a details object with no path set, and a failed cast is logged
        /// and gives null.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            Attachment objAttachment = null;
            PreviewAttachmentsDetails attachmentDetails = null;
            try
            {
                objAttachment = (Attachment)p_objectToView;
                if (WriteAttachmentArrayInFile(objAttachment, out attachmentDetails))
                {
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                objAttachment = null;
            }
            return attachmentDetails;
        }
        #endregion METHOD INHERETED FROM ViewPresenter (Overriding)
        #region MSOFFICE RELATED METHODS...

        /// <summary>
        /// Reports whether the path's extension is in the fixed Office list, compared
        /// case-insensitively without the dot; for example report.DOCX yields DOCX, which matches
        /// docx. A null or empty path, or one with no extension, throws inside the try, is logged,
        /// and gives false.
        /// </summary>
        private bool IsFileOfTypeMSOffice(string FilePath)
        {
            bool boolReturn = false;
            // The same 22 extensions as the keys in GetMSOfficeFileVersionAndType, so any path
            // accepted here is also found there.
            string[] strOfficeExtensions = { "docx", "docm", "dotx", "dotm", "xlsx", "xlsm", "xltx", "xltm", "xlsb", "xlam", "xll", "pptx", "pptm", "potx", "potm", "ppam", "ppsx", "ppsm",
                                               "doc","xls", "csv","ppt"};
            string strFileExtension;
            try
            {
                if (string.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }

                strFileExtension = Path.GetExtension(FilePath);
                if (string.IsNullOrEmpty(strFileExtension))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }

                // Path.GetExtension keeps the leading dot (.docx), while the list entries have
                // none.
                strFileExtension = strFileExtension.TrimStart('.');
                for (int intCounter = 0; intCounter < strOfficeExtensions.Length; intCounter++)
                {
                    try
                    {
                        if (strOfficeExtensions[intCounter] != "")
                        {
                            if (strOfficeExtensions[intCounter].ToLower() == strFileExtension.ToLower())
                            {
                                boolReturn = true;
                                break;
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", Ex);
                    }
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", Ex);
            }

            return boolReturn;
        }

        /// <summary>
        /// Returns the installed generation of one Office program rather than a path. A 2003ORBELOW
        /// value picks the program; the App Paths key for its executable is read under
        /// HKEY_CURRENT_USER, then under HKEY_LOCAL_MACHINE if no folder was found, and the
        /// folder's last segment decides the generation. Any other input leaves the executable name
        /// empty and ends at NONE, since the final switch has no case for it.
        /// </summary>
        private OfficeComponent GetOfficeComponentPath(OfficeComponent p_officeComponent)
        {
            string strPath = string.Empty;
            string strExecFileName = string.Empty; ;
            try
            {
                switch (p_officeComponent)
                {
                    case OfficeComponent.WORD2003ORBELOW:
                        strExecFileName = "winword.exe";
                        break;
                    case OfficeComponent.EXCEL2003ORBELOW:
                        strExecFileName = "excel.exe";
                        break;
                    case OfficeComponent.PPT2003ORBELOW:
                        strExecFileName = "powerpnt.exe";
                        break;
                }
                RegistryKey rgs = Registry.CurrentUser;
                try
                {
                    // Opened read-only; a missing key gives null and leaves strPath empty. If the
                    // key has no Path value, GetValue returns null and ToString throws, which is
                    // logged and also leaves strPath empty.
                    rgs = rgs.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + strExecFileName, false);
                    if (rgs != null)
                    {
                        strPath = rgs.GetValue("Path").ToString();
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                }

                if (rgs != null) rgs.Close();
                // The machine-wide key is consulted only when the per-user key gave no folder.
                rgs = Registry.LocalMachine;
                if (string.IsNullOrEmpty(strPath))
                {
                    try
                    {
                        rgs = rgs.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + strExecFileName, false);
                        if (rgs != null)
                        {
                            strPath = rgs.GetValue("Path").ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }
                }
                if (rgs != null) rgs.Close();
            }
            catch (Exception ex)
            {
                // Any failure outside the inner handlers means the program is treated as not
                // installed.
                return OfficeComponent.NONE;
            }

            if (!string.IsNullOrEmpty(strPath))
            {
                string strVersionInPath = string.Empty;
                int intVersionInPath = 0;
                // The trailing backslash is removed so the last segment is the folder name itself;
                // for example ...\Office12\ becomes ...\Office12, whose last segment is Office12.
                strPath = strPath.TrimEnd('\\');
                if (strPath.LastIndexOf('\\') != -1)
                {
                    strVersionInPath = strPath.Substring(strPath.LastIndexOf('\\'));
                    strVersionInPath = strVersionInPath.Trim('\\');

                    // A folder named plain OFFICE carries no digits and is treated as 11, which is
                    // below the threshold of 12 and so maps to the 2003ORBELOW value.
                    if (strVersionInPath.ToUpper() == "OFFICE")
                        strVersionInPath = "11";
                    try
                    {
                        if (strVersionInPath.Length >= 2)
                        {
                            // Only the last two characters are parsed: Office12 gives 12, Office15
                            // gives 15. If they are not digits, Convert throws, the error is
                            // logged and the version stays 0; a segment shorter than two
                            // characters also stays 0, and both then map to 2003ORBELOW.
                            strVersionInPath = strVersionInPath.Substring(strVersionInPath.Length - 2);
                            intVersionInPath = Convert.ToInt32(strVersionInPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }

                    // A version of 12 or more gives the 2007ORABOVE value for the requested
                    // program, anything lower the 2003ORBELOW value.
                    switch (p_officeComponent)
                    {
                        case OfficeComponent.WORD2003ORBELOW:
                            if (intVersionInPath >= 12)
                                return OfficeComponent.WORD2007ORABOVE;
                            else
                                return OfficeComponent.WORD2003ORBELOW;

                        case OfficeComponent.EXCEL2003ORBELOW:
                            if (intVersionInPath >= 12)
                                return OfficeComponent.EXCEL2007ORABOVE;
                            else
                                return OfficeComponent.EXCEL2003ORBELOW;

                        case OfficeComponent.PPT2003ORBELOW:
                            if (intVersionInPath >= 12)
                                return OfficeComponent.PPT2007ORABOVE;
                            else
                                return OfficeComponent.PPT2003ORBELOW;
                    }
                }
            }
            return OfficeComponent.NONE;
        }

        /// <summary>
        /// What an Office extension implies: the program it belongs to and the generation of that
        /// program needed to open it.
        /// </summary>
        internal class MSOfficeFileDetails
        {
            internal string extension;
            internal MSOfficeFileType FileType;
            internal OfficeComponent OfficeVersion;
            internal MSOfficeFileDetails(string ext, MSOfficeFileType filetype, OfficeComponent officeVer)
            {
                extension = string.Empty;
                FileType = MSOfficeFileType.Word;
                OfficeVersion = OfficeComponent.EXCEL2007ORABOVE;

                extension = ext;
                FileType = filetype;
                OfficeVersion = officeVer;
            }
        }

        
        internal enum MSOfficeFileType
        {
            Word,
            Powerpoint,
            Excel,
            None
        }
        
        /// <summary>
        /// Looks up the extension, lowercased and without its dot, in a table rebuilt on every
        /// call, and returns its entry, or null when the extension is unknown or the path is empty
        /// or has no extension. For example Budget.XLS maps to Excel with EXCEL2003ORBELOW, and
        /// slides.pptm to Powerpoint with PPT2007ORABOVE.
        /// </summary>
        public MSOfficeFileDetails GetMSOfficeFileVersionAndType(string FilePath)
        {
            Dictionary<string, MSOfficeFileDetails> objOfficeExtVersion = new Dictionary<string, MSOfficeFileDetails>();
            MSOfficeFileDetails msofficeFileDetails = null;
            try
            {
                // Keys are lower case, so the lookup below lowercases the extension; adding a key
                // twice would throw and leave the table only partly filled.
                objOfficeExtVersion.Add("docx", new MSOfficeFileDetails("docx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                objOfficeExtVersion.Add("docm", new MSOfficeFileDetails("docm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                objOfficeExtVersion.Add("dotx", new MSOfficeFileDetails("dotx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                objOfficeExtVersion.Add("dotm", new MSOfficeFileDetails("dotm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));

                objOfficeExtVersion.Add("xlsx", new MSOfficeFileDetails("xlsx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                objOfficeExtVersion.Add("xlsm", new MSOfficeFileDetails("xlsm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                objOfficeExtVersion.Add("xltx", new MSOfficeFileDetails("xltx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                objOfficeExtVersion.Add("xltm", new MSOfficeFileDetails("xltm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                objOfficeExtVersion.Add("xlsb", new MSOfficeFileDetails("xlsb", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                objOfficeExtVersion.Add("xlam", new MSOfficeFileDetails("xlam", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                objOfficeExtVersion.Add("xll", new MSOfficeFileDetails("xll", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));

                objOfficeExtVersion.Add("pptx", new MSOfficeFileDetails("pptx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                objOfficeExtVersion.Add("pptm", new MSOfficeFileDetails("pptm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                objOfficeExtVersion.Add("potx", new MSOfficeFileDetails("potx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                objOfficeExtVersion.Add("potm", new MSOfficeFileDetails("potm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                objOfficeExtVersion.Add("ppam", new MSOfficeFileDetails("ppam", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                objOfficeExtVersion.Add("ppsx", new MSOfficeFileDetails("ppsx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                objOfficeExtVersion.Add("ppsm", new MSOfficeFileDetails("ppsm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));

                // These four older-format entries pass CheckIsOfficeFile whenever the matching
                // program is found at all, whatever its generation.
                objOfficeExtVersion.Add("doc", new MSOfficeFileDetails("doc", MSOfficeFileType.Word, OfficeComponent.WORD2003ORBELOW));
                objOfficeExtVersion.Add("ppt", new MSOfficeFileDetails("ppt", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2003ORBELOW));
                objOfficeExtVersion.Add("csv", new MSOfficeFileDetails("csv", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
                objOfficeExtVersion.Add("xls", new MSOfficeFileDetails("xls", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));

            }
            catch (Exception Ex)
            {
                // Both handlers in this method log under the label isMSOfficeFileOfVersion2007,
                // which is what to search for in the log.
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", Ex);
            }
            try
            {
                if (string.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }
                string strFileExtension = Path.GetExtension(FilePath);
                if (string.IsNullOrEmpty(strFileExtension))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }
                strFileExtension = strFileExtension.TrimStart('.');
                if (objOfficeExtVersion.ContainsKey(strFileExtension.ToLower()))
                {
                    msofficeFileDetails = objOfficeExtVersion[strFileExtension.ToLower()];
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", Ex);
            }
            return msofficeFileDetails;
        }


        /// <summary>
        /// Returns true when the file has an Office extension and the matching program is installed
        /// in a generation that can open it. Newer-format files (docx, xlsx, pptx and the like)
        /// need the 2007ORABOVE generation; older-format files (doc, xls, csv, ppt) are accepted
        /// with either. For example a .docx with Word found under an Office11 folder gives false,
        /// while a .xls with any detected Excel gives true. A non-Office extension or a program not
        /// found gives false.
        /// </summary>
        internal bool CheckIsOfficeFile(string p_filePath)
        {
            try
            {
                bool isOfficeFile = IsFileOfTypeMSOffice(p_filePath);

                if (isOfficeFile)
                {
                    bool is_WORD_ver_2007 = false;
                    bool is_EXCEL_ver_2007 = false;
                    bool is_PPT_ver_2007 = false;

                    // Probes the registry for all three programs on every Office file, not only
                    // the one needed, and replaces the shared OFFICEINSTALLED.
                    OFFICEINSTALLED = new OfficeComponentVersion(GetOfficeComponentPath(OfficeComponent.WORD2003ORBELOW), GetOfficeComponentPath(OfficeComponent.EXCEL2003ORBELOW), GetOfficeComponentPath(OfficeComponent.PPT2003ORBELOW));

                    MSOfficeFileDetails officeFile = GetMSOfficeFileVersionAndType(p_filePath);
                    // Not null once IsFileOfTypeMSOffice has returned true, because both methods
                    // use the same extension set.
                    if (officeFile != null)
                    {
                        if (officeFile.FileType == MSOfficeFileType.Word)
                        {
                            if (OFFICEINSTALLED.word != OfficeComponent.NONE)
                            {
                                // is_WORD_ver_2007 is true only when the detected Word is the
                                // newer generation.
                                if (OFFICEINSTALLED.word == OfficeComponent.WORD2007ORABOVE)
                                {
                                    is_WORD_ver_2007 = true;
                                }

                                if ( officeFile.OfficeVersion == OfficeComponent.WORD2007ORABOVE)
                                {
                                    if (is_WORD_ver_2007)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if ( officeFile.OfficeVersion == OfficeComponent.WORD2003ORBELOW)
                                {
                                    // Older-format Word files are accepted with either generation,
                                    // so both branches return true; the Excel and PowerPoint
                                    // branches below follow the same pattern.
                                    if (is_WORD_ver_2007)
                                    {
                                        return true;
                                    }
                                    else if (!is_WORD_ver_2007)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                                
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (officeFile.FileType == MSOfficeFileType.Excel)
                        {
                            if (OFFICEINSTALLED.excel != OfficeComponent.NONE)
                            {
                                if (OFFICEINSTALLED.excel == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    is_EXCEL_ver_2007 = true;
                                }

                                if ( officeFile.OfficeVersion == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    if (is_EXCEL_ver_2007)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if ( officeFile.OfficeVersion == OfficeComponent.EXCEL2003ORBELOW)
                                {
                                    if (is_EXCEL_ver_2007)
                                    {
                                        return true;
                                    }
                                    else if (!is_EXCEL_ver_2007)
                                    {
                                        return true;
                                    }
                                    return false;
                                }

                                return false;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (officeFile.FileType == MSOfficeFileType.Powerpoint)
                        {
                            if (OFFICEINSTALLED.ppt != OfficeComponent.NONE)
                            {
                                if (OFFICEINSTALLED.ppt == OfficeComponent.PPT2007ORABOVE)
                                {
                                    is_PPT_ver_2007 = true;
                                }

                                if (officeFile.OfficeVersion == OfficeComponent.PPT2007ORABOVE)
                                {
                                    if (is_PPT_ver_2007)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if ( officeFile.OfficeVersion == OfficeComponent.PPT2003ORBELOW)
                                {
                                    if (is_PPT_ver_2007)
                                    {
                                        return true;
                                    }
                                    else if (!is_PPT_ver_2007)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsOfficeFile", ex);
            }
            finally
            {
            }
            return true;
        }
        #endregion

        #region METHOD DEFINITION..

        /// <summary>
        /// Clears the preview folder, then writes the attachment there and fills
        /// p_attachmnetDetails with path, extension, PDF and Office flags. Returns false for a null
        /// attachment, a missing extension, an extension not in the supported list, an embedded
        /// attachment or a failed write. Returns true otherwise, including after a logged exception
        /// and when the attachment has no bytes and is neither .eml nor embedded, in which case
        /// nothing is written and the details carry no path.
        /// </summary>
        public bool WriteAttachmentArrayInFile(Attachment p_objAttachmentobj, out PreviewAttachmentsDetails p_attachmnetDetails)
        {
            string sourceFilePath = string.Empty;
            string strFileExtension = string.Empty;
            string destinationFlePath = string.Empty;
            bool isEmbedded = false;
            p_attachmnetDetails = null;
            try
            {
                //Delete Files from the Preview folder.
                this.DeletePreviewFiles();

                if (null != p_objAttachmentobj)
                {
                    p_attachmnetDetails = new PreviewAttachmentsDetails();
                    // The checks below compare against dotted forms such as .pdf and .eml, and the
                    // file name is "Attachment" followed directly by the extension, so the
                    // extension is expected to carry its dot, as Path.GetExtension returns it.
                    strFileExtension = p_objAttachmentobj.Extension;

                    if (string.IsNullOrEmpty(p_objAttachmentobj.FileName) || string.IsNullOrEmpty(p_objAttachmentobj.Extension))
                    {

                        // Without a file name or extension, the extension is taken from
                        // Attachment_Path, but only when bytes are present; otherwise the
                        // attachment is rejected.
                        if (p_objAttachmentobj.AsArray != null && !string.IsNullOrEmpty(p_objAttachmentobj.Attachment_Path))
                        {
                            strFileExtension = Path.GetExtension(p_objAttachmentobj.Attachment_Path);
                        }
                        else
                        {
                            return false;
                        }
                        if (string.IsNullOrEmpty(strFileExtension))
                            return false;
                    }

                    // The supported list is filled lazily on first use; the lookup is by the
                    // upper-cased extension, so .pdf is looked up as .PDF.
                    if (MessageClass.m_objSupportedPrevieFileExtention == null)
                    {
                        MessageClass.AddSupportedExtension();
                    }
                    // Unsupported extensions stop here, before any file is written.
                    if (!MessageClass.m_objSupportedPrevieFileExtention.Contains(strFileExtension.ToUpper()))
                    {
                        return false;
                    }
                    isEmbedded = p_objAttachmentobj.IsEmbeded;
                    // Fixed base name, so .pdf gives Attachment.pdf; because the folder is cleared
                    // first, a clash arises only when a file survives the clearing, for example
                    // one that could not be deleted.
                    string strNewFileName = "Attachment" + strFileExtension;
                    // Bytes, an .eml extension or the embedded flag lets the attachment into the
                    // write block; with none of them nothing is written and the method returns
                    // true.
                    if (p_objAttachmentobj.AsArray != null || strFileExtension.ToLower() == ".eml" || isEmbedded)
                    {
                        string strTempFilePath = string.Empty;
                        try
                        {
                            // Embedded attachments are not written; the method returns false for
                            // them.
                            if (!isEmbedded)
                            {
                                // The target sits directly in the preview folder, which
                                // DeletePreviewFiles emptied at the start.
                                destinationFlePath = Path.Combine(MessageClass.str_AppFilePreviewPath, strNewFileName);
                                if (File.Exists(destinationFlePath))
                                {
                                    try
                                    {
                                        string filename = strNewFileName.Substring(0, strNewFileName.LastIndexOf("."));
                                        string strFilePath = destinationFlePath.Substring(0, destinationFlePath.LastIndexOf("\\"));
                                        strFilePath += "\\";
                                        // In this branch .eml is switched to .mht before the name
                                        // is chosen, so the file becomes Attachment.mht, numbered
                                        // only if that also exists, and the recorded extension is
                                        // .mht.
                                        if (strFileExtension.ToLower().Equals(".eml"))
                                        {
                                            strFileExtension = ".mht";
                                        }
                                        // Fills strTempFilePath with the first free name: if
                                        // Attachment.pdf exists it tries Attachment0.pdf,
                                        // Attachment1.pdf and so on. strFilePath ends with a
                                        // backslash because the helper joins it to the name
                                        // directly.
                                        this.CalCulateFileNameAndExtention(ref filename, ref strFileExtension, strFilePath, ref strTempFilePath);
                                        if (strFileExtension.ToLower().Equals(".pdf"))
                                        {
                                            // PDFs are not written to disk; their bytes are handed
                                            // over in the details, and FilePath still receives the
                                            // computed name.
                                            p_attachmnetDetails.IsPDFFile = true;
                                            p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                        }
                                        else
                                        {
                                          if (!this.WriteFile(strTempFilePath, p_objAttachmentobj.AsArray))
                                              return false;
                                        }
                                        destinationFlePath = strTempFilePath;
                                    }
                                    catch (Exception exOverrite)
                                    {
                                        // On any failure while naming or writing, the temporary
                                        // path, possibly still empty, is passed to m_FileCreated,
                                        // and the method carries on with the unnumbered
                                        // destination path.
                                        this.m_FileCreated(strTempFilePath);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        if (strFileExtension.ToLower().Equals(".pdf"))
                                        {
                                            p_attachmnetDetails.IsPDFFile = true;
                                            p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                        }
                                        else
                                        {
                                            // Here an .eml is named after the attachment's own
                                            // file name with .mht, so note.eml becomes note.mht,
                                            // while strFileExtension stays .eml and FileExtension
                                            // records .eml in this branch.
                                            if (strFileExtension.ToLower().Equals(".eml"))
                                            {
                                                strNewFileName = Path.GetFileNameWithoutExtension(p_objAttachmentobj.FileName);
                                                strNewFileName += ".mht";
                                                destinationFlePath = Path.Combine(MessageClass.str_AppFilePreviewPath, strNewFileName);
                                            }
                                            if (!this.WriteFile(destinationFlePath, p_objAttachmentobj.AsArray))
                                                return false;
                                        }

                                    }
                                    catch (Exception exNewFile)
                                    {
                                        // Any exception from building the name rejects the
                                        // attachment; write errors already come back as false from
                                        // WriteFile.
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                            // Details are filled only on the non-embedded path; for a PDF the path
                            // names a file this method did not write.
                            p_attachmnetDetails.FilePath = destinationFlePath;
                            p_attachmnetDetails.FileExtension = strFileExtension;
                            // CheckIsOfficeFile judges by the extension of this path and the
                            // registry, not by the file contents, and refreshes OFFICEINSTALLED.
                            p_attachmnetDetails.IsOfficeFile = this.CheckIsOfficeFile(destinationFlePath);
                        }
                        catch (Exception Ex)
                        {
                            // Errors here are logged, and the method still returns true with
                            // whatever details were set so far.
                            MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", Ex);
                        }
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
            }
            return true;
        }

        /// <summary>
        /// Writes the bytes to the path, creating or overwriting the file, then passes the path to
        /// m_FileCreated. If either step throws, for example on a null array or an unwritable
        /// folder, it logs under the label WriteAttachmentArrayInFile and returns false.
        /// </summary>
        public bool WriteFile(string f_strMovedFilePath, byte[] p_byteFileArray)
        {
            try
            {
                File.WriteAllBytes(f_strMovedFilePath, p_byteFileArray);
                m_FileCreated(f_strMovedFilePath);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                return false;
            }
            finally
            {
                f_strMovedFilePath = string.Empty;
                p_byteFileArray = null;
            }

            return true;
        }

        private void CalCulateFilePathForPDFExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int i = 0;
            try
            {
                string newFileName = String.Empty;
                string numberedFileName = p_strfilename;
                newFileName = f_strOldFilePath;
                newFileName = newFileName + p_strfilename + p_strFileExtention;
                while (true)
                {
                    if (File.Exists(newFileName))
                    {
                        numberedFileName = p_strfilename;
                        numberedFileName = numberedFileName + i;
                        numberedFileName = numberedFileName + p_strFileExtention;
                        newFileName = f_strOldFilePath + numberedFileName;
                        i = i + 1;
                    }
                    else
                    {
                        break;
                    }
                }
                f_newFilePath = newFileName;
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Builds folder + name + extension and, while that file exists, retries with a counter
        /// starting at 0 appended to the name: with Attachment and .pdf it tries Attachment.pdf,
        /// then Attachment0.pdf, Attachment1.pdf, until one is free. f_strOldFilePath is joined
        /// directly, so it must end with a separator. The name and extension refs are left
        /// unchanged; on an exception nothing is assigned and f_newFilePath keeps its incoming
        /// value.
        /// </summary>
        private void CalCulateFileNameAndExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int i = 0;
            try
            {
                string newFileName = String.Empty;
                string numberedFileName = p_strfilename;
                newFileName = f_strOldFilePath;
                newFileName = newFileName + p_strfilename + p_strFileExtention;
                while (true)
                {

                    if (File.Exists(newFileName))
                    {
                        numberedFileName = p_strfilename;
                        numberedFileName = numberedFileName + i;
                        numberedFileName = numberedFileName + p_strFileExtention;
                        newFileName = f_strOldFilePath + numberedFileName;
                        i = i + 1;
                    }
                    else
                    {
                        break;
                    }

                }
                f_newFilePath = newFileName;
            }
            catch (Exception ex) { }
        }


        #region DELETE OPERATION

        /// <summary>
        /// DELETE ALL THE FILES FROM PREVIEW DIRECTORY.
        /// </summary>
        internal void DeletePreviewFiles()
        {
            try
            {
                if (System.IO.Directory.Exists(MessageClass.str_AppFilePreviewPath))
                {
                    // Only files directly in the folder are listed, so subfolders and their
                    // contents stay; a missing folder is skipped.
                    string[] FilesToDelete = System.IO.Directory.GetFiles(MessageClass.str_AppFilePreviewPath, "*.*");
                    DeleteFiles(FilesToDelete);
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeletePreviewFiles", Ex);
            }
        }
        /// <summary>
        /// DELETE THE GIVEN FILE IF IT EXISTS.
        /// </summary>
        internal void DeleteFile(string FilePath)
        {
            try
            {
                // Errors such as a locked or read-only file are logged rather than thrown.
                if (System.IO.File.Exists(FilePath))
                {
                    System.IO.File.Delete(FilePath);
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFile", Ex);
            }
        }

        /// <summary>
        /// Deletes each non-null path and ignores per-file errors, so one locked file does not stop
        /// the rest; a null or empty array does nothing.
        /// </summary>
        internal void DeleteFiles(string[] FilesPaths)
        {
            try
            {
                if (FilesPaths != null && FilesPaths.Length > 0)
                {
                    for (int Counter = 0; Counter < FilesPaths.Length; Counter++)
                    {
                        try
                        {
                            if (FilesPaths[Counter] != null)
                            {
                                System.IO.File.Delete(FilesPaths[Counter]);
                            }
                        }
                        catch (Exception Ex)
                        {
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFiles", Ex);
            }
        }

        #endregion

        #endregion METHOD DEFINITION..
        #endregion INTERNAL METHODS...
        #endregion METHOD DEFINITION...
    }
}
