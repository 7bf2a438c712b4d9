/*
 * Builds the attachment grid for a mail-like item and supplies the items it previews.
 * InitViewDetails reads the item's Attachments list by reflection and loads the
 * extension-to-category map through Common. It then gets a grid with columns from Common and hands
 * it to insertRows, which adds one row per attachment. Before that loop, insertRows rebuilds the
 * category/icon table and fills it from an encrypted XML file, so each row can look up an icon
 * file by the category of its extension. GetItems later turns an attachment ID from the grid back
 * into an item through the request delegate. Failures are logged and leave the grid with whatever
 * rows were already added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.IO;

using CDT.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;
using CDT.MailExaminerCommon;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class AttachmentViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Overwritten with the runtime type name in the constructor. Because the field is static,
        /// the type of the most recently built instance sets it for all instances.
        /// </summary>
        private static String CLASS_NAME = "HexViewPresenter";
        /// <summary>
        /// Holds Category (lowercased display name), IconPath and ImageIndex columns. It is rebuilt
        /// on every insertRows call.
        /// </summary>
        DataTable m_dtCategoryAndIcon = null;
        /// <summary>
        /// Maps each extension to its category. It is filled by Common in InitViewDetails and read
        /// by insertRows; it is passed by ref, so Common may replace the instance.
        /// </summary>
        Dictionary<String, String> m_objExtWithCategory = null;

        public AttachmentViewPresenter()
            : base()
        {
            try
            {
                CLASS_NAME = Convert.ToString(GetType().Name);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }

        #region "Overridden Methods"

        /// <summary>
        /// Returns the filled grid as an object, or null when the item has no attachments or
        /// anything fails. Any object with an ArrayList property named Attachments is accepted. A
        /// null argument or a missing property throws inside the try, is logged, and gives null.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            Common objCommon = null;
            SysDataGridView sysDGV = null;
            ArrayList Attachments = null;

            try
            {
                Type ItemsType = p_objectToView.GetType();

                PropertyInfo attachInfo = ItemsType.GetProperty("Attachments");
                Attachments = (ArrayList)attachInfo.GetValue(p_objectToView, null);


                if (null != p_objectToView && null != Attachments && Attachments.Count > 0)
                {

                    objCommon = new Common();
                    // Must run before insertRows, which looks up every attachment's extension in
                    // this map.
                    objCommon.LoadFileExtensionsAndTheirCategory(ref m_objExtWithCategory);
                    sysDGV = objCommon.AddColumnsToAttachmentViewTabDataGrid();
                    // sysDGV is filled in place, so the method's return value is not needed here.
                    insertRows(p_objectToView, ref sysDGV);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, exp);
            }
            finally
            {
                p_objectToView = null;
            }
            return sysDGV;
        }

        /// <summary>
        /// Adds one grid row per attachment. Each attachment has its own try, so one bad entry is
        /// logged and the loop goes on. Cells set before a failure stay in the row that was already
        /// added.
        /// </summary>
        private SysDataGridView insertRows(object ItemObj, ref SysDataGridView sysDGV)
        {
            string funcName = "insertRows";
            string strFileName = null;
            string FileExt=null;
            int FileSize = 0;

            string strMailSubject = null;
            ArrayList objAttachmentsList = null;
            byte[] img = null;
            PropertyInfo propInfo = null;

            try
            {
                Type TypeOfItemObj = ItemObj.GetType();
                propInfo = TypeOfItemObj.GetProperty("Attachments");
                objAttachmentsList = (ArrayList)propInfo.GetValue(ItemObj, null);

                // The subject is read by reflection like Attachments, and the same value is
                // written into every row.
                propInfo = TypeOfItemObj.GetProperty("Subject");
                strMailSubject = Convert.ToString(propInfo.GetValue(ItemObj, null));

                Attachment attach = null;


                //insert new rows
                if (null != objAttachmentsList && objAttachmentsList.Count > 0)
                {
                    // Order matters here: the table must exist before
                    // LoadAttachmentCategoryAndIcon adds rows to it.
                    GetBlankCategoryIconDataTable();
                    LoadAttachmentCategoryAndIcon(MessageClass.m_AttachIconPathXML);

                    for (int i = 0; i < objAttachmentsList.Count; i++)
                    {
                        try
                        {
                            attach = (Attachment)objAttachmentsList[i];

                            // A zero size becomes 1, so the size column never shows 0.
                            FileSize = (Convert.ToInt32(attach.FileSize) == 0) ? 1 : attach.FileSize;

                            strFileName = attach.FileName;
                            // Embedded items always get .eml appended to the name, because false
                            // turns off the existing-extension check. An embedded Mail with no
                            // name takes its subject instead, and its Size replaces the
                            // attachment's size.
                            if (attach.IsEmbeded)
                            {
                                strFileName = InitializeFileName(strFileName, false);

                                Mail objMail = null;
                                // Compares the full type name as text, so only the exact Mail type
                                // matches, not a subtype.
                                if (null != attach.EmbeddedMessage && attach.EmbeddedMessage.GetType().ToString().ToLower().Equals("cdt.sysmessagingitems.mail"))
                                    objMail = (Mail)attach.EmbeddedMessage;
                                if (null != objMail)
                                {
                                    if (String.IsNullOrEmpty(strFileName))
                                    {
                                        strFileName = objMail.Subject;
                                        strFileName = InitializeFileName(strFileName, false);
                                    }

                                    FileSize = (objMail.Size == 0) ? 1 : objMail.Size;

                                    objMail = null;
                                }
                            }

                            FileExt = GetExtensionForEmbededFile(attach.IsEmbeded, attach.Extension);                            

                            // Unknown or missing extensions fall back to the key other. An icon is
                            // looked up only if other is itself in the map.
                            if (String.IsNullOrEmpty(FileExt) || !m_objExtWithCategory.ContainsKey(FileExt.ToLower()))
                            {
                                FileExt = "other";
                            }

                            if (m_objExtWithCategory.ContainsKey(FileExt.ToLower()))
                                img = GetCategoryIconImage(m_objExtWithCategory[FileExt.ToLower()]);

                            int rowIndex = sysDGV.Rows.Add();

                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.SELECT_ALL].Value = false;
                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON].Value = img;
                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].Value = strFileName;
                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT].Value = strMailSubject;
                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.EXTENSION].Value = FileExt;
                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME].Value = "";
                            // Size is shown in whole KB, rounded down with a floor of 1. For
                            // example, 500 bytes gives 1, and 3000 bytes gives 2 (3000/1024 = 2).
                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE].Value = (FileSize / 1024 == 0) ? 1 : (FileSize / 1024);
                            // The item ID and the full attachment ID are stored per row.
                            // AttachmentView reads ATTACHMENT_ID_CLASS_OBJECT back to fetch the
                            // item for preview.
                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT].Value = attach.Attachment_ID.m_objItemID;
                            sysDGV.Rows[rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value = attach.Attachment_ID;

                            attach = null;
                        }
                        catch (Exception exp)
                        {
                            MainUserControl.LogError(CLASS_NAME, funcName, exp);
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, funcName, exp);
            }

            return sysDGV;

        }

        /// <summary>
        /// Asks the host for the item behind an attachment ID through m_OnRequestItem. Returns null
        /// if the call throws.
        /// </summary>
        internal object GetItems(object p_objAttachID)
        {
            string funcName = "GetItems";
            object objItem = null;

            try
            {
                objItem = m_OnRequestItem(p_objAttachID);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, funcName, exp);
            }

            return objItem;
        }

        #endregion "Overridden Methods"

        #region "Local Methods"

        /// <summary>
        /// Returns the icon file bytes of the first table row whose Category matches the argument.
        /// No match, or a file that cannot be read, gives null. Single quotes are doubled so a name
        /// containing one stays a valid DataTable filter, and a null category searches for the
        /// empty string.
        /// </summary>
        internal byte[] GetCategoryIconImage(String Category)
        {
            byte[] img = null;

            try
            {
                DataRow[] foundRow = m_dtCategoryAndIcon.Select("Category='" + (Category ?? String.Empty).Replace("'", "''") + "'");

                if (null != foundRow && foundRow.Length > 0)
                {
                    if (null != foundRow[0])
                    {
                        img = File.ReadAllBytes(Convert.ToString(foundRow[0]["IconPath"]));
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, exp);
            }

            return img;
        }

        /// <summary>
        /// Decrypts the category file with FileProtection and adds rows to m_dtCategoryAndIcon,
        /// which GetBlankCategoryIconDataTable must have created first. A missing file, empty
        /// content or a document without Category tags leaves the table empty; the missing-file and
        /// no-tag cases are also logged.
        /// </summary>
        internal void LoadAttachmentCategoryAndIcon(String CategoryXmlFilePath)
        {
            FileProtection objFileProtection = null;
            XmlDocument objXmlDocument = null;
            XmlNodeList AttachmentCategorys = null;

            try
            {
                if (File.Exists(CategoryXmlFilePath))
                {
                    objFileProtection = new FileProtection();
                    String xmlContent = objFileProtection.DecryptXMLFile(CategoryXmlFilePath);

                    if (!String.IsNullOrEmpty(xmlContent))
                    {
                        objXmlDocument = new XmlDocument();
                        // With no resolver set, LoadXml fetches no external DTDs or entities.
                        objXmlDocument.XmlResolver = null;
                        objXmlDocument.LoadXml(xmlContent);

                        AttachmentCategorys = objXmlDocument.GetElementsByTagName("Category");
                        if (null == AttachmentCategorys || AttachmentCategorys.Count == 0)
                        {
                            throw new Exception("Tag Category could not be found in Category Xml File");
                        }

                        // Each child of a Category adds one row. A child named Sub_Category adds
                        // its own display name and icon; any other child adds the parent
                        // Category's name and icon. A Category without children adds nothing, and
                        // a failure in one Category is logged without stopping the rest.
                        foreach (XmlNode Category in AttachmentCategorys)
                        {
                            try
                            {
                                if (Category.HasChildNodes)
                                {
                                    foreach (XmlNode AttachmentSubCategory in Category.ChildNodes)
                                    {

                                        if (AttachmentSubCategory.Name == MessageClass.Attachment.Sub_Category)
                                        {
                                            // Icon paths point into an Images folder beside the
                                            // executing assembly, and display names are stored
                                            // lowercased.
                                            m_dtCategoryAndIcon.Rows.Add(new Object[] {
                                            Convert.ToString(AttachmentSubCategory.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value).ToLower(),
                                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Images\" + Convert.ToString(AttachmentSubCategory.Attributes["Icon"].Value)                                            
                                        });
                                        }
                                        else
                                        {
                                            m_dtCategoryAndIcon.Rows.Add(new Object[] {
                                            Convert.ToString( Category.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value).ToLower(),
                                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Images\" +Convert.ToString(Category.Attributes["Icon"].Value)                                            
                                        });
                                        }
                                    }
                                }
                            }
                            catch (Exception exp)
                            {
                                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon[foreach]", exp);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Attachment category and icon file could not be found at location '" + CategoryXmlFilePath + "'");
                }

            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon", exp);
            }
            finally
            {
                objFileProtection = null;
                objXmlDocument = null;
                AttachmentCategorys = null;
            }
        }

        /// <summary>
        /// Replaces m_dtCategoryAndIcon with an empty table of three string columns. The loader
        /// fills only the first two, so ImageIndex stays DBNull.
        /// </summary>
        internal void GetBlankCategoryIconDataTable()
        {
            try
            {
                m_dtCategoryAndIcon = new DataTable();
                DataColumn myColumn = new DataColumn();

                myColumn.DataType = Type.GetType("System.String");
                myColumn.ColumnName = "Category";
                m_dtCategoryAndIcon.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = Type.GetType("System.String");
                myColumn.ColumnName = "IconPath";
                m_dtCategoryAndIcon.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = Type.GetType("System.String");
                myColumn.ColumnName = "ImageIndex";
                m_dtCategoryAndIcon.Columns.Add(myColumn);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, exp);
            }
        }

        #endregion "Local Methods"

        #region "file extention related functions"

        /// <summary>
        /// Cleans a name and appends .eml. With the flag false, .eml is always appended, so
        /// invoice.pdf becomes invoice.pdf.eml. With the flag true, an existing extension is
        /// swapped instead, so a.txt becomes a.eml. Null or empty names are returned unchanged.
        /// </summary>
        static String InitializeFileName(String FileName, Boolean CheckForExtensionInFileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    FileName = AttachmentViewPresenter.RemoveInvalidCharsFromFileName(FileName);

                    FileName = FileName.TrimEnd(new char[] { '\0' });

                    String FileExt = null;

                    if (CheckForExtensionInFileName)
                    {
                        FileExt = Path.GetExtension(FileName);
                        if (!String.IsNullOrEmpty(FileExt))
                        {
                            FileName = Path.GetFileNameWithoutExtension(FileName);
                            FileName += ".eml";
                        }
                    }
                    else
                    {
                        FileExt = null;
                    }

                    if (String.IsNullOrEmpty(FileExt))
                    {
                        FileName += ".eml";
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, exp);
            }

            return FileName;
        }

        // Replaces invalid file name characters and limits the length to 250 characters.
        public static string RemoveInvalidCharsFromFileName(string filename)
        {
            // Every character the platform rejects in file names becomes an underscore; on
            // Windows, a:b?.txt becomes a_b_.txt. A null name makes Replace throw, which is
            // logged, and null is returned.
            string ret = filename;
            try
            {
            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
            {
                ret = ret.Replace(invalidFileNameChar, '_');
            }

            // Truncate the file name to 250 characters.
            if (ret.Length > 250)
            {
                ret = ret.Substring(0, 250);
            }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, exp);
            }
            return ret;
        }

        /// <summary>
        /// Only embedded items with no extension get .eml. Every other case returns the extension
        /// unchanged, including null.
        /// </summary>
        static String GetExtensionForEmbededFile(Boolean Embeded, String Extension)
        {
            try
            {
                if (Embeded)
                {
                    if (string.IsNullOrEmpty(Extension))
                    {
                        Extension = ".eml";
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "GetExtensionForEmbededFile", exp);
            }

            return Extension;
        }

        #endregion "file extention related functions"
    }
}
