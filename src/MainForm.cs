/*
 * Edits a kit in a grid and saves it. Grid edits are committed with EndEdit before any cell is
 * read, so a name still being typed is included. The Note column is read-only to the user, so a
 * note can only be set through the NoteForm dialog. Save runs three dialogs in order: PromptForm,
 * then a file dialog, then WriteKit. Cancelling at any step writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace KittingTool
{
    /// <summary>
    /// Main window: the kit's components, one a row, each with its note. Notes come from NoteForm,
    /// and Save writes the job details from PromptForm and the components to a CSV file.
    /// </summary>
    public class MainForm : Form
    {
        private IContainer components;
        private DataGridView ComponentGrid;
        private DataGridViewTextBoxColumn ComponentColumn;
        private DataGridViewTextBoxColumn NoteColumn;
        private Button NoteButton;
        private Button SaveButton;

        public MainForm()
        {
            InitializeComponent();
        }

        private void NoteButton_Click(object sender, EventArgs e)
        {
            // A name still being typed counts. The row is taken first, as ending an edit on the new
            // row may move the current row on to the next new row.
            DataGridViewRow row = ComponentGrid.CurrentRow;
            ComponentGrid.EndEdit();
            // Convert.ToString turns a null cell into an empty string, so a blank cell and the new
            // row both end up at the error.
            string name = row == null || row.IsNewRow ? null : Convert.ToString(row.Cells[ComponentColumn.Index].Value);
            if (string.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show("Error: Choose a component before adding a note");
                return;
            }

            using (NoteForm noteForm = new NoteForm(name))
            {
                if (noteForm.ShowDialog(this) == DialogResult.OK)
                {
                    // This writes to the row captured before EndEdit, so the note goes to the
                    // component that was named even if the current row has since moved.
                    row.Cells[NoteColumn.Index].Value = noteForm.ComponentNote;
                }
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Commits a cell still in edit so WriteKit reads the typed value and not the old one.
            ComponentGrid.EndEdit();
            using (PromptForm promptForm = new PromptForm())
            {
                if (promptForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
                    // Suggests the reference as the file name, for example "K-100" becomes
                    // "K-100.csv".
                    saveFileDialog.FileName = promptForm.Reference + ".csv";
                    if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        WriteKit(saveFileDialog.FileName, promptForm);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the job details and then each component with its note, every value quoted.
        /// </summary>
        public void WriteKit(string path, PromptForm promptForm)
        {
            // There are always three fixed lines: the job header, the job values and the component
            // header. One line per component row follows them.
            List<string> lines = new List<string>
            {
                CsvLine("Reference", "PO number", "User", "Date", "Note", "Status"),
                CsvLine(promptForm.Reference, promptForm.PONumber, promptForm.User, promptForm.ChosenDate, promptForm.PromptFormNote, promptForm.CompleteStatus),
                CsvLine("Component", "Note")
            };
            foreach (DataGridViewRow row in ComponentGrid.Rows)
            {
                // Skips the grid's empty placeholder row so the file gets no blank component line.
                if (!row.IsNewRow)
                {
                    lines.Add(CsvLine(Convert.ToString(row.Cells[ComponentColumn.Index].Value), Convert.ToString(row.Cells[NoteColumn.Index].Value)));
                }
            }
            // WriteAllLines replaces any existing file and ends every line, the last included,
            // with a newline.
            File.WriteAllLines(path, lines);
        }

        private static string CsvLine(params string[] values)
        {
            // Each quote is doubled and the value is wrapped in quotes. For example, Cracked,
            // "bent" becomes "Cracked, ""bent""". Commas and newlines stay inside the quotes
            // unchanged.
            return string.Join(",", values.Select(value => "\"" + value.Replace("\"", "\"\"") + "\""));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentGrid = new DataGridView();
            ComponentColumn = new DataGridViewTextBoxColumn();
            NoteColumn = new DataGridViewTextBoxColumn();
            NoteButton = new Button();
            SaveButton = new Button();
            ((ISupportInitialize)ComponentGrid).BeginInit();
            SuspendLayout();
            // 
            // ComponentGrid
            // 
            ComponentGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ComponentGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ComponentGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ComponentGrid.Columns.AddRange(new DataGridViewColumn[] { ComponentColumn, NoteColumn });
            ComponentGrid.Location = new Point(15, 15);
            ComponentGrid.Name = "ComponentGrid";
            ComponentGrid.Size = new Size(550, 300);
            ComponentGrid.TabIndex = 0;
            // 
            // ComponentColumn
            // 
            ComponentColumn.HeaderText = "Component";
            ComponentColumn.Name = "ComponentColumn";
            // 
            // NoteColumn
            // 
            NoteColumn.HeaderText = "Note";
            NoteColumn.Name = "NoteColumn";
            NoteColumn.ReadOnly = true;
            // 
            // NoteButton
            // 
            NoteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            NoteButton.Location = new Point(15, 330);
            NoteButton.Name = "NoteButton";
            NoteButton.Size = new Size(75, 30);
            NoteButton.TabIndex = 1;
            NoteButton.Text = "Note";
            NoteButton.UseVisualStyleBackColor = true;
            NoteButton.Click += new EventHandler(NoteButton_Click);
            // 
            // SaveButton
            // 
            SaveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            SaveButton.Location = new Point(105, 330);
            SaveButton.Name = "SaveButton";
            SaveButton.Size = new Size(75, 30);
            SaveButton.TabIndex = 2;
            SaveButton.Text = "Save";
            SaveButton.UseVisualStyleBackColor = true;
            SaveButton.Click += new EventHandler(SaveButton_Click);
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(580, 370);
            Controls.Add(SaveButton);
            Controls.Add(NoteButton);
            Controls.Add(ComponentGrid);
            Name = "MainForm";
            Text = "Kitting Tool";
            ((ISupportInitialize)ComponentGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
