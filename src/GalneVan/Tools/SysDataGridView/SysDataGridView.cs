using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace GalneVan.Tools.SysDataGridView
{
    public enum ColumnType
    {
        TextBox,
        Checkbox,
        Image
    }

    /// <summary>
    /// A DataGridView in virtual mode over a DataTable: each cell shows the value of the table column
    /// of the same name as the grid column.
    /// </summary>
    public class SysDataGridView : DataGridView
    {
        public DataTable m_dtCacheSource;

        /// <summary>Rows shown at most; 0 means no paging.</summary>
        [DefaultValue(0)]
        public int PagingSize { get; set; }


        public void SetVirtualDataSource(DataTable p_dataTable)
        {
            m_dtCacheSource = p_dataTable;
            if (this.RowCount > 0)
                this.Rows.Clear();
            UpdateSysGridView();
        }

        public void UpdateSysGridView()
        {
            int rowCount = m_dtCacheSource == null ? 0 : m_dtCacheSource.Rows.Count;
            if (PagingSize > 0)
                rowCount = Math.Min(rowCount, PagingSize);
            if (this.RowCount != rowCount)
                this.RowCount = rowCount;
            this.Invalidate();
        }

        private bool HasTableColumn(int p_columnIndex, int p_rowIndex)
        {
            return m_dtCacheSource != null && p_rowIndex >= 0 && p_rowIndex < m_dtCacheSource.Rows.Count
                && p_columnIndex >= 0 && m_dtCacheSource.Columns.Contains(this.Columns[p_columnIndex].Name);
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            if (HasTableColumn(e.ColumnIndex, e.RowIndex))
            {
                object value = m_dtCacheSource.Rows[e.RowIndex][this.Columns[e.ColumnIndex].Name];
                e.Value = value == DBNull.Value ? null : value;
            }
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            if (HasTableColumn(e.ColumnIndex, e.RowIndex))
                m_dtCacheSource.Rows[e.RowIndex][this.Columns[e.ColumnIndex].Name] = e.Value ?? DBNull.Value;
            base.OnCellValuePushed(e);
        }

        /// <summary>
        /// A click on a checkbox cell of this read-only grid toggles it and writes it back into the table.
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (this.Columns.Count > e.ColumnIndex && e.ColumnIndex >= 0 && this.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn
                && HasTableColumn(e.ColumnIndex, e.RowIndex))
            {
                DataRow row = m_dtCacheSource.Rows[e.RowIndex];
                string columnName = this.Columns[e.ColumnIndex].Name;
                row[columnName] = !(row[columnName] is bool && (bool)row[columnName]);
                this.InvalidateCell(e.ColumnIndex, e.RowIndex);
            }
            base.OnCellClick(e);
        }
    }
}
