using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KittingTool.Tests
{
    /// <summary>
    /// Drives forms as a user would: by control name, and by answering dialogs from a timer that
    /// ticks inside their modal loop.
    /// </summary>
    internal static class Ui
    {
        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Hands each form that becomes visible, other than those given, to answer once, and closes
        /// it if it is still open after that, until the returned timer is disposed.
        /// </summary>
        public static Timer Answer(Action<Form> answer, params Form[] known)
        {
            HashSet<Form> seen = new HashSet<Form>(known);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Visible && seen.Add(form)).ToList())
                {
                    try
                    {
                        answer(dialog);
                    }
                    finally
                    {
                        if (dialog.Visible)
                        {
                            dialog.Close();
                        }
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The text of a Mono MessageBox, which is a form of its own; null for any other form.
        /// </summary>
        public static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? null : (string)text.GetValue(form);
        }

        /// <summary>
        /// Types a name into the grid's new row and leaves the edit open, as a user who has not yet
        /// left the cell.
        /// </summary>
        public static void TypeComponent(DataGridView grid, string name)
        {
            grid.EndEdit();
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["ComponentColumn"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = name;
            grid.NotifyCurrentCellDirty(true);
        }
    }
}
