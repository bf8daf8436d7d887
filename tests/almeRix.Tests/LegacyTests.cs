/*
 * Shows the options dialog on its sign-in page and checks that, when authorizing cannot reach the
 * service, the PIN text box stays disabled.
 */
using System.Windows.Forms;
using Xunit;
using OptionsDialog = almeRix.UI.Options.Options;
using TwitterPage = almeRix.UI.Options.Twitter;

namespace almeRix.Tests
{
    public class LegacyTests
    {
        [Fact]
        public void OptionsHostsTheTwitterPageWhichCantSignIn()
        {
            // Settings are loaded only when no earlier test has already loaded them.
            if (App.Settings == null)
            {
                App.LoadSettings();
            }
            using (OptionsDialog options = new OptionsDialog(null, "Twitter"))
            {
                options.Show();
                TwitterPage page = Assert.IsType<TwitterPage>(options.Controls.Find("Twitter", true)[0]);

                // the sign-in service can't be reached: the PIN row stays off
                ((Button)page.Controls["btnAuthorize"]).PerformClick();
                Assert.False(page.Controls["txtPIN"].Enabled);
            }
        }
    }
}
