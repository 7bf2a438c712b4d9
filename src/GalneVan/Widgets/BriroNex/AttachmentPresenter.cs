/*
 * Turns a list of mail attachment objects into clickable labels on a WinForms ToolStrip and passes
 * requests for an attachment's bytes outward. AddAttachments cleans each attachment's file name
 * and hands it, with the attachment ID, to AddAttachment. AddAttachment builds a label with a
 * shell-derived file-type icon and stores the ID in the label's Tag. Double-clicking a label
 * creates a MailControl, points its preview folder at a temp directory on the application's drive,
 * and subscribes a forwarding handler that raises this class's EventGetSelectedAttachmentData, so
 * whoever owns this presenter must subscribe to that event to supply content. The two static
 * settings are shared by every instance and decide whether labels are built at all and whether
 * double-click is wired.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CDT.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex
{
    class AttachmentPresenter
    {
        #region Member Variables
        /// <summary>
        /// Contains the name of the class
        /// </summary>
        private string CLASS_NAME;
        #endregion

        #region Public Delagates
        /// <summary>
        /// Signature a subscriber implements: given the value stored in a label's Tag, return that
        /// attachment's bytes.
        /// </summary>
        public delegate byte[] GetAttachmentData(object SelectedAttachmentID);
        /// <summary>
        /// Raised only from mailControlObj_EventGetSelectedAttachmentData; with no subscriber, that
        /// method returns null.
        /// </summary>
        public event GetAttachmentData EventGetSelectedAttachmentData;
        #endregion

        #region Public Properties

        /// <summary>
        /// Static, so one value applies to every instance; when it is Yes, AddAttachment wires the
        /// double-click preview handler onto each new label.
        /// </summary>
        public static CoreDataTree.UI.MailPreview.MailControl.PreviewAttachment m_attachPreview = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachment.Yes;


        /// <summary>
        /// Static theme switch; AddAttachment builds a label only for HyperLink, so any other value
        /// makes it add nothing to the strip.
        /// </summary>
        public static CoreDataTree.UI.MailPreview.MailControl.AttachmentUITheme m_attachmentTheme = CoreDataTree.UI.MailPreview.MailControl.AttachmentUITheme.HyperLink;

        #endregion

        #region Constructor
        /// <summary>
        /// Parameterless constructor of class.
        /// </summary>
        public AttachmentPresenter()
        {
            CLASS_NAME = "AttachmentPresenter";
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Walks the list in order and adds one label per non-null item; a null or empty list adds
        /// nothing. Each item has its own try block, so an item that fails is logged and skipped
        /// while the rest are still added. An item fails when, for example, its FileName is null
        /// (TrimEnd throws) or the element is not an Attachment.
        /// </summary>
        internal void AddAttachments(System.Collections.ArrayList ArrAttachmentObj, ref ToolStrip AttachmentToolStrip)
        {
            Attachment objAttachment = null;
            try
            {
                if (ArrAttachmentObj != null && ArrAttachmentObj.Count > 0)
                {
                    for (int itemIndex = 0; itemIndex < ArrAttachmentObj.Count; itemIndex++)
                    {
                        try
                        {
                            if (ArrAttachmentObj[itemIndex] != null)
                            {
                                string fileName = null;
                                objAttachment = (Attachment)ArrAttachmentObj[itemIndex];
                                // Strips trailing null characters and writes the result back onto
                                // the attachment object, so the caller's object is changed as
                                // well.
                                objAttachment.FileName = objAttachment.FileName.TrimEnd(new char[1] { '\0' });
                                if (objAttachment.IsEmbeded)
                                {
                                    string FileNameWOExt = objAttachment.FileName;
                                    FileNameWOExt = RemoveInvalidCharsFromFileName(FileNameWOExt);
                                    FileNameWOExt = objAttachment.FileName;
                                    FileNameWOExt = RemoveInvalidCharsFromFileName(FileNameWOExt);

                                    // An embedded item with no extension gets .eml appended after
                                    // sanitising, e.g. "Re: Hello" becomes "Re_ Hello.eml". The
                                    // suffix is added after the 250-character cut, so such names
                                    // can reach 254 characters.
                                    if (string.IsNullOrEmpty(objAttachment.Extension))
                                    {
                                        fileName = FileNameWOExt + ".eml";
                                    }
                                    else
                                    {
                                        // An embedded item that has an extension keeps its
                                        // sanitised name with nothing appended.
                                        fileName = FileNameWOExt;
                                    }
                                }
                                else
                                {
                                    fileName = objAttachment.FileName;
                                    fileName = RemoveInvalidCharsFromFileName(fileName);
                                }

                                // The attachment ID becomes the label's Tag; highlighting is
                                // always off on this path.
                                AddAttachment(fileName, objAttachment.Attachment_ID, false, System.Drawing.Color.Empty, ref AttachmentToolStrip);
                                objAttachment = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "AddAttachments", ex);
                        }
                    }//end for
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachments", ex);
            }
            finally
            {
                ArrAttachmentObj = null;
            }
        }

        /// <summary>
        /// Replaces every character that Path.GetInvalidFileNameChars reports with an underscore,
        /// then keeps at most the first 250 characters; e.g. "a/b?.txt" becomes "a_b_.txt". A null
        /// name throws here, and the caller's catch logs it.
        /// </summary>
        private string RemoveInvalidCharsFromFileName(string filename)
        {
            string strFinalfilename = filename;

            char[] invalids = System.IO.Path.GetInvalidFileNameChars();
            foreach (char invalid in invalids)
            {
                strFinalfilename = strFinalfilename.Replace(invalid, '_');
            }
            if (strFinalfilename.Length > 250)
            {
                strFinalfilename = strFinalfilename.Substring(0, 250);
            }
            return strFinalfilename;
        }


        /// <summary>
        /// Adds an attachment label to the attachment tool strip.
        /// </summary>
        /// <param name="Value">Attachment text</param>
        /// <param name="Tag">Attachment tag</param>
        /// <param name="blHighlight">Indicating whether to highlight attachment icon</param>
        /// <param name="p_objColor">Color used for highlighting</param>
        public void AddAttachment(string Value, Object Tag, bool blHighlight, System.Drawing.Color p_objColor, ref ToolStrip AttachmentToolStrip)
        {
            try
            {
                // Removes all trailing null characters from the display text; names coming from
                // AddAttachments are already trimmed, so there this changes nothing.
                if (Value.EndsWith("\0"))
                {
                    Value = Value.TrimEnd(new char[1] { '\0' });
                }

                #region theme = HyperLink
                if (m_attachmentTheme == CoreDataTree.UI.MailPreview.MailControl.AttachmentUITheme.HyperLink)
                {
                    ToolStripLabel hyperlinkLabel = new ToolStripLabel();
                    // Highlighted labels take the given colour; the others copy the strip's own
                    // colour.
                    if (blHighlight) hyperlinkLabel.BackColor = p_objColor;
                    else hyperlinkLabel.BackColor = AttachmentToolStrip.BackColor;
                    hyperlinkLabel.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    // Icons are looked up through an Icons folder beside the executing assembly,
                    // which GetIcon creates on demand; a null icon leaves the label as text only.
                    System.Drawing.Icon icon = GetIcon(Value, Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Icons\\");
                    if (icon != null) hyperlinkLabel.Image = icon.ToBitmap();
                    hyperlinkLabel.TextImageRelation = TextImageRelation.ImageBeforeText;
                    hyperlinkLabel.Text = Value;
                    hyperlinkLabel.AutoSize = true;
                    // The Tag carries the attachment ID, and the label itself is later the sender
                    // of the double-click.
                    hyperlinkLabel.Tag = Tag;
                    hyperlinkLabel.DoubleClickEnabled = true;

                    //Set to fill so wrap is automatic
                    hyperlinkLabel.Dock = DockStyle.Fill;
                    // The handler is attached only at creation time, so labels built while preview
                    // is off never react to double-click, even if the static setting changes
                    // later.
                    AttachmentToolStrip.Items.Add(hyperlinkLabel);
                    if (m_attachPreview == CoreDataTree.UI.MailPreview.MailControl.PreviewAttachment.Yes)
                    {
                        hyperlinkLabel.DoubleClick += new EventHandler(Attachment_DoubleClick);
                    }
                    hyperlinkLabel = null;
                }
                #endregion
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachment", ex);
            }
            finally
            {
                Tag = null;
            }
        }

        #endregion

        #region Private Events

        /// <summary>
        /// Contains the double click event for the attachments
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event object</param>
        private void Attachment_DoubleClick(Object sender, EventArgs e)
        {
            string CLASS_METHOD = "Attachment_DoubleClick";
            CoreDataTree.UI.MailPreview.MailControl mailControlObj = null;
            try
            {
                // Builds the preview folder on the root of the drive that holds the assembly; for
                // an assembly under C:\App\bin the root is C:\ and the folder is C:\temp. The
                // folder is created if missing and stored in a static field on MailControl, so
                // that path applies to every MailControl.
                string strOpenFilePath = Path.GetPathRoot(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                strOpenFilePath = strOpenFilePath + "temp";
                if (!Directory.Exists(strOpenFilePath)) System.IO.Directory.CreateDirectory(strOpenFilePath);
                CoreDataTree.UI.MailPreview.MailControl.m_strPreViewFolderPath = strOpenFilePath;

                // A new MailControl is made for each double-click. Removing the handler before
                // adding it keeps exactly one subscription, so each data request is forwarded
                // once.
                mailControlObj = new CoreDataTree.UI.MailPreview.MailControl();
                mailControlObj.EventGetSelectedAttachmentData -= new CoreDataTree.UI.MailPreview.MailControl.GetAttachmentData(mailControlObj_EventGetSelectedAttachmentData);
                mailControlObj.EventGetSelectedAttachmentData += new CoreDataTree.UI.MailPreview.MailControl.GetAttachmentData(mailControlObj_EventGetSelectedAttachmentData);
                // The clicked label is passed on as sender, so the MailControl receives the label
                // whose Tag holds the attachment ID.
                mailControlObj.AttachmentPreview_Click(sender, e);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, CLASS_METHOD, ex);
            }
            finally
            {
                mailControlObj = null;
            }
        }
        /// <summary>
        /// Bridges MailControl's data request to this class's own event. It returns whatever the
        /// subscriber returns, or null when there is no subscriber or the subscriber throws; a
        /// thrown exception is logged.
        /// </summary>
        internal byte[] mailControlObj_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            string CLASS_METHOD = "mailControlObj_EventGetSelectedAttachmentData";
            byte[] objContent = null;
            try
            {
                if (EventGetSelectedAttachmentData != null)
                    objContent = EventGetSelectedAttachmentData(SelectedAttachmentID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, CLASS_METHOD, ex);
            }
            return objContent;
        }

        /// <summary>
        /// Renames the attachment as necessary
        /// </summary>
        /// <param name="f_oldFileName">Initial File name</param>
        /// <param name="f_fileName">File name after conversion</param>
        /// <param name="p_previewFolderPath">Preview folder</param>
        private void RenameFileWithNewName(string f_oldFileName, ref string f_fileName, string p_previewFolderPath, string f_fileExtention)
        {
            int cnt = 0;
            string strNewFileName = string.Empty;
            try
            {
                // Tries suffixes 0, 1, 2 and so on until no file named
                // folder\name+suffix+extension exists; e.g. for report and .pdf with only
                // report0.pdf present, f_fileName becomes report1. The result carries no
                // extension, and the loop keeps going until it finds a free name.
                while (true)
                {
                    strNewFileName = f_oldFileName;
                    strNewFileName += cnt;
                    if (!File.Exists(p_previewFolderPath + "\\" + strNewFileName + f_fileExtention))
                    {
                        break;
                    }
                    cnt++;
                }
                f_fileName = strNewFileName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RenameFileWithNewName", ex);
            }
            finally
            {
                p_previewFolderPath = null;
                f_oldFileName = null;
                strNewFileName = null;
            }
        }

        /// <summary>
        /// Returns the mime icon
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="PathToStoreIcons">Path for storing</param>
        /// <returns></returns>
        private System.Drawing.Icon GetIcon(string fileName, string PathToStoreIcons)
        {
            Helper.SHFILEINFO shinfo = new Helper.SHFILEINFO();
            string Extension = null;
            SHGFI flags = SHGFI.Icon | SHGFI.SmallIcon;
            string strPathIconsFolder = PathToStoreIcons;
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(strPathIconsFolder);
            // The Icons folder and an empty placeholder file named Archiving.C are created on
            // first use. These steps run outside the try, so a failure here propagates to
            // AddAttachment's catch.
            if (!di.Exists) di.Create();
            if (!(new System.IO.FileInfo(strPathIconsFolder + "Archiving.C")).Exists)
            {
                System.IO.FileStream fs = (new System.IO.FileInfo(strPathIconsFolder + "Archiving.C")).Create();
                fs.Close();
            }
            try
            {
                // The extension is everything from the last dot onward, e.g. report.final.pdf
                // gives .pdf; a name without a dot uses "." alone.
                if (fileName.Contains("."))
                {
                    Extension = fileName.Substring(fileName.LastIndexOf('.'));
                }
                else
                {
                    Extension = ".";
                }
                // Copies the placeholder to an empty file with the same extension, once per
                // extension, because the shell lookup works from an existing path; a copy left
                // from an earlier call is reused.
                if (!File.Exists(strPathIconsFolder + "Archiving" + Extension))
                {
                    File.Copy(strPathIconsFolder + "Archiving.C", strPathIconsFolder + "Archiving" + Extension);
                }
                // Asks the shell for the small icon of that placeholder file, which fills
                // shinfo.hIcon. The returned value is not used, and any failure in this block is
                // swallowed, leaving shinfo at its defaults.
                IntPtr index = Helper.SHGetFileInfo(strPathIconsFolder + "Archiving" + Extension,
                    0, out shinfo, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shinfo), flags);
            }
            catch (Exception)
            {
            }
            try
            {
                System.Drawing.Icon icon;
                // Clones the icon so the returned object does not depend on the native handle
                // destroyed on the next line. When no icon was obtained, hIcon is zero, FromHandle
                // throws, and null is returned.
                icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shinfo.hIcon).Clone();
                Helper.DestroyIcon(shinfo.hIcon);

                return icon;
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
