// Stand-in for DataGridViewX of the commercial DevComponents DotNetBar library: a plain DataGridView
// that keeps its HighlightSelectedColumnHeaders setting.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
        /// <summary>
        /// Only stored here; in DotNetBar it highlights the headers of selected columns.
        /// </summary>
        public bool HighlightSelectedColumnHeaders { get; set; }
    }
}
