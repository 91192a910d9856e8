/*
 * Dialog that collects reference, PO number, user, date, note and a completion flag. Pressing
 * Enter in each text box moves focus to the next box in a fixed order, and Enter in the note box
 * saves. SaveData copies the fields into read-only public properties and closes with an OK result.
 * It does this only when reference and PO number both contain non-whitespace text; otherwise it
 * shows an error and the form stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KittingTool
{
    public class PromptForm : Form
    {
        private IContainer components;
        private Label ReferenceLabel;
        private TextBox ReferenceTextBox;
        private Button PromptSaveButton;
        private Label PONumberLabel;
        private TextBox PONumberTextBox;
        private TextBox dateTextBox;
        private Label dateLabel;
        private TextBox noteTextBox;
        private Label noteLabel;
        private TextBox userTextBox;
        private Label userLabel;
        private CheckBox completeCheckBox;
        public string Reference { get; private set; }
        public string PONumber { get; private set; }
        public string User { get; private set; }
        public string ChosenDate { get; private set; }
        public string PromptFormNote { get; private set; }
        public string CompleteStatus { get; private set; }

        public PromptForm()
        {
            InitializeComponent();
            // Prefills today's date as two-digit day, two-digit month and four-digit year joined
            // by hyphens; the box stays editable and its text is never checked.
            dateTextBox.Text = DateTime.Now.ToString("dd-MM-yyyy");
        }

        private void PromptSaveButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ReferenceTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key press keeps the Return key from being passed on to the text
                // box after focus moves.
                e.SuppressKeyPress = true;
                PONumberTextBox.Focus();
            }
        }

        private void PONumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                userTextBox.Focus();
            }
        }

        private void UserTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                dateTextBox.Focus();
            }
        }

        private void DateTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                noteTextBox.Focus();
            }
        }

        private void NoteTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                // Reuses the button's click path, so Enter in the note box runs the same checks as
                // clicking Save.
                PromptSaveButton_Click(sender, e);
            }
        }

        private void SaveData()
        {
            // Only these two fields are required; user, date and note may be saved as empty
            // strings.
            if (!string.IsNullOrWhiteSpace(ReferenceTextBox.Text) && !string.IsNullOrWhiteSpace(PONumberTextBox.Text))
            {
                Reference = ReferenceTextBox.Text;
                PONumber = PONumberTextBox.Text;
                User = userTextBox.Text;
                ChosenDate = dateTextBox.Text;
                PromptFormNote = noteTextBox.Text;

                // The checkbox state is kept as the text "Complete" or "Incomplete" rather than as
                // a bool.
                if (completeCheckBox.Checked)
                {
                    CompleteStatus = "Complete";
                }
                else
                {
                    CompleteStatus = "Incomplete";
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // The properties are not updated here, so they keep earlier values, which are null
                // before the first successful save.
                MessageBox.Show("Error: Reference and/or PO number are null or whitespace");
            }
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
            ReferenceLabel = new Label();
            ReferenceTextBox = new TextBox();
            PromptSaveButton = new Button();
            PONumberLabel = new Label();
            PONumberTextBox = new TextBox();
            dateTextBox = new TextBox();
            dateLabel = new Label();
            noteTextBox = new TextBox();
            noteLabel = new Label();
            userTextBox = new TextBox();
            userLabel = new Label();
            completeCheckBox = new CheckBox();
            SuspendLayout();
            // 
            // ReferenceLabel
            // 
            ReferenceLabel.AutoSize = true;
            ReferenceLabel.Location = new Point(15, 35);
            ReferenceLabel.Name = "ReferenceLabel";
            ReferenceLabel.Size = new Size(73, 16);
            ReferenceLabel.TabIndex = 0;
            ReferenceLabel.Text = "Reference:";
            // 
            // ReferenceTextBox
            // 
            ReferenceTextBox.Location = new Point(100, 35);
            ReferenceTextBox.Name = "ReferenceTextBox";
            ReferenceTextBox.Size = new Size(136, 22);
            ReferenceTextBox.TabIndex = 0;
            ReferenceTextBox.KeyDown += new KeyEventHandler(ReferenceTextBox_KeyDown);
            // 
            // PromptSaveButton
            // 
            PromptSaveButton.Location = new Point(100, 315);
            PromptSaveButton.Name = "PromptSaveButton";
            PromptSaveButton.Size = new Size(75, 23);
            PromptSaveButton.TabIndex = 6;
            PromptSaveButton.Text = "Save";
            PromptSaveButton.UseVisualStyleBackColor = true;
            PromptSaveButton.Click += new EventHandler(PromptSaveButton_Click);
            // 
            // PONumberLabel
            // 
            PONumberLabel.AutoSize = true;
            PONumberLabel.Location = new Point(15, 85);
            PONumberLabel.Name = "PONumberLabel";
            PONumberLabel.Size = new Size(77, 16);
            PONumberLabel.TabIndex = 3;
            PONumberLabel.Text = "PO number:";
            // 
            // PONumberTextBox
            // 
            PONumberTextBox.Location = new Point(100, 85);
            PONumberTextBox.Name = "PONumberTextBox";
            PONumberTextBox.Size = new Size(135, 22);
            PONumberTextBox.TabIndex = 1;
            PONumberTextBox.KeyDown += new KeyEventHandler(PONumberTextBox_KeyDown);
            // 
            // dateTextBox
            // 
            dateTextBox.Location = new Point(100, 185);
            dateTextBox.Name = "dateTextBox";
            dateTextBox.Size = new Size(135, 22);
            dateTextBox.TabIndex = 3;
            dateTextBox.KeyDown += new KeyEventHandler(DateTextBox_KeyDown);
            // 
            // dateLabel
            // 
            dateLabel.AutoSize = true;
            dateLabel.Location = new Point(15, 185);
            dateLabel.Name = "dateLabel";
            dateLabel.Size = new Size(39, 16);
            dateLabel.TabIndex = 6;
            dateLabel.Text = "Date:";
            // 
            // noteTextBox
            // 
            noteTextBox.Location = new Point(100, 235);
            noteTextBox.Name = "noteTextBox";
            noteTextBox.Size = new Size(135, 22);
            noteTextBox.TabIndex = 4;
            noteTextBox.KeyDown += new KeyEventHandler(NoteTextBox_KeyDown);
            // 
            // noteLabel
            // 
            noteLabel.AutoSize = true;
            noteLabel.Location = new Point(15, 235);
            noteLabel.Name = "noteLabel";
            noteLabel.Size = new Size(46, 16);
            noteLabel.TabIndex = 8;
            noteLabel.Text = "Notes:";
            // 
            // userTextBox
            // 
            userTextBox.Location = new Point(100, 137);
            userTextBox.Name = "userTextBox";
            userTextBox.Size = new Size(135, 22);
            userTextBox.TabIndex = 2;
            userTextBox.KeyDown += new KeyEventHandler(UserTextBox_KeyDown);
            // 
            // userLabel
            // 
            userLabel.AutoSize = true;
            userLabel.Location = new Point(15, 135);
            userLabel.Name = "userLabel";
            userLabel.Size = new Size(39, 16);
            userLabel.TabIndex = 10;
            userLabel.Text = "User:";
            // 
            // completeCheckBox
            // 
            completeCheckBox.AutoSize = true;
            completeCheckBox.CheckAlign = ContentAlignment.MiddleRight;
            completeCheckBox.Location = new Point(15, 280);
            completeCheckBox.Name = "completeCheckBox";
            completeCheckBox.Size = new Size(94, 20);
            completeCheckBox.TabIndex = 5;
            completeCheckBox.Text = "Complete?";
            completeCheckBox.UseVisualStyleBackColor = true;
            // 
            // PromptForm
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(282, 353);
            Controls.Add(completeCheckBox);
            Controls.Add(userLabel);
            Controls.Add(userTextBox);
            Controls.Add(noteLabel);
            Controls.Add(noteTextBox);
            Controls.Add(dateLabel);
            Controls.Add(dateTextBox);
            Controls.Add(PONumberTextBox);
            Controls.Add(PONumberLabel);
            Controls.Add(PromptSaveButton);
            Controls.Add(ReferenceTextBox);
            Controls.Add(ReferenceLabel);
            Name = "PromptForm";
            Text = "PromptForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
