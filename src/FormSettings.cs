/*
 * Builds a settings window for the main form: on Load it lays out a three-by-three grid of group
 * boxes, each filled with check boxes, radio buttons, a number box or buttons bound to properties
 * of the shared settings object. Controls are created and given their stored values first, and
 * their change handlers only write back once the Shown event has set initOk, so building the
 * window saves nothing. Each accepted change is written to the settings and saved at once. Reset,
 * Upgrade and a successful Import instead restart the program by launching the entry assembly
 * again and exiting. Groups that need activation, as reported by ClassKey.activated, are disabled,
 * and the last grid cell shows either the sound options or a not-activated notice.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace addleds
{
    /// <summary>
    /// Settings dialog for a Form1 with no OK or Cancel step: each handler persists its own change,
    /// so closing the window only dismisses it.
    /// </summary>
    public class FormSettings : Form
    {
        /// <summary>
        /// Values of these enums are stored in control Tag properties, so one shared handler per
        /// group can tell which control raised the event.
        /// </summary>
        private enum ExportImportEnum { Export, Import }
        private enum ModButtonEnum { TaskBar, HotCorner }
        /// <summary>
        /// Declaration order must match the cmdArray and infoArray entries in initSavedSettings,
        /// because the loop index there serves as both array index and enum value.
        /// </summary>
        private enum SavedSettingsEnum { Reset, Upgrade, Open }
        private enum SoundEnum { On, Off }

        /// <summary>
        /// Single shared settings instance; every handler changes a property on it and calls Save
        /// straight away.
        /// </summary>
        private static Properties.Settings savedSettings = Properties.Settings.Default;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Owner window, closed by restart before the application exits.
        /// </summary>
        private Form1 mainForm1;
        private ToolTip toolTip = new ToolTip();
        /// <summary>
        /// False until the form has been shown; every change handler returns early while it is
        /// false, so events raised while initial values are set during Load are not saved back.
        /// </summary>
        private bool initOk;
        /// <summary>
        /// Help texts for the saved-settings buttons, kept so the click handler can reuse the same
        /// text as its confirmation question.
        /// </summary>
        private string[] infoArray;
        /// <summary>
        /// Left indent shared by check boxes, radio buttons and the number box.
        /// </summary>
        private Padding paddingCheckBox = new Padding(12, 0, 0, 0);
        private TableLayoutPanel tableLayoutPanelMain = new TableLayoutPanel();
        private Button exitButton = new Button();
        /// <summary>
        /// Text brush for the owner-drawn tool tip; setTheme replaces it to match the theme.
        /// </summary>
        private Brush tooltipTextColor = Brushes.Black;

        /// <summary>
        /// Range limits for the display duration number box, in the seconds its label shows.
        /// </summary>
        public const int displayDurationMinimum = 1;
        public const int displayDurationMaximum = 10;
        /// <summary>
        /// Every panel copies this style, so one value controls grid borders everywhere;
        /// unassigned, it holds None.
        /// </summary>
        private TableLayoutPanelCellBorderStyle borderStyle;

        /// <summary>
        /// InitializeComponent only wires Load and Shown; the visible controls are built later in
        /// the Load handler.
        /// </summary>
        public FormSettings(Form1 mainForm)
        {
            InitializeComponent();
            mainForm1 = mainForm;
        }

        /// <summary>
        /// Order matters: generalInit sets size, theme and tool tip before initControls builds the
        /// grid, and langInit runs last so the language pass reaches every control. An exception at
        /// any step is shown in a message and leaves the form partly built.
        /// </summary>
        private void FormSettings_Load(object sender, EventArgs e)
        {
            try
            {
                generalInit();
                initControls();
                langInit();
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// Shown fires after Load has finished, so setting initOk here marks the point from which
        /// user changes are persisted.
        /// </summary>
        private void FormSettings_Shown(object sender, EventArgs e)
        {
            try
            {
                initOk = true;
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        private void generalInit()
        {
            Theme.setForm(this);
            Text = Application.ProductName + " - " + LangClass.getTextFromDict("Settings");
            Icon = Properties.Resources.iconmulti;

            MinimizeBox = false;
            MaximizeBox = false;
            // Esc triggers exitButton, whose click handler closes the form.
            CancelButton = exitButton;

            // Worked numbers: the form starts at 800 by 380, which is also its minimum, and the
            // user can grow it to at most 1000 by 480.
            Size = new Size(800, 380);
            MinimumSize = Size;
            MaximumSize = new Size(Width + 200, Height + 100);

            Padding = new Padding(10);
            exitButton.Click += ExitButton_Click;

            // Tips appear after 200 ms, reappear after 50 ms and stay for 15 s; OwnerDraw hands
            // sizing and painting to the Popup and Draw handlers below.
            toolTip.InitialDelay = 200;
            toolTip.ReshowDelay = 50;
            toolTip.AutoPopDelay = 15000;
            toolTip.OwnerDraw = true;
            toolTip.Draw += SettingsToolTip_Draw;
            toolTip.Popup += SettingsToolTip_Popup;
        }

        /// <summary>
        /// The order of these calls decides grid placement. The main panel fills cells row by row
        /// and skips cells taken by a row span, so operating mode lands in column 0 rows 0-1,
        /// modifier buttons at column 1 row 0, saved settings in column 2 rows 0-1, display
        /// duration at column 1 row 1, and others, export/import and the last group fill row 2.
        /// </summary>
        private void initControls()
        {
            initTableLayoutPanelMain();
            initOperatingMode();
            initModifierButtons();
            initSavedSettings();
            initHideDuration();
            initOthers();
            initExportImport();

            // The last cell holds either the not-activated notice or, once activated, the sound
            // options.
            if (!ClassKey.activated)
            {
                initNotActivated();
            }
            else
            {
                initSound();
            }

            // Font and theme are applied after all controls exist, so they also reach the new
            // children.
            fontSettings();
            setTheme();
        }

        /// <summary>
        /// Adds two independent check boxes rather than a choice: one for a sound when turning on
        /// and one for turning off.
        /// </summary>
        private void initSound()
        {
            GroupBox gb = new GroupBox();
            gb.Dock = DockStyle.Fill;
            gb.Text = LangClass.getTextFromDict("PlaySound");
            tableLayoutPanelMain.Controls.Add(gb);

            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.CellBorderStyle = borderStyle;
            tlp.Dock = DockStyle.Fill;
            tlp.ColumnCount = 1;
            tlp.RowCount = 2;
            for (int i = 0; i < tlp.RowCount; i++)
            {
                // 100 / RowCount is integer division here; with two rows, each gets 50 percent.
                RowStyle rs = new RowStyle(SizeType.Percent, 100 / tlp.RowCount);
                tlp.RowStyles.Add(rs);
            }
            gb.Controls.Add(tlp);

            foreach (var i in Enum.GetValues(typeof(SoundEnum)))
            {
                CheckBox cb = new CheckBox();
                cb.AutoSize = true;
                cb.Tag = i;
                cb.Dock = DockStyle.Fill;
                cb.Padding = paddingCheckBox;
                if ((SoundEnum)i == SoundEnum.On)
                {
                    cb.Text = LangClass.getTextFromDict("TurningOn");
                    // Checked is set before the handler is attached, so these initial values
                    // trigger no save.
                    cb.Checked = savedSettings.onSound;
                }
                else
                {
                    cb.Text = LangClass.getTextFromDict("TurningOff");
                    cb.Checked = savedSettings.offSound;
                }
                cb.CheckedChanged += CheckBoxSound_CheckedChanged;
                tlp.Controls.Add(cb);
            }
        }

        /// <summary>
        /// The tag tells which of the two sound flags to update; any value other than On is treated
        /// as Off.
        /// </summary>
        private void CheckBoxSound_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!initOk)
                {
                    return;
                }

                CheckBox cb = (CheckBox)sender;
                SoundEnum se = (SoundEnum)cb.Tag;
                if (se == SoundEnum.On)
                {
                    savedSettings.onSound = cb.Checked;
                }
                else
                {
                    savedSettings.offSound = cb.Checked;
                }

                savedSettings.Save();
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// Adds an auto-sized, centred two-column panel with a red square beside the not-activated
        /// text, in the grid cell the sound group uses when activated.
        /// </summary>
        private void initNotActivated()
        {
            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.CellBorderStyle = borderStyle;
            tlp.RowCount = 1;
            tlp.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlp.ColumnCount = 2;
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlp.AutoSize = true;
            tlp.Anchor = AnchorStyles.None;
            tableLayoutPanelMain.Controls.Add(tlp);

            PictureBox pb = new PictureBox();
            pb.Size = new Size(20, 20);
            pb.Anchor = AnchorStyles.None;
            pb.BackgroundImageLayout = ImageLayout.Center;
            pb.BackgroundImage = ClassMyImages.getFullSquare(Color.Red);
            tlp.Controls.Add(pb);

            Label lb = new Label();
            lb.AutoSize = true;
            lb.Anchor = AnchorStyles.None;
            lb.Text = LangClass.getTextFromDict("NotActivated");
            tlp.Controls.Add(lb);
        }

        /// <summary>
        /// Export and Import buttons each take one half-width column; the whole panel is disabled
        /// unless ClassKey.activated is true.
        /// </summary>
        private void initExportImport()
        {
            GroupBox gb = new GroupBox();
            gb.Dock = DockStyle.Fill;
            gb.Text = LangClass.getTextFromDict("Export") + " / " + LangClass.getTextFromDict("Import");
            tableLayoutPanelMain.Controls.Add(gb);

            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.CellBorderStyle = borderStyle;
            tlp.Dock = DockStyle.Fill;
            tlp.ColumnCount = 2;
            tlp.RowCount = 1;
            tlp.Enabled = ClassKey.activated;
            for (int i = 0; i < tlp.ColumnCount; i++)
            {
                // Float division, so two columns get 50 percent each.
                ColumnStyle cs = new ColumnStyle(SizeType.Percent, 100f / tlp.ColumnCount);
                tlp.ColumnStyles.Add(cs);
            }
            gb.Controls.Add(tlp);

            foreach (var i in Enum.GetValues(typeof(ExportImportEnum)))
            {
                Button bt = new Button();
                bt.Tag = i;
                if ((ExportImportEnum)i == ExportImportEnum.Export)
                {
                    bt.Text = LangClass.getTextFromDict("Export");
                }
                else
                {
                    bt.Text = LangClass.getTextFromDict("Import");
                }
                bt.Dock = DockStyle.Fill;
                bt.FlatStyle = FlatStyle.Flat;
                bt.Margin = new Padding(14, 17, 14, 20);
                bt.Click += ButtonExportImport_Click;
                tlp.Controls.Add(bt);
            }
        }

        /// <summary>
        /// Export runs without asking. Import first asks for confirmation and restarts the program
        /// only when ClassExportImport.Import returns true; a declined prompt or a false result
        /// leaves everything unchanged.
        /// </summary>
        private void ButtonExportImport_Click(object sender, EventArgs e)
        {
            try
            {
                ExportImportEnum exportImport = (ExportImportEnum)((Button)sender).Tag;

                switch (exportImport)
                {
                    case ExportImportEnum.Export:
                        ClassExportImport.Export();
                        break;
                    case ExportImportEnum.Import:
                        if (areYouSure(LangClass.getTextFromDict("ImportSettings"), this))
                        {
                            if (ClassExportImport.Import())
                            {
                                restart();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// Two stacked check boxes: autostart, kept outside savedSettings, and hot corners, kept in
        /// it.
        /// </summary>
        private void initOthers()
        {
            GroupBox gb = new GroupBox();
            gb.Dock = DockStyle.Fill;
            gb.Text = LangClass.getTextFromDict("Others");
            tableLayoutPanelMain.Controls.Add(gb);

            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.CellBorderStyle = borderStyle;
            tlp.Dock = DockStyle.Fill;
            tlp.ColumnCount = 1;
            tlp.RowCount = 2;
            for (int i = 0; i < tlp.RowCount; i++)
            {
                RowStyle rs = new RowStyle(SizeType.Percent, 100f / tlp.RowCount);
                tlp.RowStyles.Add(rs);
            }
            gb.Controls.Add(tlp);

            CheckBox cb;
            cb = new CheckBox();
            cb.Dock = DockStyle.Fill;
            cb.Padding = paddingCheckBox;
            // If reading the autostart state throws, the box stays unchecked and disabled instead
            // of failing the whole build.
            try
            {
                cb.Checked = ClassAutostart.getAutostartInit();
            }
            catch
            {
                cb.Enabled = false;
            }
            cb.Text = LangClass.getTextFromDict("Autostart");
            cb.AutoSize = true;
            cb.CheckedChanged += CheckBoxAutostart_CheckedChanged;
            tlp.Controls.Add(cb);

            cb = new CheckBox();
            cb.Dock = DockStyle.Fill;
            cb.Padding = paddingCheckBox;
            cb.Checked = savedSettings.enableHotCorners;
            cb.Text = LangClass.getTextFromDict("EnableHotCorners");
            cb.AutoSize = true;
            // The hot-corner switch can only be changed when activated.
            cb.Enabled = ClassKey.activated;
            cb.CheckedChanged += CheckBoxEnableHotCorners_CheckedChanged;
            tlp.Controls.Add(cb);
        }

        /// <summary>
        /// Toggles the stored flag instead of copying cb.Checked; each change event flips it once.
        /// </summary>
        private void CheckBoxEnableHotCorners_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!initOk)
                {
                    return;
                }
                savedSettings.enableHotCorners = !savedSettings.enableHotCorners;
                savedSettings.Save();
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// Writes the new autostart state through ClassAutostart on every change; nothing is stored
        /// in savedSettings.
        /// </summary>
        private void CheckBoxAutostart_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!initOk)
                {
                    return;
                }

                CheckBox cb = (CheckBox)sender;
                ClassAutostart.setAutostartRegistry(cb.Checked);
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// Measures the tip text in the main panel's font, wrapping at 300 px, then adds 10 px of
        /// width and 15 px of height. For example, text measuring 280 by 45 gives a 290 by 60 tip.
        /// Errors are swallowed, so the default size is used.
        /// </summary>
        private void SettingsToolTip_Popup(object sender, PopupEventArgs e)
        {
            try
            {
                Size sz = TextRenderer.MeasureText(toolTip.GetToolTip(e.AssociatedControl), tableLayoutPanelMain.Font, new Size(300, int.MaxValue), TextFormatFlags.WordBreak);
                e.ToolTipSize = new Size(sz.Width + 10, sz.Height + 15);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Paints background and border, then draws the text inside a rectangle inset 2 px on each
        /// side, using the brush chosen in setTheme. Drawing errors are ignored.
        /// </summary>
        private void SettingsToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            try
            {
                Font f = tableLayoutPanelMain.Font;
                e.DrawBackground();
                e.DrawBorder();
                RectangleF rec = new RectangleF(2, 2, e.Bounds.Width - 4, e.Bounds.Height - 4);
                e.Graphics.DrawString(e.ToolTipText, f, tooltipTextColor, rec);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Spans two grid rows; each of its three rows pairs a command button with a help icon
        /// whose tool tip explains that command.
        /// </summary>
        private void initSavedSettings()
        {
            GroupBox gb = new GroupBox();
            gb.Dock = DockStyle.Fill;
            gb.Text = LangClass.getTextFromDict("SavedSettings");
            tableLayoutPanelMain.SetRowSpan(gb, 2);
            tableLayoutPanelMain.Controls.Add(gb);

            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.CellBorderStyle = borderStyle;
            tlp.Dock = DockStyle.Fill;
            tlp.RowCount = 3;
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33f));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33f));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33f));
            tlp.ColumnCount = 2;
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65f));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35f));
            tlp.Enabled = ClassKey.activated;
            gb.Controls.Add(tlp);

            string[] cmdArray =
            {
                LangClass.getTextFromDict("ResetAll"),
                LangClass.getTextFromDict("Upgrade"),
                LangClass.getTextFromDict("Open")
            };
            infoArray = new string[]
            {
                LangClass.getTextFromDict("ResetText"),
                LangClass.getTextFromDict("UpgradeText"),
                LangClass.getTextFromDict("OpenText")
            };

            var iArray = Enum.GetValues(typeof(SavedSettingsEnum));
            for (int i = 0; i < iArray.Length; i++)
            {
                Button bt = new Button();
                bt.Text = cmdArray[i];
                // The tag is the loop index as an int. The click handler unboxes it as
                // SavedSettingsEnum, which works because the enum's underlying type is int and its
                // order matches cmdArray and infoArray.
                bt.Tag = i;
                bt.FlatStyle = FlatStyle.Flat;
                bt.Dock = DockStyle.Fill;
                bt.Margin = new Padding(22, 14, 22, 14);
                bt.Click += ButtonSavedSettings_Click;
                tlp.Controls.Add(bt, 0, i);

                PictureBox pb = new PictureBox();
                pb.Tag = i;
                Bitmap helpbig = Properties.Resources.helpbig;
                pb.BackgroundImageLayout = ImageLayout.Center;
                // In the dark theme the help bitmap is recoloured to the dark foreground colour;
                // otherwise it is used unchanged.
                pb.BackgroundImage = savedSettings.darkTheme ? ClassMyImages.ChangeToColor(helpbig, Theme.foreColorDark) : helpbig;
                toolTip.SetToolTip(pb, infoArray[i]);
                pb.Dock = DockStyle.Fill;
                tlp.Controls.Add(pb, 1, i);
            }
        }

        /// <summary>
        /// Reset and Upgrade ask first, using the button's help text as the question, then save and
        /// restart. Open shows the folder holding the per-user config file in Explorer, with no
        /// prompt.
        /// </summary>
        private void ButtonSavedSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (!initOk)
                {
                    return;
                }

                SavedSettingsEnum sse = (SavedSettingsEnum)((Button)sender).Tag;
                string question = infoArray[(int)sse];

                if (sse == SavedSettingsEnum.Reset || sse == SavedSettingsEnum.Upgrade)
                {
                    if (areYouSure(question, this))
                    {
                        if (sse == SavedSettingsEnum.Reset)
                        {
                            savedSettings.Reset();
                        }
                        else
                        {
                            savedSettings.Upgrade();
                        }

                        // Save runs before restart, so the new process reads the reset or upgraded
                        // values.
                        savedSettings.Save();
                        restart();
                    }
                }
                else if (sse == SavedSettingsEnum.Open)
                {
                    // Only the directory of this per-user config file is passed to Explorer.
                    string path = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                    ProcessStartInfo psi = new ProcessStartInfo
                    {
                        FileName = "explorer.exe",
                        Arguments = Path.GetDirectoryName(path),
                        UseShellExecute = true,
                    };
                    Process.Start(psi);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// Starts a new copy of the entry assembly with a fixed argument, then closes the main form
        /// and exits. Because the new process is started first, a launch failure throws before
        /// anything is closed. With admin true, the runas verb asks Windows for elevation.
        /// </summary>
        private void restart(bool admin = false)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = Assembly.GetEntryAssembly().Location;
            psi.Arguments = "pp1966";
            if (admin)
            {
                psi.Verb = "runas";
            }
            Process.Start(psi);
            mainForm1.Close();
            Application.Exit();
        }

        /// <summary>
        /// Shows a modal yes/no message owned by ownerForm; only an explicit Yes returns true, so
        /// closing the dialog any other way counts as no.
        /// </summary>
        public static bool areYouSure(string question, Form ownerForm)
        {
            bool answer = false;
            FormMessage fm = new FormMessage(LangClass.getTextFromDict("Areyousure"), question, true, ownerForm);
            fm.ShowDialog(ownerForm);
            if (fm.DialogResult == DialogResult.Yes)
            {
                answer = true;
            }
            return answer;
        }

        private void initHideDuration()
        {
            GroupBox gb = new GroupBox();
            gb.Dock = DockStyle.Fill;
            gb.Text = LangClass.getTextFromDict("DisplayDuration");
            tableLayoutPanelMain.Controls.Add(gb);

            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.CellBorderStyle = borderStyle;
            tlp.Dock = DockStyle.Fill;
            tlp.RowCount = 1;
            tlp.ColumnCount = 2;
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            gb.Controls.Add(tlp);

            NumericUpDown nud = new NumericUpDown();
            nud.Anchor = AnchorStyles.Left;
            nud.Margin = paddingCheckBox;
            nud.Width = 60;
            nud.TextAlign = HorizontalAlignment.Center;
            // ReadOnly blocks typing, so the value changes only through the arrows and stays
            // within the range.
            nud.ReadOnly = true;
            nud.Minimum = displayDurationMinimum;
            nud.Maximum = displayDurationMaximum;
            // 3 is the fallback: a stored value outside 1 to 10 makes the next assignment throw,
            // the exception is swallowed and the box keeps 3, so a stored 12 shows as 3. The
            // fallback is not saved until the user changes the value.
            nud.Value = 3;
            try
            {
                nud.Value = savedSettings.hideDuration;
            }
            catch
            {
            }
            nud.ValueChanged += NumericUpDownDisplayDuration_ValueChanged;
            tlp.Controls.Add(nud);

            Label lb = new Label();
            lb.AutoSize = true;
            lb.Anchor = AnchorStyles.Left;
            lb.Padding = new Padding(4, 0, 0, 0);
            lb.Text = LangClass.getTextFromDict("Seconds");
            tlp.Controls.Add(lb);
        }

        /// <summary>
        /// The box moves in whole steps from whole values, so the cast to int loses nothing.
        /// </summary>
        private void NumericUpDownDisplayDuration_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!initOk)
                {
                    return;
                }

                NumericUpDown nud = (NumericUpDown)sender;
                savedSettings.hideDuration = (int)nud.Value;
                savedSettings.Save();
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// One percent-height row per ModButtonEnum value, each holding a check box tagged with
        /// that value.
        /// </summary>
        private void initModifierButtons()
        {
            GroupBox gb = new GroupBox();
            gb.Dock = DockStyle.Fill;
            gb.Text = LangClass.getTextFromDict("ModifierButtons");
            tableLayoutPanelMain.Controls.Add(gb);

            var iArray = Enum.GetValues(typeof(ModButtonEnum));
            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.CellBorderStyle = borderStyle;
            tlp.Dock = DockStyle.Fill;
            tlp.ColumnCount = 1;
            tlp.RowCount = iArray.Length;
            tlp.Enabled = ClassKey.activated;
            gb.Controls.Add(tlp);

            foreach (ModButtonEnum i in iArray)
            {
                // Integer division: two values give 50 percent per row.
                var s = new RowStyle(SizeType.Percent, 100 / tlp.RowCount);
                tlp.RowStyles.Add(s);

                CheckBox cb = new CheckBox();
                if (i == ModButtonEnum.TaskBar)
                {
                    cb.Text = LangClass.getTextFromDict("TaskBar");
                }
                else
                {
                    cb.Text = LangClass.getTextFromDict("HotCorner");
                }
                cb.AutoSize = true;
                cb.Tag = i;
                cb.Dock = DockStyle.Fill;
                cb.Padding = paddingCheckBox;
                switch (i)
                {
                    case ModButtonEnum.TaskBar:
                        cb.Checked = savedSettings.enableModItemsTaskBar;
                        break;
                    case ModButtonEnum.HotCorner:
                        cb.Checked = savedSettings.enableModItemsHotCorner;
                        break;
                }
                cb.CheckedChanged += CheckBoxModButton_CheckedChanged;
                tlp.Controls.Add(cb);
            }
        }

        /// <summary>
        /// The tag picks which of the two stored flags takes the box's new state; the save follows
        /// either way.
        /// </summary>
        private void CheckBoxModButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!initOk)
                {
                    return;
                }

                CheckBox cb = (CheckBox)sender;
                ModButtonEnum mbe = (ModButtonEnum)cb.Tag;

                switch (mbe)
                {
                    case ModButtonEnum.TaskBar:
                        savedSettings.enableModItemsTaskBar = cb.Checked;
                        break;
                    case ModButtonEnum.HotCorner:
                        savedSettings.enableModItemsHotCorner = cb.Checked;
                        break;
                }
                savedSettings.Save();
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// One radio button per ViewTypeEnum value plus one extra row for the compact-mode box,
        /// which is why RowCount is the value count plus one.
        /// </summary>
        private void initOperatingMode()
        {
            GroupBox gb = new GroupBox();
            gb.Dock = DockStyle.Fill;
            gb.Text = LangClass.getTextFromDict("OperatingMode");
            tableLayoutPanelMain.SetRowSpan(gb, 2);
            tableLayoutPanelMain.Controls.Add(gb);

            var iArray = Enum.GetValues(typeof(ViewTypeEnum));
            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.CellBorderStyle = borderStyle;
            tlp.Dock = DockStyle.Fill;
            tlp.ColumnCount = 1;
            tlp.RowCount = iArray.Length + 1;
            tlp.Enabled = ClassKey.activated;
            gb.Controls.Add(tlp);

            foreach (ViewTypeEnum i in iArray)
            {
                var s = new RowStyle(SizeType.Percent, 100 / tlp.RowCount);
                tlp.RowStyles.Add(s);

                RadioButton rb = new RadioButton();
                // Any value other than TaskBar, Desktop or Classic gets the Menu label.
                if (i == ViewTypeEnum.TaskBar)
                {
                    rb.Text = LangClass.getTextFromDict("TaskBar");
                }
                else if (i == ViewTypeEnum.Desktop)
                {
                    rb.Text = LangClass.getTextFromDict("Desktop");
                }
                else if (i == ViewTypeEnum.Classic)
                {
                    rb.Text = LangClass.getTextFromDict("Classic");
                }
                else
                {
                    rb.Text = LangClass.getTextFromDict("Menu");
                }
                rb.AutoSize = true;
                rb.Tag = i;
                rb.Dock = DockStyle.Fill;
                rb.Padding = paddingCheckBox;
                // The stored integer selects the matching enum value; if it matches none, no
                // button starts checked.
                rb.Checked = (int)i == savedSettings.viewTypeEnumInt;
                rb.CheckedChanged += RadioButtonOperatingMode_CheckedChanged;
                tlp.Controls.Add(rb);
            }

            // Compact mode is a check box in the same panel, so it does not take part in the radio
            // buttons' mutual exclusion.
            var ckb = new CheckBox();
            ckb.Text = LangClass.getTextFromDict("CompactMode");
            ckb.AutoSize = true;
            ckb.Dock = DockStyle.Fill;
            ckb.Padding = paddingCheckBox;
            ckb.Checked = savedSettings.compactMode;
            ckb.CheckedChanged += CompactModeCheckBox_CheckedChanged;
            var st = new RowStyle(SizeType.Percent, 100 / tlp.RowCount);
            tlp.RowStyles.Add(st);
            tlp.Controls.Add(ckb);
        }

        /// <summary>
        /// Copies the box state into compactMode and saves it.
        /// </summary>
        private void CompactModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!initOk)
                {
                    return;
                }

                CheckBox cb = (CheckBox)sender;
                savedSettings.compactMode = cb.Checked;
                savedSettings.Save();
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// The tag holds the ViewTypeEnum value, cast to its int form for storage in
        /// viewTypeEnumInt.
        /// </summary>
        private void RadioButtonOperatingMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!initOk)
                {
                    return;
                }

                RadioButton rb = (RadioButton)sender;
                savedSettings.viewTypeEnumInt = (int)rb.Tag;
                savedSettings.Save();
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// Three columns at 35, 35 and 30 percent and three rows at 34, 34 and 32 percent; each set
        /// sums to 100.
        /// </summary>
        private void initTableLayoutPanelMain()
        {
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.RowCount = 3;
            tableLayoutPanelMain.CellBorderStyle = borderStyle;

            float[] fc = { 35, 35, 30 };
            for (int i = 0; i < 3; i++)
            {
                tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, fc[i]));
            }

            float[] fr = { 34, 34, 32 };
            for (int i = 0; i < 3; i++)
            {
                tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, fr[i]));
            }

            Controls.Add(tableLayoutPanelMain);
        }

        /// <summary>
        /// Applies the language dictionary to the whole form after all controls have been added.
        /// </summary>
        private void langInit()
        {
            LangClass.applyLangDict(this);
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        private void fontSettings()
        {
            Theme.setFontSize(this);
        }

        /// <summary>
        /// Theme.setForm runs again now that the children exist. In the dark theme, the tip text
        /// brush then follows the form's ForeColor; otherwise it is black on light yellow.
        /// </summary>
        private void setTheme()
        {
            Theme.setForm(this);
            if (savedSettings.darkTheme)
            {
                tooltipTextColor = new SolidBrush(ForeColor);
                toolTip.BackColor = Color.FromArgb(0, 30, 50);
            }
            else
            {
                tooltipTextColor = Brushes.Black;
                toolTip.BackColor = Color.LightYellow;
            }
        }

        /// <summary>
        /// Disposes the component container when present, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only basic form properties and wires Load and Shown; SuspendLayout and
        /// ResumeLayout(false) batch these changes without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(792, 348);
            Name = "FormSettings";
            Text = "FormSettings";
            Load += FormSettings_Load;
            Shown += FormSettings_Shown;
            ResumeLayout(false);
        }
    }
}
