/*
 * Drives the start-up and save-results dialogs through their named controls as a user would. It
 * then checks the DialogResult and the public fields each dialog leaves for its caller.
 */
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    public class FormsAndResourcesTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            // The search goes through nested containers as well and takes the first match, so a
            // misspelt name throws an IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void StartAndSaveResultDialogsReturnTheUsersChoice()
        {
            using (var start = new FormStartIET())
            {
                // Show rather than ShowDialog keeps the test in control, and a button's
                // PerformClick only clicks when the button can be selected, which needs a visible
                // form.
                start.Show();
                Find<RadioButton>(start, "rb_existing").Checked = true;
                Find<Button>(start, "btn_ok").PerformClick();
                Assert.Equal(DialogResult.OK, start.DialogResult);
                Assert.False(start.createNew);
            }
            using (var save = new FormSaveResultsInfo())
            {
                save.Show();
                var ok = Find<Button>(save, "btn_ok");
                Find<TextBox>(save, "tb_name").Text = " Spring plan ";
                // A name alone keeps OK disabled; a type must be chosen too. The name's padding is
                // trimmed by the dialog, as the later check on name shows.
                Assert.False(ok.Enabled);
                Find<ComboBox>(save, "cb_type").SelectedItem = "Benchmark";
                Assert.True(ok.Enabled);
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, save.DialogResult);
                Assert.Equal("Spring plan", save.name);
                Assert.Equal("Benchmark", save.type);
            }
        }
    }
}
