/*
 * Opens the options dialog, the welcome wizard and the licence form directly and checks what they
 * write back to App. Field initialisers capture frogger, frog and bork, and the constructor
 * captures the two settings the tests change, loading settings first if none are loaded yet.
 * Dispose restores all of them, so each test leaves App as it found it. Dialogs are reached by
 * control name through Controls.Find and driven by setting their values and clicking their
 * buttons.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using almeRix.UI;
using almeRix.UI.Options;
using almeRix.UI.WelcomeWizard;
using Xunit;
using AppSettings = almeRix.Settings.AppSettings;
using OptionsDialog = almeRix.UI.Options.Options;

namespace almeRix.Tests
{
    public class WindowsTests : IDisposable
    {
        /// <summary>
        /// frogger is private to App, so it is read and restored by reflection, while the test
        /// itself writes through Frogger.
        /// </summary>
        private static readonly FieldInfo frogger = typeof(App).GetField("frogger", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object oldFrogger = frogger.GetValue(null);
        private readonly bool oldFrog = App.frog;
        private readonly bool oldBork = App.bork;
        private readonly int oldInterval;
        private readonly int oldOlderThan;

        public WindowsTests()
        {
            if (App.Settings == null)
            {
                App.LoadSettings();
            }
            oldInterval = App.Settings.Updating.ScheduleInterval;
            oldOlderThan = App.Settings.Cleanup.OlderThanNumber;
        }

        public void Dispose()
        {
            frogger.SetValue(null, oldFrogger);
            App.frog = oldFrog;
            App.bork = oldBork;
            App.Settings.Updating.ScheduleInterval = oldInterval;
            App.Settings.Cleanup.OlderThanNumber = oldOlderThan;
        }

        [Fact]
        public void OptionsAppliesAndSavesOnlyTheChangedPage()
        {
            App.Settings.Updating.ScheduleInterval = 60;
            App.Settings.Cleanup.OlderThanNumber = 2;
            // The settings file path is a private instance field of AppSettings. It is read so the
            // test can load exactly the file Save wrote.
            string file = (string)typeof(AppSettings).GetField("appSettingsPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(App.Settings);
            // the mail profile's folder, which the add-in's start makes (App.LoadProfiles) before the settings are saved there
            Directory.CreateDirectory(Path.GetDirectoryName(file.Replace('\\', Path.DirectorySeparatorChar)));
            using (OptionsDialog options = new OptionsDialog(null, "Updating"))
            {
                // the cleanup page still shows 2: applying it would write 2 back
                App.Settings.Cleanup.OlderThanNumber = 3;
                ((Updating)options.Controls.Find("Updating", true)[0]).updownDefaultInterval.Value = 90;

                // ApplyAll runs before Save. The file should then hold 90 from the edited Updating
                // page and 3 as set directly, which shows the untouched cleanup page did not write
                // its 2 back.
                options.ApplyAll(null);
                options.Save();
            }

            // The file is loaded through the serializer rather than read from App.Settings, so the
            // check is against the disk, not memory.
            AppSettings saved = AppSettingsSerializer.LoadSettings(file);
            Assert.Equal(90, saved.Updating.ScheduleInterval);
            Assert.Equal(3, saved.Cleanup.OlderThanNumber);
        }

        [Fact]
        public void WizardFinishAppliesTheSettingsStepAndReturnsOK()
        {
            App.Settings.Updating.ScheduleInterval = 60;
            using (WizWelcome wizard = new WizWelcome())
            {
                ((Step4Settings)wizard.Controls.Find("step4Settings", true)[0]).updownDefaultInterval.Value = 45;
                Button finish = (Button)wizard.Controls.Find("btnFinish", true)[0];
                // The click is made from Shown so that it runs inside ShowDialog's loop. If Finish
                // leaves the result at None, Close ends the dialog, which then returns Cancel
                // rather than hanging, and the assertion fails.
                wizard.Shown += delegate
                {
                    finish.PerformClick();
                    if (wizard.DialogResult == DialogResult.None)
                    {
                        wizard.Close();
                    }
                };

                Assert.Equal(DialogResult.OK, wizard.ShowDialog());
            }
            // Finishing should replace the 60 set above with the 45 entered on the settings step.
            Assert.Equal(45, App.Settings.Updating.ScheduleInterval);
        }

        [Fact]
        public void LicenceDialogShowsTheTrialState()
        {
            // as the start leaves it on day 12 of the evaluation
            App.frog = true;
            App.bork = false;
            // With frog on, bork off and Frogger at 12, the form is expected to show 18 in lblDays
            // and a visible evaluation panel.
            App.Frogger = 12;
            using (Corp corp = new Corp())
            {
                // The form is shown first because a control's Visible reads false while its form
                // is hidden.
                corp.Show();
                Assert.Equal("18", corp.Controls.Find("lblDays", true)[0].Text);
                Assert.True(corp.Controls.Find("pnlEvaluation", true)[0].Visible);
            }

            // and once the evaluation is over
            App.bork = true;
            // frog stays true from above. With bork on and Frogger at 31, the expired panel and
            // the limitations link are expected instead.
            App.Frogger = 31;
            using (Corp corp = new Corp())
            {
                corp.Show();
                Assert.True(corp.Controls.Find("pnlEvaluationOver", true)[0].Visible);
                Assert.True(corp.Controls.Find("lnkLimitations", true)[0].Visible);
            }
        }
    }
}
