using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.BriroNex.Tests
{
    /// <summary>Shows a control in a Form and drives it as a user would.</summary>
    internal sealed class Ui : IDisposable
    {
        public readonly Form Form;
        public readonly Control Control;

        public Ui(Control p_control)
        {
            Control = p_control;
            Form = new Form { Width = 900, Height = 700 };
            p_control.Dock = DockStyle.Fill;
            Form.Controls.Add(p_control);
            Form.Show();
            Application.DoEvents();
        }

        public static T Find<T>(Control p_parent, Func<T, bool> p_match = null) where T : Control
        {
            foreach (Control child in p_parent.Controls)
            {
                T found = child as T;
                if (found != null && (p_match == null || p_match(found)))
                    return found;
                found = Find(child, p_match);
                if (found != null)
                    return found;
            }
            return null;
        }

        public SysDataGridView Grid
        {
            get { return Find<SysDataGridView>(Control); }
        }

        public static void Raise(Control p_control, string p_method, EventArgs p_args)
        {
            p_control.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == p_method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(p_args))
                .Invoke(p_control, new object[] { p_args });
            Application.DoEvents();
        }

        public void ClickCell(int p_row, string p_column)
        {
            Raise(Grid, "OnCellClick", new DataGridViewCellEventArgs(Grid.Columns[p_column].Index, p_row));
        }

        /// <summary>Clicks the checkbox in the grid's header: it toggles, then reports the click.</summary>
        public void ClickHeaderCheckBox()
        {
            CheckBox box = Find<CheckBox>(Grid);
            box.Checked = !box.Checked;
            Raise(box, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
