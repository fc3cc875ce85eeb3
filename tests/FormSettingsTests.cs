/*
 * Tests FormSettings opened as a non-modal window over a running Form1. Each test starts with
 * default settings and a fresh Form1. Open shows the dialog and pumps its messages, and controls
 * are found by their visible text. Tests check activation gating through ClassKey, that each
 * control saves its setting at once, the autostart value in the Run key, the export and import
 * round trip, the confirmation boxes, and the error box shown when a handler fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static addleds.Tests.TestHelper;

namespace addleds.Tests
{
    /// <summary>The settings dialog shown over a Form1, as another version's main window opens it.</summary>
    public class FormSettingsTests : IDisposable
    {
        Form1 form1;
        FormSettings settings;
        /// <summary>
        /// The same Default instance the program uses; Reload re-reads the saved store, so
        /// assertions see only what was persisted.
        /// </summary>
        Properties.Settings saved = Properties.Settings.Default;

        public FormSettingsTests()
        {
            FreshSettings();
            form1 = StartForm1();
        }

        public void Dispose()
        {
            // Null when the test never opened the dialog.
            if (settings != null && !settings.IsDisposed)
            {
                settings.Close();
            }
            form1.Close();
        }

        void Open()
        {
            settings = new FormSettings(form1);
            settings.Show();
            // Lets the shown dialog build and lay out its controls before tests look them up.
            Application.DoEvents();
        }

        T Control<T>(string text) where T : Control
        {
            // Single throws when no control, or more than one, has this text, so each text used
            // here must be unique in the dialog.
            return All<T>(settings).Single(c => c.Text == text);
        }

        static void Click(Control control)
        {
            // Calls the protected OnClick by reflection, so a CheckBox toggles and its handlers
            // run without real mouse input.
            Call(control, "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void NotActivatedShowsTheRedSquareAndDisablesTheGatedGroups()
        {
            // Forces the not-activated state before the dialog reads it.
            ClassKey.activated = false;
            Open();

            Assert.EndsWith(" - Settings", settings.Text);
            Assert.Equal("Not activated", All<Label>(settings).Single(l => l.Text == "Not activated").Text);
            // The 20-pixel-wide picture is the status square, which must carry an image.
            Assert.NotNull(All<PictureBox>(settings).Single(p => p.Size.Width == 20).BackgroundImage);
            foreach (string text in new[] { "Desktop", "Taskbar", "Reset All", "Export" })
            {
                // The group holding each gated control is disabled, not only the control itself;
                // First is used because these texts may appear more than once.
                Assert.False(All<Control>(settings).First(c => c.Text == text).Parent.Enabled);
            }
            Assert.False(Control<CheckBox>("Enable Hot Corners").Enabled);
            Assert.True(Control<CheckBox>("Autostart").Enabled);
            // The sound group is absent altogether, not merely disabled.
            Assert.DoesNotContain(All<GroupBox>(settings), g => g.Text == "Play Sound when");
        }

        [Fact]
        public void WithTheTrialStartedEachControlSavesItsSetting()
        {
            // With fresh settings, checkActivated must report true.
            Assert.True(ClassKey.checkActivated());
            Open();
            Assert.Null(All<Label>(settings).FirstOrDefault(l => l.Text == "Not activated"));

            Control<RadioButton>("Classic").Checked = true;
            Click(Control<CheckBox>("Compact"));
            Click(All<CheckBox>(settings).Single(c => c.Text == "Taskbar"));
            Click(Control<CheckBox>("Hot Corner"));
            // The dialog has only one NumericUpDown; it sets hideDuration.
            All<NumericUpDown>(settings).Single().Value = 7;
            Click(Control<CheckBox>("Enable Hot Corners"));
            Click(Control<CheckBox>("Turning On"));
            Click(Control<CheckBox>("Turning Off"));
            // Nothing closed the dialog, so after Reload these values show that each control saved
            // on its own.
            saved.Reload();

            Assert.Equal((int)ViewTypeEnum.Classic, saved.viewTypeEnumInt);
            Assert.True(saved.compactMode);
            Assert.True(saved.enableModItemsTaskBar);
            Assert.True(saved.enableModItemsHotCorner);
            Assert.Equal(7, saved.hideDuration);
            Assert.True(saved.enableHotCorners);
            Assert.True(saved.onSound);
            Assert.True(saved.offSound);
        }

        [Fact]
        public void AutostartBoxWritesAndRemovesTheRunValue()
        {
            Open();
            RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey);

            Click(Control<CheckBox>("Autostart"));
            string name = run.GetValueNames().Single();
            // Unlike Form1's menu item, the dialog stores the path followed by " autostart".
            Assert.Equal(Application.ExecutablePath + " autostart", run.GetValue(name));
            Click(Control<CheckBox>("Autostart"));
            Assert.Empty(run.GetValueNames());
        }

        [Fact]
        public void ExportWritesTheFileThatImportReadsBack()
        {
            Assert.True(ClassKey.checkActivated());
            // A unique temporary file name, so runs never share a file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ald");
            saved.hideDuration = 9;
            saved.viewTypeEnumInt = (int)ViewTypeEnum.Menu;
            saved.onSound = true;
            Open();

            AnswerNextFileDialog(file);
            Click(Control<Button>("Export"));
            Assert.Contains("<hideDuration>9</hideDuration>", File.ReadAllText(file));

            // Reset clears the values, so the asserts below can only pass through the import.
            saved.Reset();
            AnswerNextFileDialog(file);
            Assert.True(ClassExportImport.Import());
            saved.Reload();
            Assert.Equal(9, saved.hideDuration);
            Assert.Equal((int)ViewTypeEnum.Menu, saved.viewTypeEnumInt);
            Assert.True(saved.onSound);
        }

        [Fact]
        public void ImportSkipsValuesOutOfRangeUndefinedOrMalformed()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ald");
            // hideDuration 11, viewTypeEnumInt 9, compactMode "maybe" and currentLanguage 1000 are
            // all invalid; only offSound True is valid.
            File.WriteAllLines(file, new[] { "<AddLedsSettings>", "<hideDuration>11</hideDuration>", "<viewTypeEnumInt>9</viewTypeEnumInt>",
                "<compactMode>maybe</compactMode>", "<currentLanguage>1000</currentLanguage>", "<offSound>True</offSound>", "</AddLedsSettings>" });

            AnswerNextFileDialog(file);
            // Import still reports success when it skips entries.
            Assert.True(ClassExportImport.Import());

            // Skipped entries leave the fresh values: 3, 0 and false. The invalid language ends as
            // Custom, while offSound is taken from the file.
            Assert.Equal(3, saved.hideDuration);
            Assert.Equal(0, saved.viewTypeEnumInt);
            Assert.False(saved.compactMode);
            Assert.Equal((int)LanguagesEnum.Custom, saved.currentLanguage);
            Assert.True(saved.offSound);
        }

        [Fact]
        public void ResetAndUpgradeAskFirstAndCancelDoesNothing()
        {
            Assert.True(ClassKey.checkActivated());
            // Saved first so that Reload after each Cancel shows nothing was reset.
            saved.hideDuration = 8;
            saved.Save();
            Open();

            // Both buttons ask "Are you sure?" with text ending in "and restart"; cancelling must
            // leave the settings and the dialog as they were.
            foreach (string button in new[] { "Reset All", "Upgrade" })
            {
                string title = null;
                string question = null;
                AnswerNextBox(DialogResult.No, box =>
                {
                    title = box.Text;
                    question = All<Label>(box).Single().Text;
                    // Found by Name, the untranslated key FormMessage gives it, since the caption
                    // may be translated; it returns No.
                    All<Button>(box).Single(b => b.Name == "Cancel").PerformClick();
                });
                Control<Button>(button).PerformClick();

                Assert.Equal("Are you sure?", title);
                Assert.EndsWith("and restart", question);
                saved.Reload();
                Assert.Equal(8, saved.hideDuration);
                Assert.False(settings.IsDisposed);
            }
        }

        [Fact]
        public void OpenShowsTheFolderOfUserConfig()
        {
            Assert.True(ClassKey.checkActivated());
            string log = Path.GetTempFileName();
            // The test watches the file named in STUBS_LOG for an explorer.exe line.
            Environment.SetEnvironmentVariable("STUBS_LOG", log);
            Open();

            Control<Button>("Open").PerformClick();
            // Waits up to 50 × 100 ms = 5 s for the log to get any text.
            for (int i = 0; i < 50 && File.ReadAllText(log) == ""; i++)
            {
                System.Threading.Thread.Sleep(100);
            }

            // The folder opened must lie under LocalApplicationData, in addleds.
            Assert.StartsWith("explorer.exe: " + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/addleds", File.ReadAllText(log).Trim());
        }

        [Fact]
        public void FailingHandlerShowsItsMessageInsteadOfEnding()
        {
            Assert.True(ClassKey.checkActivated());
            Open();

            string title = null;
            string message = null;
            // The folder does not exist, so the export fails after the file dialog closes.
            AnswerNextFileDialog("/no/such/folder/settings.ald");
            Application.DoEvents();
            // The outer handler spends itself on the first modal box, the file dialog, and only
            // then arms the handler for the error box that follows.
            WhenBoxOpens(first => AnswerNextBox(DialogResult.OK, box =>
            {
                title = box.Text;
                message = All<Label>(box).Single().Text;
            }));
            Click(Control<Button>("Export"));

            // The failure is shown in an "Error" box carrying the message, and the dialog stays
            // open.
            Assert.Equal("Error", title);
            Assert.Contains("/no/such/folder", message);
            Assert.False(settings.IsDisposed);
        }
    }
}
