/*
 * Tests PromptForm's save button. A shared helper fills the reference, PO number and complete box,
 * clicks save, and records any message box through Ui.Answer. The tests check that blank fields
 * are rejected with the form left open, and that the checkbox maps to the status text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace KittingTool.Tests
{
    public class PromptFormTests
    {
        /// <summary>
        /// Returns the form still open so the test can inspect it. The caller owns it and must
        /// dispose it.
        /// </summary>
        private static PromptForm Save(string reference, string poNumber, bool complete, List<string> messages)
        {
            PromptForm promptForm = new PromptForm();
            promptForm.Show();
            Ui.Find<TextBox>(promptForm, "ReferenceTextBox").Text = reference;
            Ui.Find<TextBox>(promptForm, "PONumberTextBox").Text = poNumber;
            Ui.Find<CheckBox>(promptForm, "completeCheckBox").Checked = complete;
            using (Ui.Answer(dialog => messages.Add(Ui.MessageText(dialog)), promptForm))
            {
                Ui.Find<Button>(promptForm, "PromptSaveButton").PerformClick();
            }
            return promptForm;
        }

        [Fact]
        public void BlankReferenceOrPONumberShowsAnErrorAndSetsNothing()
        {
            // Covers two cases: a whitespace-only reference, and an empty PO number with a valid
            // reference.
            foreach (string[] fields in new[] { new[] { " ", "PO 7" }, new[] { "K-100", "" } })
            {
                List<string> messages = new List<string>();
                using (PromptForm promptForm = Save(fields[0], fields[1], true, messages))
                {
                    Assert.Equal(new[] { "Error: Reference and/or PO number are null or whitespace" }, messages);
                    // DialogResult stays None, so the form does not close and the caller's
                    // ShowDialog would not return OK.
                    Assert.Equal(DialogResult.None, promptForm.DialogResult);
                    Assert.True(promptForm.Visible);
                    // All three properties stay null, which shows that a rejected save assigns
                    // none of them, not even the status.
                    Assert.Null(promptForm.Reference);
                    Assert.Null(promptForm.PONumber);
                    Assert.Null(promptForm.CompleteStatus);
                }
            }
        }

        [Fact]
        public void CompleteBoxGivesTheStatusText()
        {
            List<string> messages = new List<string>();
            // Both forms record into one shared list, so an empty list proves that neither save
            // raised an error.
            using (PromptForm ticked = Save("K-100", "PO 7", true, messages))
            using (PromptForm unticked = Save("K-100", "PO 7", false, messages))
            {
                Assert.Empty(messages);
                Assert.Equal(DialogResult.OK, ticked.DialogResult);
                Assert.Equal("Complete", ticked.CompleteStatus);
                Assert.Equal("Incomplete", unticked.CompleteStatus);
            }
        }
    }
}
