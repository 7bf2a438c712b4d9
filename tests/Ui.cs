/*
 * Runs every test window on one background STA thread and drives the controls as a user would. The
 * static constructor starts that thread, which takes actions from a queue one at a time. Run
 * queues a test body, blocks the calling thread until the body finishes and rethrows any exception
 * the body raised. An instance shows a control docked in a Form and closes the Form on Dispose.
 * The click helpers call protected On methods by reflection and then pump messages, and WaitFor
 * pumps until a condition holds. Instances and helpers are only meant to be used from inside Run.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.BriroNex.Tests
{
    /// <summary>Shows a control in a Form and drives it as a user would.</summary>
    internal sealed class Ui : IDisposable
    {
        /// <summary>
        /// Queued actions run in order on one thread, so two test bodies never run at the same
        /// time.
        /// </summary>
        private static readonly BlockingCollection<Action> s_uiWork = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                // With a Windows Forms synchronization context installed, work posted back to this
                // thread runs whenever messages are pumped, for example by DoEvents.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action work in s_uiWork.GetConsumingEnumerable())
                    work();
            });
            // A background thread does not keep the process alive while it waits on the empty
            // queue.
            thread.IsBackground = true;
            // Windows Forms controls expect to be created on an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs a test's body on the one UI thread that all windows of the tests live on.</summary>
        public static void Run(Action p_body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                // The done event is set in finally, so Wait returns even when the body throws.
                // Calling Run from this same UI thread would block forever, because the only
                // consumer of the queue would be the one waiting.
                s_uiWork.Add(() =>
                {
                    try { p_body(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public readonly Form Form;
        public readonly Control Control;

        public Ui(Control p_control)
        {
            Control = p_control;
            // The Form is large enough for the grid rows to be laid out, which MouseClickCell
            // relies on to get non-empty cell rectangles.
            Form = new Form { Width = 900, Height = 700 };
            p_control.Dock = DockStyle.Fill;
            Form.Controls.Add(p_control);
            Form.Show();
            // DoEvents lets the Form's show and layout messages run before the test starts acting
            // on it.
            Application.DoEvents();
        }

        /// <summary>
        /// The search is depth-first and lazy, and it yields each parent before its children. The
        /// root control itself is never yielded.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<T> All<T>(Control p_parent) where T : Control
        {
            foreach (Control child in p_parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T found in All<T>(child))
                    yield return found;
            }
        }

        /// <summary>Runs an action that shows a modal window (a message box, a dialog), closes it and returns its texts.</summary>
        public static string CloseDialog(Action p_action)
        {
            string text = null;
            // The timer ticks on this thread inside the modal window's own message loop. p_action
            // therefore stays blocked until a tick closes the window.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form alert = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (alert == null)
                    return;
                // The texts come from the alert's non-empty private string fields and from every
                // child control's text. If no modal window appears, the result is null.
                text = string.Join("\n", alert.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(alert))
                    .Concat(All<Control>(alert).Select(c => c.Text)).Where(t => !string.IsNullOrEmpty(t)));
                timer.Stop();
                alert.Close();
            };
            timer.Start();
            p_action();
            // The timer is stopped again in case p_action returned without ever opening a dialog.
            timer.Stop();
            return text;
        }

        public SysDataGridView Grid
        {
            get { return Control as SysDataGridView ?? All<SysDataGridView>(Control).FirstOrDefault(); }
        }

        public static void Raise(Control p_control, string p_method, EventArgs p_args)
        {
            // The method is chosen by name and by a single parameter that accepts the given args.
            // First throws if no such method exists.
            p_control.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == p_method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(p_args))
                .Invoke(p_control, new object[] { p_args });
            Application.DoEvents();
        }

        /// <summary>A left click: the grid reports the cell, then the mouse click on it.</summary>
        public void ClickCell(int p_row, string p_column)
        {
            Raise(Grid, "OnCellClick", new DataGridViewCellEventArgs(Grid.Columns[p_column].Index, p_row));
            MouseClickCell(p_row, p_column, MouseButtons.Left);
        }

        public void RightClickCell(int p_row, string p_column)
        {
            MouseClickCell(p_row, p_column, MouseButtons.Right);
        }

        private void MouseClickCell(int p_row, string p_column, MouseButtons p_button)
        {
            // The click lands at the centre of the cell's displayed rectangle. For example, a cell
            // at x 40 with width 100 is clicked at x 90.
            System.Drawing.Rectangle cell = Grid.GetCellDisplayRectangle(Grid.Columns[p_column].Index, p_row, false);
            Raise(Grid, "OnMouseClick", new MouseEventArgs(p_button, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
        }

        /// <summary>Clicks the checkbox in the grid's header: it toggles, then reports the click.</summary>
        public void ClickHeaderCheckBox()
        {
            CheckBox box = All<CheckBox>(Grid).FirstOrDefault();
            // The box is toggled before the click is raised, in the order a real click follows.
            // The handler therefore reads the new state.
            box.Checked = !box.Checked;
            Raise(box, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        /// <summary>Pumps messages until the condition holds (the views load in the background); false on time-out.</summary>
        public static bool WaitFor(Func<bool> p_condition)
        {
            // The condition is checked before any pumping, so a condition that already holds
            // returns true at once. Otherwise the loop pumps every 20 ms and gives up after 20
            // seconds.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!p_condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
