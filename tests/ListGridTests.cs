/*
 * Runs one shared set of grid checks against six list controls, for mails, contacts, calendars,
 * journals, tasks and notes. Each Fact passes Check a set of delegates: one builds the control
 * from a table, three hook its item, header-checkbox and right-click events, and one assigns the
 * table and refreshes the control. The handlers write into locals that Check captures, and Check
 * asserts on those locals after each simulated click. Every Fact runs inside Ui.Run because all
 * test windows share one UI thread.
 */
using System;
using System.Data;
using System.Linq;
using GalneVan.Widgets.BriroNex.ViewUserControls;
using Xunit;

namespace GalneVan.Widgets.BriroNex.Tests
{
    public class ListGridTests
    {
        /// <summary>
        /// Builds three unticked rows with a bool "Select All" column, a text Subject and an object
        /// Tag. Each Tag is a distinct new object, so Assert.Same can tell which row was handed on.
        /// </summary>
        private static DataTable Table()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Select All", typeof(bool));
            table.Columns.Add("Subject");
            // The Tag column is flagged through ExtendedProperties["Hidden"], and the assertion
            // further down expects that flag to make its grid column invisible.
            table.Columns.Add("Tag", typeof(object)).ExtendedProperties["Hidden"] = true;
            foreach (string subject in new[] { "first", "second", "third" })
                table.Rows.Add(false, subject, new object());
            return table;
        }

        /// <summary>Shows the table's rows, hands the clicked row's Tag, reports a right click and checks or clears all rows from the header.</summary>
        private static void Check(Func<DataTable, System.Windows.Forms.Control> p_create, Action<System.Windows.Forms.Control, Action<object>> p_onItem,
            Action<System.Windows.Forms.Control, Action<bool>> p_onTopCheck, Action<System.Windows.Forms.Control, Action<object, int, int>> p_onRightClick,
            Action<System.Windows.Forms.Control, DataTable> p_assign)
        {
            DataTable table = Table();
            // The handlers are hooked before the table is assigned, so anything the control raises
            // while it loads the rows is caught.
            System.Windows.Forms.Control control = p_create(table);
            object item = null;
            bool? topChecked = null;
            p_onItem(control, o => item = o);
            p_onTopCheck(control, b => topChecked = b);
            object[] rightClick = null;
            p_onRightClick(control, (tag, row, column) => rightClick = new[] { tag, row, column });
            using (Ui ui = new Ui(control))
            {
                // For every control this calls AssignDataTable and then the control's own Update
                // method, in that order.
                p_assign(control, table);
                Assert.Equal(3, ui.Grid.RowCount);
                // Row index 1 is "second" because the grid keeps the table's row order.
                Assert.Equal("second", ui.Grid["Subject", 1].Value);
                Assert.False(ui.Grid.Columns["Tag"].Visible);

                // ClickCell raises OnCellClick and then a left mouse click on the same cell. The
                // Tag of row 1 is expected to reach the item handler.
                ui.ClickCell(1, "Subject");
                Assert.Same(table.Rows[1]["Tag"], item);

                ui.RightClickCell(2, "Subject");
                // The right-click handler receives the row's Tag, the row index and the column
                // index. Here that is the Tag of row 2, the value 2 and the index of Subject.
                Assert.Equal(new[] { table.Rows[2]["Tag"], 2, ui.Grid.Columns["Subject"].Index }, rightClick);
                Assert.True(ui.Grid.Rows[2].Selected);
                // The selection is cleared first, so the assertion that row 0 is selected proves
                // the right click itself selected it.
                ui.Grid.ClearSelection();
                ui.RightClickCell(0, "Subject");
                Assert.Equal(new[] { table.Rows[0]["Tag"], 0, ui.Grid.Columns["Subject"].Index }, rightClick);
                Assert.True(ui.Grid.Rows[0].Selected);

                // Ticking the header box must tick all three rows and report true through the
                // header event.
                ui.ClickHeaderCheckBox();
                Assert.True(table.Rows.Cast<DataRow>().All(r => (bool)r["Select All"]));
                Assert.Equal(true, topChecked);

                // One row unticked leaves the header box between states; the next click on it clears all rows.
                ui.ClickCell(1, "Select All");
                Assert.False((bool)table.Rows[1]["Select All"]);
                ui.ClickHeaderCheckBox();
                Assert.True(table.Rows.Cast<DataRow>().All(r => !(bool)r["Select All"]));
                // The header event reports false once the rows have been cleared.
                Assert.Equal(false, topChecked);
            }

            // With the select column hidden there is no header checkbox; the first row is still handed on.
            DataTable hidden = Table();
            // A fresh table is used with its select column flagged Hidden, so the control shows no
            // header checkbox.
            hidden.Columns["Select All"].ExtendedProperties["Hidden"] = true;
            control = p_create(hidden);
            // The item is reset and a new handler is hooked on the new control, so the next
            // assertion can only pass through this control's own assignment.
            item = null;
            p_onItem(control, o => item = o);
            using (new Ui(control))
            {
                p_assign(control, hidden);
                Assert.Same(hidden.Rows[0]["Tag"], item);
            }
        }

