// Stand-in for Common and FileProtection of the maker's common library (CDT.MailExaminerCommon). It builds on
// the library's own grid and column names, so the library project compiles this file (see its .csproj).
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex;
using Cols = GalneVan.Widgets.BriroNex.MessageClass.constants.AttachmentsDTCols;

namespace CDT.MailExaminerCommon
{
    public class Common
    {
        /// <summary>Fills the map of file extension (lower case, with the dot) to attachment category.</summary>
        public void LoadFileExtensionsAndTheirCategory(ref Dictionary<string, string> p_extWithCategory)
        {
            p_extWithCategory = new Dictionary<string, string>();
            string[,] table = {
                { ".doc", "documents" }, { ".docx", "documents" }, { ".rtf", "documents" }, { ".txt", "documents" }, { ".pdf", "documents" },
                { ".xls", "spreadsheets" }, { ".xlsx", "spreadsheets" }, { ".csv", "spreadsheets" },
                { ".ppt", "presentations" }, { ".pptx", "presentations" },
                { ".jpg", "images" }, { ".jpeg", "images" }, { ".gif", "images" }, { ".png", "images" }, { ".bmp", "images" },
                { ".eml", "emails" }, { ".msg", "emails" }, { ".zip", "archives" }, { ".rar", "archives" }, { "other", "other" } };
            for (int i = 0; i < table.GetLength(0); i++)
                p_extWithCategory[table[i, 0]] = table[i, 1];
        }

        /// <summary>A grid with the columns of the attachments tab (rows are added directly, not virtually).</summary>
        public GalneVan.Tools.SysDataGridView.SysDataGridView AddColumnsToAttachmentViewTabDataGrid()
        {
            GalneVan.Tools.SysDataGridView.SysDataGridView grid = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            grid.VirtualMode = false;
            grid.AllowUserToAddRows = false;
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = Cols.SELECT_ALL, HeaderText = "", Width = 20 });
            grid.Columns.Add(new DataGridViewImageColumn { Name = Cols.ATTACHMENT_ICON, HeaderText = "", Width = 20 });
            foreach (string name in new string[] { Cols.ATTACHMENT_NAME, Cols.MAIL_SUBJECT, Cols.EXTENSION, Cols.SOURCE_FILE_NAME,
                Cols.ATTACHMENT_SIZE, Cols.Mail_ID_CLASS_OBJECT, Cols.ATTACHMENT_ID_CLASS_OBJECT })
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = name });
            grid.Columns[Cols.ATTACHMENT_NAME].MinimumWidth = 120;
            grid.Columns[Cols.Mail_ID_CLASS_OBJECT].Visible = false;
            grid.Columns[Cols.ATTACHMENT_ID_CLASS_OBJECT].Visible = false;
            grid.Columns[Cols.SOURCE_FILE_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.SOURCE_FILE_NAME;
            grid.Columns[Cols.ATTACHMENT_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_NAME;
            grid.Columns[Cols.MAIL_SUBJECT].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.MAIL_SUBJECT;
            grid.Columns[Cols.ATTACHMENT_SIZE].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_SIZE;
            return grid;
        }
    }

    public class FileProtection
    {
        /// <summary>Returns the attachment category XML as text (the stand-in keeps it unencrypted).</summary>
        public string DecryptXMLFile(string p_xmlFilePath)
        {
            return File.ReadAllText(p_xmlFilePath);
        }
    }
}
