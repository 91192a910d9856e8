/*
 * Tests MainForm on a shown window. They type into the grid through Ui helpers and answer each
 * modal dialog from Ui.Answer's timer, which records what the dialog showed. Between them they
 * check grid rows, note placement and replacement, the error path for the new row, and the exact
 * CSV text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace KittingTool.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void GridKeepsTheComponentsTyped()
        {
            using (MainForm mainForm = new MainForm())
            {
                mainForm.Show();
                DataGridView grid = Ui.Find<DataGridView>(mainForm, "ComponentGrid");
                Ui.TypeComponent(grid, "Bolt M6");
                Ui.TypeComponent(grid, "Washer");
                grid.EndEdit();

                Assert.Equal("Kitting Tool", mainForm.Text);
                // There are three rows: the two typed names plus the new row that the grid adds
                // after each one.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("Bolt M6", grid.Rows[0].Cells["ComponentColumn"].Value);
                Assert.Equal("Washer", grid.Rows[1].Cells["ComponentColumn"].Value);
                Assert.True(grid.Rows[2].IsNewRow);
            }
        }

        [Fact]
        public void NoteSavedReplacesTheCurrentComponentsNoteAndClosingKeepsIt()
        {
            using (MainForm mainForm = new MainForm())
            {
                mainForm.Show();
                DataGridView grid = Ui.Find<DataGridView>(mainForm, "ComponentGrid");
                Button noteButton = Ui.Find<Button>(mainForm, "NoteButton");
                Ui.TypeComponent(grid, "Bolt M6");
                // Left in edit: the name just typed is the one the note is for.
                Ui.TypeComponent(grid, "Washer");
                // Collects each NoteForm's label, which shows which component the dialog was
                // opened for.
                List<string> titles = new List<string>();
                // Saved when set; null closes the dialog without saving.
                string note = "Cracked";
                // When note is null the callback does not click save. Ui.Answer then closes the
                // still-visible dialog, which is the cancel path.
                using (Ui.Answer(dialog =>
                {
                    titles.Add(Ui.Find<Label>(dialog, "NoteLabel").Text);
                    Ui.Find<TextBox>(dialog, "NoteBox").Text = note ?? "Not saved";
                    if (note != null)
                    {
                        Ui.Find<Button>(dialog, "NoteSaveButton").PerformClick();
                    }
                }, mainForm))
                {
                    noteButton.PerformClick();
                    // The note lands on row 1 because Washer was still in edit, and
                    // NoteButton_Click takes the row before ending that edit.
                    Assert.Equal("Cracked", grid.Rows[1].Cells["NoteColumn"].Value);
                    note = "Replaced";
                    // Puts the current cell back on Washer's row so the second click targets it by
                    // selection rather than by an open edit.
                    grid.CurrentCell = grid.Rows[1].Cells["ComponentColumn"];
                    noteButton.PerformClick();
                    Assert.Equal("Replaced", grid.Rows[1].Cells["NoteColumn"].Value);
                    note = null;
                    // This dialog is closed without saving, so the note must stay "Replaced", as
                    // the assertion after the block checks.
                    noteButton.PerformClick();
                }

                // Three titles show that every click opened a NoteForm for Washer, including the
                // one that was cancelled.
                Assert.Equal(new[] { "Note for Washer", "Note for Washer", "Note for Washer" }, titles);
                Assert.Equal("Replaced", grid.Rows[1].Cells["NoteColumn"].Value);
                // Row 0 was never current during a click, so it keeps no note.
                Assert.Null(grid.Rows[0].Cells["NoteColumn"].Value);
            }
        }

        [Fact]
        public void NoteOnTheNewRowShowsAnErrorAndOpensNoNoteForm()
        {
            using (MainForm mainForm = new MainForm())
            {
                mainForm.Show();
                DataGridView grid = Ui.Find<DataGridView>(mainForm, "ComponentGrid");
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["ComponentColumn"];
                List<string> dialogs = new List<string>();
                using (Ui.Answer(dialog =>
                {
                    // MessageText gives null for a form that is not a message box, so an opened
                    // NoteForm would be recorded by its type name. Single then proves that only
                    // the error box appeared.
                    dialogs.Add(Ui.MessageText(dialog) ?? dialog.GetType().Name);
                }, mainForm))
                {
                    Ui.Find<Button>(mainForm, "NoteButton").PerformClick();
                }

                Assert.Single(dialogs);
                Assert.StartsWith("Error: ", dialogs[0]);
            }
        }

        [Fact]
        public void WriteKitWritesTheJobAndEachComponentQuoted()
        {
            // GetTempFileName creates the file, and WriteKit overwrites it.
            string path = Path.GetTempFileName();
            using (MainForm mainForm = new MainForm())
            using (PromptForm promptForm = new PromptForm())
            {
                mainForm.Show();
                DataGridView grid = Ui.Find<DataGridView>(mainForm, "ComponentGrid");
                Ui.TypeComponent(grid, "Bolt M6");
                Ui.TypeComponent(grid, "Washer");
                grid.EndEdit();
                // The comma, the quotes and the newline all exercise CsvLine's quoting.
                grid.Rows[0].Cells["NoteColumn"].Value = "Cracked, \"bent\"\nreplace";
                promptForm.Show();
                Ui.Find<TextBox>(promptForm, "ReferenceTextBox").Text = "K-100";
                Ui.Find<TextBox>(promptForm, "PONumberTextBox").Text = "PO 7";
                Ui.Find<TextBox>(promptForm, "userTextBox").Text = "Ann";
                Ui.Find<TextBox>(promptForm, "dateTextBox").Text = "01-12-2026";
                Ui.Find<TextBox>(promptForm, "noteTextBox").Text = "Late";
                // The save click fills PromptForm's properties. The complete box is left unticked,
                // so the status is "Incomplete".
                Ui.Find<Button>(promptForm, "PromptSaveButton").PerformClick();

                // Calls WriteKit directly, which bypasses the prompt and file dialogs.
                mainForm.WriteKit(path, promptForm);
            }

            // The empty last entry stands for the newline WriteAllLines puts after the final line.
            // Washer's null note is written as "".
            string[] expected =
            {
                "\"Reference\",\"PO number\",\"User\",\"Date\",\"Note\",\"Status\"",
                "\"K-100\",\"PO 7\",\"Ann\",\"01-12-2026\",\"Late\",\"Incomplete\"",
                "\"Component\",\"Note\"",
                "\"Bolt M6\",\"Cracked, \"\"bent\"\"\nreplace\"",
                "\"Washer\",\"\"",
                ""
            };
            // Reads the whole text so that line endings and the embedded raw newline are compared
            // exactly.
            Assert.Equal(string.Join(Environment.NewLine, expected), File.ReadAllText(path));
            File.Delete(path);
        }
    }
}
