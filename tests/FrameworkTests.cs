/*
 * Checks the library pieces the controls rest on: ResourceFetcher lookups, SysDataGridView in
 * virtual mode over a DataTable, and CustomPropertyGridClass as seen through TypeDescriptor. The
 * grid test binds a table, clicks cells, then grows the table and sets a page size, calling
 * UpdateSysGridView after each change.
 */
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using GalneVan.Tools.SysDataGridView;
using Xunit;

namespace GalneVan.Widgets.BriroNex.Tests
{
    /// <summary>The rules of the framework the controls stand on.</summary>
    public class FrameworkTests
    {
        [Fact]
        public void TextsComeFromTheStringsResourceAndAnUnknownKeyIsItself()
        {
            Assert.Equal("Subject", ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT"));
            Assert.Equal("Mail", ResourceFetcher.GetStringValue("TABPAGE_M_NORMALMAILVIEW"));
            Assert.Equal("Please add comments.", ResourceFetcher.UTIL_MSG.UTIL_MSG_PLEASE_ADD_COMMENTS);
            // An unknown key comes back as the key text itself.
            Assert.Equal("NO_SUCH_KEY", ResourceFetcher.GetString("NO_SUCH_KEY"));
        }

        [Fact]
        public void TheGridShowsItsTableWritesCheckboxesBackAndPages()
        {
            Ui.Run(() =>
            {
                DataTable table = new DataTable();
                table.Columns.Add("Done", typeof(bool));
                table.Columns.Add("Name");
                table.Rows.Add(false, "a");
                table.Rows.Add(true, "b");
                // The grid is virtual and read-only, and its third column has no matching table
                // column.
                SysDataGridView grid = new SysDataGridView { VirtualMode = true, ReadOnly = true, AllowUserToAddRows = false };
                grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Done" });
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name" });
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "NotInTable" });
                using (Ui ui = new Ui(grid))
                {
                    grid.SetVirtualDataSource(table);
                    Assert.Equal(2, grid.RowCount);
                    Assert.Equal("b", grid["Name", 1].Value);
                    // A column with no matching table column reads as null.
                    Assert.Null(grid["NotInTable", 1].Value);

                    // Clicks toggle the stored values even though the grid is read-only: row 0
                    // goes from false to true and row 1 from true to false. The click on Name
                    // leaves "b" unchanged.
                    ui.ClickCell(0, "Done");
                    ui.ClickCell(1, "Done");
                    ui.ClickCell(1, "Name");
                    Assert.Equal(new object[] { true, false }, new[] { table.Rows[0]["Done"], table.Rows[1]["Done"] });
                    Assert.Equal("b", table.Rows[1]["Name"]);

                    table.Rows.Add(false, "c");
                    grid.UpdateSysGridView();
                    Assert.Equal(3, grid.RowCount);
                    // With a page size of 2 the grid shows 2 rows although the table holds 3.
                    grid.PagingSize = 2;
                    grid.UpdateSysGridView();
                    Assert.Equal(2, grid.RowCount);
                }
            });
        }

        [Fact]
        public void ThePropertyGridClassShowsVisiblePropertiesReadOnlyUnderTheirCategory()
        {
            CustomPropertyGridClass properties = new CustomPropertyGridClass();
            // The two properties differ in the fourth argument, and the one given false is left
            // out of the descriptors below.
            properties.Add(new CustomProperty("Subject", "Hello", true, true, "Message", "The subject."));
            properties.Add(new CustomProperty("Secret", "x", true, false, "Message", "Hidden."));
            // Contains is true here for a property whose name and flags match even though its
            // value, category and description differ.
            Assert.True(properties.Contains(new CustomProperty("Subject", "other value", true, true, "", "")));

            PropertyDescriptorCollection shown = TypeDescriptor.GetProperties(properties);
            // Exactly one descriptor is exposed, carrying the name, value, category and
            // description of the visible property, read-only.
            PropertyDescriptor subject = Assert.Single(shown.Cast<PropertyDescriptor>());
            Assert.Equal("Subject", subject.Name);
            Assert.Equal("Hello", subject.GetValue(properties));
            Assert.Equal("Message", subject.Category);
            Assert.Equal("The subject.", subject.Description);
            Assert.True(subject.IsReadOnly);
        }
    }
}
