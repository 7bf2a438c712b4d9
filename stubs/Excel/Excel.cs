// Stand-in for the Excel interop assembly (Microsoft.Office.Interop.Excel): the interfaces the preview
// names. Excel is a Windows host that is not here, so nothing implements them.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }
    }

    /// <summary>
    /// The interop Workbooks also has Count, Add and Open; this one only enumerates.
    /// </summary>
    public interface Workbooks : IEnumerable
    {
    }

    public interface Workbook
    {
        string FullName { get; }
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Window
    {
    }
}
