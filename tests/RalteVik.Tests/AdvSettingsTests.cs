/*
 * Checks that the Advanced Settings dialog, reached from the PST destination panel, stores a page
 * layout only once an orientation is chosen. SavePageLayout sets a one-shot hook on the Answerer
 * that fills the dialog when it appears. It then opens the dialog through its click handler and
 * rereads the saved appSettings value from the exe config.
 */
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalteVik.Tests
{
    public class AdvSettingsTests
    {
        /// <summary>
        /// Searches the whole control tree by name; Single throws when the name matches no control
        /// or more than one.
        /// </summary>
        private static T Control<T>(Control p_parent, string p_name) where T : Control
        {
            return (T)p_parent.Controls.Find(p_name, true).Single();
        }

        /// <summary>
        /// Opens Adv Settings from the PST destination panel, sets the page layout, saves and
        /// closes; returns the stored value.
        /// </summary>
        private static string SavePageLayout(Ui.Answerer p_answerer, bool p_orientation)
        {
            DestinationForm destination = new DestinationForm(null, Models.Writers.PST, Models.Readers.EML);
            p_answerer.OnForm = form =>
            {
                if (!(form is Advance_Settings))
                    return false;
                Control<NumericUpDown>(form, "numericUpDown_top").Value = 5;
                Control<ComboBox>(form, "comboBox_PageSize").Text = "Letter";
                Control<RadioButton>(form, "radioButton_LandScape").Checked = p_orientation;
                // Clicked after this tick, so that the prompt Save may show gets answered.
                form.BeginInvoke((MethodInvoker)delegate
                {
                    Control<Button>(form, "btn_Save").PerformClick();
                    Control<Button>(form, "btn_cancel").PerformClick();
                });
                return true;
            };
            // The handler is reached by reflection; the hook above fills the dialog while it is
            // open, and the config is reread only after the handler returns.
            Reflect.Call(destination.objDestinationForm_PSTWriter, "btn_AdvSettings_Click", destination.objDestinationForm_PSTWriter.btn_AdvSettings, System.EventArgs.Empty);
            KeyValueConfigurationElement stored = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath).AppSettings.Settings["PageLayout"];
            return stored == null ? null : stored.Value;
        }

        [Fact]
        public void SavedPageLayoutIsStoredOnlyWithAnOrientation()
        {
            // A null value removes PageLayout for this test, so a refused save leaves no key and
            // SavePageLayout returns null; Dispose puts the old value back.
            using (Ui.Program program = Ui.Start("PageLayout", null))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                Assert.Null(SavePageLayout(answerer, false));
                Assert.Equal(new[] { "Please select page orientation." }, answerer.Messages);

                // 5 is the top margin set in the hook, Letter the page size and Landscape the
                // orientation; the 1.0 entries are values the hook leaves alone.
                Assert.Equal("5;1.0;1.0;1.0;Letter;Landscape", SavePageLayout(answerer, true));
            }
        }
    }
}
