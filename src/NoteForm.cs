/*
 * Dialog that asks for a free-text note about one named item. The constructor builds the controls
 * and puts the given name in the prompt label. Clicking Save copies the text box into
 * ComponentNote, sets an OK result and closes the form. If the window is closed another way,
 * ComponentNote stays null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KittingTool
{
    public class NoteForm : Form
    {
        public string ComponentNote { get; private set; }
        private readonly string DataName;
        private IContainer components;
        private TextBox NoteBox;
        private Label NoteLabel;
        private Button NoteSaveButton;
        private Label OverwriteLabel;

        public NoteForm(string selectedDataName)
        {
            // InitializeComponent creates NoteLabel, so it must run before the label text is set.
            InitializeComponent();
            DataName = selectedDataName;
            NoteLabel.Text = $"Note for {DataName}";
        }

        private void SaveNote()
        {
            ComponentNote = NoteBox.Text;
            // An OK result lets a ShowDialog caller tell a save apart from a plain close.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void NoteSaveButton_Click(object sender, EventArgs e)
        {
            SaveNote();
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
            NoteBox = new TextBox();
            NoteLabel = new Label();
            NoteSaveButton = new Button();
            OverwriteLabel = new Label();
            SuspendLayout();
            // 
            // NoteBox
            // 
            NoteBox.Location = new Point(15, 40);
            NoteBox.Multiline = true;
            NoteBox.Name = "NoteBox";
            NoteBox.Size = new Size(500, 100);
            NoteBox.TabIndex = 0;
            // 
            // NoteLabel
            // 
            NoteLabel.AutoSize = true;
            NoteLabel.Location = new Point(15, 13);
            NoteLabel.Name = "NoteLabel";
            NoteLabel.Size = new Size(76, 16);
            NoteLabel.TabIndex = 1;
            NoteLabel.Text = "Note for xyz";
            // 
            // NoteSaveButton
            // 
            NoteSaveButton.Location = new Point(230, 160);
            NoteSaveButton.Name = "NoteSaveButton";
            NoteSaveButton.Size = new Size(75, 23);
            NoteSaveButton.TabIndex = 2;
            NoteSaveButton.Text = "Save";
            NoteSaveButton.UseVisualStyleBackColor = true;
            NoteSaveButton.Click += new EventHandler(NoteSaveButton_Click);
            // 
            // OverwriteLabel
            // 
            OverwriteLabel.AutoSize = true;
            OverwriteLabel.Location = new Point(351, 13);
            OverwriteLabel.Name = "OverwriteLabel";
            OverwriteLabel.Size = new Size(164, 16);
            OverwriteLabel.TabIndex = 3;
            OverwriteLabel.Text = "*Overwrites previous note*";
            // 
            // NoteForm
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(532, 203);
            Controls.Add(OverwriteLabel);
            Controls.Add(NoteSaveButton);
            Controls.Add(NoteLabel);
            Controls.Add(NoteBox);
            Name = "NoteForm";
            Text = "NoteForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