        [Fact]
        public void MailsGrid()
        {
            Ui.Run(() =>
            {
                // Each cast lambda adapts one concrete control's events and methods to the
                // delegate shapes that Check expects. The other five Facts differ only in the
                // control type and its member names.
                Check(t => new MailsViewUserControl(t), (c, f) => ((MailsViewUserControl)c).eGetMailObject += o => f(o),
                    (c, f) => ((MailsViewUserControl)c).evt_TopCkBoxChecked += b => f(b),
                    (c, f) => ((MailsViewUserControl)c).evt_RightClick += (tag, row, column) => f(tag, row, column),
                    (c, t) => { ((MailsViewUserControl)c).AssignDataTable(t); ((MailsViewUserControl)c).UpdateMailsViewUserCtrl(); });
            });
        }

        [Fact]
        public void ContactsGrid()
        {
            Ui.Run(() =>
            {
                Check(t => new ContactsViewUserControl(t), (c, f) => ((ContactsViewUserControl)c).eGetContactObject += o => f(o),
                    (c, f) => ((ContactsViewUserControl)c).evt_TopCkBoxChecked += b => f(b),
                    (c, f) => ((ContactsViewUserControl)c).evt_RightClick += (tag, row, column) => f(tag, row, column),
                    (c, t) => { ((ContactsViewUserControl)c).AssignDataTable(t); ((ContactsViewUserControl)c).UpdateContactsViewUserCtrl(); });
            });
        }

        [Fact]
        public void CalendarsGrid()
        {
            Ui.Run(() =>
            {
                Check(t => new CalendarsViewUserControl(t), (c, f) => ((CalendarsViewUserControl)c).eGetCalendarObject += o => f(o),
                    (c, f) => ((CalendarsViewUserControl)c).evt_TopCkBoxChecked += b => f(b),
                    (c, f) => ((CalendarsViewUserControl)c).evt_RightClick += (tag, row, column) => f(tag, row, column),
                    (c, t) => { ((CalendarsViewUserControl)c).AssignDataTable(t); ((CalendarsViewUserControl)c).UpdateCalendarsViewUserCtrl(); });
            });
        }

        [Fact]
        public void JournalsGrid()
        {
            Ui.Run(() =>
            {
                Check(t => new JournalsViewUserControl(t), (c, f) => ((JournalsViewUserControl)c).eGetJournalObject += o => f(o),
                    (c, f) => ((JournalsViewUserControl)c).evt_TopCkBoxChecked += b => f(b),
                    (c, f) => ((JournalsViewUserControl)c).evt_RightClick += (tag, row, column) => f(tag, row, column),
                    (c, t) => { ((JournalsViewUserControl)c).AssignDataTable(t); ((JournalsViewUserControl)c).UpdateJournalsViewUserCtrl(); });
            });
        }

        [Fact]
        public void TasksGrid()
        {
            Ui.Run(() =>
            {
                Check(t => new TasksViewUserControl(t), (c, f) => ((TasksViewUserControl)c).eGetTaskObject += o => f(o),
                    (c, f) => ((TasksViewUserControl)c).evt_TopCkBoxChecked += b => f(b),
                    (c, f) => ((TasksViewUserControl)c).evt_RightClick += (tag, row, column) => f(tag, row, column),
                    (c, t) => { ((TasksViewUserControl)c).AssignDataTable(t); ((TasksViewUserControl)c).UpdateTasksViewUserCtrl(); });
            });
        }

        [Fact]
        public void NotesGrid()
        {
            Ui.Run(() =>
            {
                Check(t => new NotesViewUserControl(t), (c, f) => ((NotesViewUserControl)c).eGetNoteObject += o => f(o),
                    (c, f) => ((NotesViewUserControl)c).evt_TopCkBoxChecked += b => f(b),
                    (c, f) => ((NotesViewUserControl)c).evt_RightClick += (tag, row, column) => f(tag, row, column),
                    (c, t) => { ((NotesViewUserControl)c).AssignDataTable(t); ((NotesViewUserControl)c).UpdateNotesViewUserCtrl(); });
            });
        }
    }
}
