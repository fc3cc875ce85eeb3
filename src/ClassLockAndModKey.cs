/*
 * Reads and changes the Caps, Num and Scroll lock states and the Alt, Ctrl and Shift modifier
 * states, and builds the WinForms controls that show them: a row of labels in one shared
 * FlowLayoutPanel, a tray NotifyIcon per lock key, and a strip of picture boxes hosted in a menu.
 * All state sits in static fields, so setup is initFlowLayoutPanel, buildIconClassList and
 * getIconControlHost, after which a caller passes the lists from getLockKeyEnumList and
 * getModKeyEnumList to setLockColors and setModColors to recolor every surface. Clicks on any lock
 * surface reach one handler that reads the key from the sender's Tag and synthesizes a key press
 * with keybd_event, which flips that lock in the system.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static System.Windows.Forms.LinkLabel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace addleds
{
    /// <summary>
    /// Holds only static members, so every caller shares one panel, one icon list and one menu
    /// table.
    /// </summary>
    class ClassLockAndModKey
    {
        // https://docs.microsoft.com/en-us/windows/desktop/api/winuser/nf-winuser-keybd_event
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        /// <summary>
        /// GetAsyncKeyState reports the key's state at the moment of the call, while GetKeyState
        /// reports it as seen by the calling thread's message queue and carries the toggle bit.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int vKey);
        [DllImport("user32.dll")]
        private static extern short GetKeyState(int vKey);
        /// <summary>
        /// Passed as dwFlags to keybd_event to send a key release instead of a press.
        /// </summary>
        private const int KEYEVENTF_KEYUP = 0x0002;
        /// <summary>
        /// These are standard Windows virtual-key codes; VK_MENU is the Alt key and VK_APPS the
        /// context-menu key.
        /// </summary>
        private const byte VK_CAPITAL = 0x14;
        private const byte VK_NUMLOCK = 0x90;
        private const byte VK_SCROLL = 0x91;
        private const int VK_SHIFT = 0X10;
        private const int VK_CONTROL = 0X11;
        private const int VK_MENU = 0X12;
        private const int VK_LWIN = 0X5B;
        private const int VK_RWIN = 0X5C;
        private const int VK_INSERT = 0X2D;
        private const int VK_APPS = 0X5D;
        private const int VK_PAUSE = 0x13;
        /// <summary>
        /// labelHeight is the minimum height given to every label, and pictureBoxPixel is the side
        /// of the square close box.
        /// </summary>
        public const int labelHeight = 32;
        public const int pictureBoxPixel = 20;

        /// <summary>
        /// Read only for darkTheme, which picks the hover color of the menu picture boxes.
        /// </summary>
        private static Properties.Settings savedSettings = Properties.Settings.Default;

        /// <summary>
        /// Its Controls hold the close box first, then the lock labels, then the modifier labels;
        /// every recolor and visibility loop walks this collection.
        /// </summary>
        public static FlowLayoutPanel flowLayoutPanel = new FlowLayoutPanel();
        /// <summary>
        /// IsDark is read when labels are created and whenever setModColors runs, so changing it
        /// does not restyle existing labels until one of those happens.
        /// </summary>
        public static TaskBarColorStruct currentTaskBarColorStruct = new TaskBarColorStruct();
        /// <summary>
        /// Keys are boxed enum values of two enum types; boxed enum equality compares the type as
        /// well as the value, so LockKeyEnum and ModKeyEnum members never collide even when their
        /// numbers match.
        /// </summary>
        public static Dictionary<object, string> iconNameDict = new Dictionary<object, string>()
        {
            { LockKeyEnum.Caps, "Caps" },
            { LockKeyEnum.Num, "Num" },
            { LockKeyEnum.Scroll, "Scroll" },
            { ModKeyEnum.Alt, "Alt" },
            { ModKeyEnum.Control, "Ctrl" },
            { ModKeyEnum.Shift, "Shift" }
        };
        public static PictureBox closePictureBox = new PictureBox();
        /// <summary>
        /// Width of the widest label seen by addLabels; it only grows and becomes every label's
        /// minimum width.
        /// </summary>
        public static int labelWidth = 0;
        public static VisibleEnum currentVisibleEnum = VisibleEnum.Lock;
        /// <summary>
        /// setLockColors indexes this list by (int)LockKeyEnum, so it must be filled by
        /// buildIconClassList, in enum order, before that lookup runs.
        /// </summary>
        public static List<IconClass> iconClassList = new List<IconClass>();
        /// <summary>
        /// Both arrays are indexed by (int)LockKeyEnum, so their order must stay Caps, Num, Scroll
        /// to match the enum.
        /// </summary>
        public static System.Drawing.Icon[] iconOnArray = new System.Drawing.Icon[] { Properties.Resources.greencaps, Properties.Resources.greennum, Properties.Resources.greenscroll };
        public static System.Drawing.Icon[] iconOffArray = new System.Drawing.Icon[] { Properties.Resources.redcaps, Properties.Resources.rednum, Properties.Resources.redscroll };
        /// <summary>
        /// Starts as an empty table, so the menu loop in setLockColors does nothing until
        /// getIconControlHost replaces it.
        /// </summary>
        static TableLayoutPanel tableLayoutPanelIconsMenu = new TableLayoutPanel();

        /// <summary>
        /// Checks Alt, Ctrl and Shift in that order with separate GetAsyncKeyState calls and
        /// returns an empty list when none is held.
        /// </summary>
        public static List<ModKeyEnum> getModKeyEnumList()
        {
            List<ModKeyEnum> modKeyEnumList = new List<ModKeyEnum>();
            if (IsAltDown())
            {
                modKeyEnumList.Add(ModKeyEnum.Alt);
            }
            if (IsCtrlDown())
            {
                modKeyEnumList.Add(ModKeyEnum.Control);
            }
            if (IsShiftDown())
            {
                modKeyEnumList.Add(ModKeyEnum.Shift);
            }
            return modKeyEnumList;
        }
        /// <summary>
        /// Same pattern for the lock keys: the list holds each lock that is toggled on, in Caps,
        /// Num, Scroll order, and is empty when all are off.
        /// </summary>
        public static List<LockKeyEnum> getLockKeyEnumList()
        {
            List<LockKeyEnum> lockKeyEnumList = new List<LockKeyEnum>();
            if (IsCapsLockOn())
            {
                lockKeyEnumList.Add(LockKeyEnum.Caps);
            }
            if (IsNumLockOn())
            {
                lockKeyEnumList.Add(LockKeyEnum.Num);
            }
            if (IsScrollLockOn())
            {
                lockKeyEnumList.Add(LockKeyEnum.Scroll);
            }
            return lockKeyEnumList;
        }
        /// <summary>
        /// Control.IsKeyLocked returns the toggle state, not whether the key is physically held.
        /// </summary>
        public static bool IsCapsLockOn()
        {
            return Control.IsKeyLocked(Keys.CapsLock);
        }
        public static bool IsNumLockOn()
        {
            return Control.IsKeyLocked(Keys.NumLock);
        }
        public static bool IsScrollLockOn()
        {
            return Control.IsKeyLocked(Keys.Scroll);
        }
        /// <summary>
        /// Toggles only when the current state differs, so repeated calls with the same value are
        /// harmless: with Caps already on, SetCapsLock(true) sends nothing.
        /// </summary>
        public static void SetCapsLock(bool enabled)
        {
            if (IsCapsLockOn() != enabled)
            {
                ToggleKey(VK_CAPITAL);
            }
        }
        public static void SetNumLock(bool enabled)
        {
            if (IsNumLockOn() != enabled)
            {
                ToggleKey(VK_NUMLOCK);
            }
        }
        public static void SetScrollLock(bool enabled)
        {
            if (IsScrollLockOn() != enabled)
            {
                ToggleKey(VK_SCROLL);
            }
        }
        /// <summary>
        /// Sends a press followed by a release; the lock flips once on the press, and the release
        /// keeps the key from appearing held down.
        /// </summary>
        private static void ToggleKey(byte virtualKey)
        {
            keybd_event(virtualKey, 0, 0, 0);
            keybd_event(virtualKey, 0, KEYEVENTF_KEYUP, 0);
        }
        /// <summary>
        /// VK_SHIFT, VK_CONTROL and VK_MENU cover both the left and the right key of each pair.
        /// </summary>
        public static bool IsShiftDown()
        {
            return IsKeyDown(VK_SHIFT);
        }
        public static bool IsCtrlDown()
        {
            return IsKeyDown(VK_CONTROL);
        }
        public static bool IsAltDown()
        {
            return IsKeyDown(VK_MENU);
        }
        public static bool IsLeftWinDown()
        {
            return IsKeyDown(VK_LWIN);
        }
        public static bool IsRightWinDown()
        {
            return IsKeyDown(VK_RWIN);
        }
        /// <summary>
        /// Short-circuits, so the right Win key is not queried when the left one is down.
        /// </summary>
        public static bool IsAnyWinDown()
        {
            return IsLeftWinDown() || IsRightWinDown();
        }
        public static bool IsMenuKeyDown()
        {
            return IsKeyDown(VK_APPS);
        }
        public static bool IsPauseKeyDown()
        {
            return IsKeyDown(VK_PAUSE);
        }
        /// <summary>
        /// The high bit of GetAsyncKeyState is set while the key is down; the short is
        /// sign-extended to int, so masking with 0x8000 still isolates it.
        /// </summary>
        private static bool IsKeyDown(int virtualKey)
        {
            return (GetAsyncKeyState(virtualKey) & 0x8000) != 0;
        }
        /// <summary>
        /// Uses the low bit of GetKeyState, which is the key's toggle state rather than whether it
        /// is held.
        /// </summary>
        public static bool IsInsertOn()
        {
            return (GetKeyState(VK_INSERT) & 0x0001) != 0;
        }
        /// <summary>
        /// Meant to run once: each call adds a fresh set of labels and another pair of hover
        /// handlers to the shared panel.
        /// </summary>
        public static void initFlowLayoutPanel()
        {
            // No wrapping plus GrowAndShrink lets the panel size itself to one row or column of
            // controls.
            flowLayoutPanel.WrapContents = false;
            flowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
            flowLayoutPanel.AutoSize = true;
            flowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel.Anchor = AnchorStyles.None;
            flowLayoutPanel.Padding = Padding.Empty;
            flowLayoutPanel.Margin = Padding.Empty;
            flowLayoutPanel.BackColor = Color.Transparent;
            closePictureBox.BackColor = Color.Transparent;
            closePictureBox.Anchor = AnchorStyles.None;
            closePictureBox.BackgroundImageLayout = ImageLayout.Center;
            closePictureBox.BackgroundImage = ClassMyImages.getCross(Color.White);
            closePictureBox.MouseEnter += ClosePictureBox_MouseEnter;
            closePictureBox.MouseLeave += ClosePictureBox_MouseLeave;
            flowLayoutPanel.Controls.Add(closePictureBox);
            // Lock labels are added before modifier labels, after the close box, which fixes their
            // display order.
            addLabels(Enum.GetValues(typeof(LockKeyEnum)));
            addLabels(Enum.GetValues(typeof(ModKeyEnum)));
            // Must run after both addLabels calls so labelWidth is the maximum over all labels;
            // giving every label the same minimum width lines them up as equal cells.
            foreach (Control control in flowLayoutPanel.Controls)
            {
                if (control == closePictureBox)
                {
                    control.Size = new Size(pictureBoxPixel, pictureBoxPixel);
                }
                else
                {
                    control.MinimumSize = new Size(labelWidth, labelHeight);
                }
            }
        }
        /// <summary>
        /// Hover handlers restore and set the close box's cursor and highlight; any exception is
        /// swallowed.
        /// </summary>
        private static void ClosePictureBox_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                closePictureBox.Cursor = Cursors.Default;
                closePictureBox.BackColor = Color.Transparent;
            }
            catch { }
        }
        private static void ClosePictureBox_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                closePictureBox.Cursor = Cursors.Hand;
                // Bright red on a dark taskbar, a lighter red on a light one.
                closePictureBox.BackColor = currentTaskBarColorStruct.IsDark ? Color.Red : Color.FromArgb(255, 99, 99);
            }
            catch { }
        }
        /// <summary>
        /// Creates one label per enum value, storing the value in Tag for later lookups; only lock
        /// labels get a click handler, modifier labels are display-only.
        /// </summary>
        private static void addLabels(Array values)
        {
            foreach (object value in values)
            {
                Label label = new Label();
                label.Anchor = AnchorStyles.None;
                label.Margin = Padding.Empty;
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.AutoSize = true;
                label.BorderStyle = BorderStyle.FixedSingle;
                // Font size is given in pixels, using the family of the system menu font.
                label.Font = new Font(SystemFonts.MenuFont.Name, 15, FontStyle.Bold, GraphicsUnit.Pixel);
                label.Tag = value;
                // Throws KeyNotFoundException for any enum value without an entry in iconNameDict.
                label.Text = iconNameDict[value];
                if (value is LockKeyEnum)
                {
                    label.Cursor = Cursors.Hand;
                    // Lock labels use white text because setLockColors gives them dark green or
                    // dark red backgrounds.
                    label.ForeColor = Color.White;
                    label.MouseClick += Label_MouseClick;
                }
                else
                {
                    label.ForeColor = currentTaskBarColorStruct.IsDark ? Color.White : Color.Black;
                }
                flowLayoutPanel.Controls.Add(label);
                // Width is read right after the label is added, and the largest seen is kept for
                // the sizing loop in initFlowLayoutPanel.
                if (label.Width > labelWidth)
                {
                    labelWidth = label.Width;
                }
            }
        }
        /// <summary>
        /// Sets the flow direction and per-control spacing inside one SuspendLayout/ResumeLayout
        /// pair so the panel lays out once.
        /// </summary>
        public static void setOrient(OrientEnum orientEnum)
        {
            Padding padding = Padding.Empty;
            flowLayoutPanel.SuspendLayout();
            try
            {
                if (orientEnum == OrientEnum.Hor)
                {
                    // Hor gives 5 pixels left and right, Vert gives 3 pixels top and bottom; any
                    // other value leaves the direction unchanged and sets every margin to zero.
                    padding = new Padding(5, 0, 5, 0);
                    flowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
                }
                else if (orientEnum == OrientEnum.Vert)
                {
                    padding = new Padding(0, 3, 0, 3);
                    flowLayoutPanel.FlowDirection = FlowDirection.TopDown;
                }
                // The margin goes on every control, the close box included.
                foreach (Control control in flowLayoutPanel.Controls)
                {
                    control.Margin = padding;
                }
            }
            finally
            {
                flowLayoutPanel.ResumeLayout(true);
            }
        }
        /// <summary>
        /// Stores the choice, then shows or hides each label by the type of its Tag; the close box
        /// is never touched.
        /// </summary>
        public static void setVisibleLabels(VisibleEnum visibleEnum)
        {
            currentVisibleEnum = visibleEnum;
            flowLayoutPanel.SuspendLayout();
            try
            {
                foreach (Control control in flowLayoutPanel.Controls)
                {
                    if (control != closePictureBox)
                    {
                        switch (visibleEnum)
                        {
                            case VisibleEnum.All:
                                control.Visible = true;
                                break;
                            case VisibleEnum.Lock:
                                // For example, Lock shows the three lock labels and hides the
                                // modifier labels.
                                control.Visible = control.Tag is LockKeyEnum;
                                break;
                            case VisibleEnum.Mod:
                                control.Visible = control.Tag is ModKeyEnum;
                                break;
                        }
                    }
                }
            }
            finally
            {
                flowLayoutPanel.ResumeLayout(true);
            }
        }
        /// <summary>
        /// Shared by the panel labels, the tray icons and the menu picture boxes; only a left click
        /// does anything.
        /// </summary>
        private static void Label_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // If the sender is none of the three types the enum keeps its default value,
                    // and virtualKey starts at VK_CAPITAL for any tag that matches no case.
                    LockKeyEnum lockKeyEnum = new LockKeyEnum();
                    if (sender is Label)
                    {
                        lockKeyEnum = (LockKeyEnum)(sender as Label).Tag;
                    }
                    else if (sender is NotifyIcon)
                    {
                        lockKeyEnum = (LockKeyEnum)(sender as NotifyIcon).Tag;
                    }
                    else if (sender is PictureBox)
                    {
                        lockKeyEnum = (LockKeyEnum)(sender as PictureBox).Tag;
                    }
                    byte virtualKey = VK_CAPITAL;
                    switch (lockKeyEnum)
                    {
                        case LockKeyEnum.Caps:
                            virtualKey = VK_CAPITAL;
                            break;
                        case LockKeyEnum.Num:
                            virtualKey = VK_NUMLOCK;
                            break;
                        case LockKeyEnum.Scroll:
                            virtualKey = VK_SCROLL;
                            break;
                    }
                    // Changes the system lock state only; this handler does not recolor any
                    // surface.
                    ToggleKey(virtualKey);
                }
            }
            catch (Exception ex)
            {
                // Failures such as a Tag that is not a LockKeyEnum are passed to
                // FormMessage.ExceptionTextOut instead of being thrown.
                FormMessage.ExceptionTextOut(ex);
            }
        }
        /// <summary>
        /// Membership in the list means "on": for a list holding only Num, the Num label turns dark
        /// green and the Caps and Scroll labels dark red, and the tray icons and menu boxes follow
        /// the same split.
        /// </summary>
        public static void setLockColors(List<LockKeyEnum> lockKeyEnumList)
        {
            foreach (Control control in flowLayoutPanel.Controls)
            {
                if (control.Tag is LockKeyEnum)
                {
                    LockKeyEnum lockKeyEnum = (LockKeyEnum)control.Tag;
                    if (lockKeyEnumList.Contains(lockKeyEnum))
                    {
                        control.BackColor = Color.DarkGreen;
                    }
                    else
                    {
                        control.BackColor = Color.DarkRed;
                    }
                }
            }
            // Swaps each tray icon between the Icon objects prepared by buildIconClassList.
            foreach (IconClass iconClass in iconClassList)
            {
                if (iconClass.notifyIcon.Tag is LockKeyEnum)
                {
                    LockKeyEnum lockKeyEnum = (LockKeyEnum)iconClass.notifyIcon.Tag;
                    if (lockKeyEnumList.Contains(lockKeyEnum))
                    {
                        iconClass.notifyIcon.Icon = iconClass.iconOn;
                    }
                    else
                    {
                        iconClass.notifyIcon.Icon = iconClass.iconOff;
                    }
                }
            }
            // Reuses the bitmaps made once in buildIconClassList, so a recolor creates no new
            // images.
            foreach (Control control in tableLayoutPanelIconsMenu.Controls)
            {
                if (control.Tag is LockKeyEnum)
                {
                    LockKeyEnum lockKeyEnum = (LockKeyEnum)control.Tag;
                    if (lockKeyEnumList.Contains(lockKeyEnum))
                    {
                        // Looks up iconClassList by enum position, which requires
                        // buildIconClassList to have run.
                        control.BackgroundImage = iconClassList[(int)lockKeyEnum].bitmapOn;
                    }
                    else
                    {
                        control.BackgroundImage = iconClassList[(int)lockKeyEnum].bitmapOff;
                    }
                }
            }
        }
        /// <summary>
        /// A held modifier is drawn inverted against the taskbar: on a dark taskbar a held Ctrl
        /// gets a near-white back and black text, a released one a transparent back and white text.
        /// </summary>
        public static void setModColors(List<ModKeyEnum> modKeyEnumList)
        {
            foreach (Control control in flowLayoutPanel.Controls)
            {
                if (control.Tag is ModKeyEnum)
                {
                    ModKeyEnum modKeyEnum = (ModKeyEnum)control.Tag;
                    if (modKeyEnumList.Contains(modKeyEnum))
                    {
                        if (currentTaskBarColorStruct.IsDark)
                        {
                            control.BackColor = Color.FromArgb(233, 233, 233);
                            control.ForeColor = Color.Black;
                        }
                        else
                        {
                            control.BackColor = Color.Black;
                            control.ForeColor = Color.White;
                        }
                    }
                    else
                    {
                        control.BackColor = Color.Transparent;
                        control.ForeColor = currentTaskBarColorStruct.IsDark ? Color.White : Color.Black;
                    }
                }
            }
        }
        /// <summary>
        /// Appends one entry per lock key; a second call adds a second set, while index lookups
        /// keep reaching the first three entries.
        /// </summary>
        public static void buildIconClassList()
        {
            foreach (LockKeyEnum lockKeyEnum in Enum.GetValues(typeof(LockKeyEnum)))
            {
                IconClass iconClass = new IconClass();
                iconClass.iconOn = iconOnArray[(int)lockKeyEnum];
                iconClass.iconOff = iconOffArray[(int)lockKeyEnum];

                // Converts each icon to a bitmap once here so the menu can reuse it on every
                // recolor.
                iconClass.bitmapOn = iconClass.iconOn.ToBitmap();
                iconClass.bitmapOff = iconClass.iconOff.ToBitmap();

                iconClass.notifyIcon = new System.Windows.Forms.NotifyIcon();

                iconClass.notifyIcon.Icon = iconClass.iconOn;
                iconClass.notifyIcon.Tag = lockKeyEnum;
                iconClass.notifyIcon.Text = iconNameDict[lockKeyEnum];
                // Icons are created hidden with the "on" image; nothing in this class makes them
                // visible.
                iconClass.notifyIcon.Visible = false;
                // Tray icons share the label click handler, which identifies them through their
                // Tag.
                iconClass.notifyIcon.MouseClick += Label_MouseClick;
                iconClassList.Add(iconClass);
            }
        }
        /// <summary>
        /// Builds a new table on every call and replaces the field, so setLockColors updates only
        /// the most recent menu strip.
        /// </summary>
        public static ToolStripControlHost getIconControlHost()
        {
            tableLayoutPanelIconsMenu = new TableLayoutPanel();
            tableLayoutPanelIconsMenu.RowCount = 1;
            tableLayoutPanelIconsMenu.ColumnCount = 3;
            tableLayoutPanelIconsMenu.AutoSize = true;
            tableLayoutPanelIconsMenu.Padding = new Padding(15, 5, 0, 5);
            tableLayoutPanelIconsMenu.Margin = Padding.Empty;
            foreach (LockKeyEnum lockKeyEnum in Enum.GetValues(typeof(LockKeyEnum)))
            {
                PictureBox pictureBox = new PictureBox();
                pictureBox.Tag = lockKeyEnum;
                // No BackgroundImage is set here; boxes stay blank until setLockColors assigns the
                // on or off bitmap.
                pictureBox.Size = new Size(40, 40);
                pictureBox.Anchor = AnchorStyles.None;
                pictureBox.Padding = Padding.Empty;
                pictureBox.Margin = new Padding(4, 3, 4, 3);
                pictureBox.BackgroundImageLayout = ImageLayout.Center;
                pictureBox.MouseClick += Label_MouseClick;
                pictureBox.MouseEnter += PictureBoxIconsMenu_MouseEnter;
                pictureBox.MouseLeave += PictureBoxIconsMenu_MouseLeave;
                tableLayoutPanelIconsMenu.Controls.Add(pictureBox);
            }
            ToolStripControlHost toolStripControlHost = new ToolStripControlHost(tableLayoutPanelIconsMenu);
            toolStripControlHost.Margin = Padding.Empty;
            toolStripControlHost.Padding = Padding.Empty;
            toolStripControlHost.BackColor = Color.Transparent;
            // Sizing the host to the table's PreferredSize makes the menu item fit the autosized
            // table.
            toolStripControlHost.Size = tableLayoutPanelIconsMenu.PreferredSize;
            return toolStripControlHost;
        }
        private static void PictureBoxIconsMenu_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                ((PictureBox)sender).BackColor = Color.Transparent;
            }
            catch { }
        }
        private static void PictureBoxIconsMenu_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                ((PictureBox)sender).BackColor = savedSettings.darkTheme ? Color.Gray : Color.FromArgb(195, 195, 195);
            }
            catch { }
        }
    }
}
