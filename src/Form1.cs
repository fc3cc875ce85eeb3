/*
 * Runs the tray side of the program: it builds one notification-area icon per indicator, refreshes
 * them on a timer, and drives them from a shared context menu. On load it sets the theme, font and
 * about texts, probes for disk and network counters, loads saved settings into IconClass's static
 * fields, fills the icon profile list, checks autostart and only then creates the icons.
 * IconClass's static fields (profile, show/hide list, sound, network level, init flags) are the
 * shared state between this form and the icons, and the menu handlers change them. On a normal
 * close the icons are killed and those fields are written back to the settings.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Linq;

namespace addleds
{
    public partial class Form1 : Form
    {
        #region NativeMethods
        /// <summary>
        /// Sends synthetic key strokes through user32 so the program can toggle the lock keys from
        /// its menu.
        /// </summary>
        public static class NativeMethods
        {
            // Declaration of the keybd_event function and its constants
            [DllImport("user32.dll")]
            public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, int dwExtraInfo);
            public const byte VK_NUMLOCK = 0x90; //NUM LOCK key
            public const byte VK_CAPITAL = 0x14; //CAPS LOCK key
            public const byte VK_SCROLL = 0x91; //SCROLL LOCK key
            public const uint KEYEVENTF_EXTENDEDKEY = 0x1;
            public const int KEYEVENTF_KEYUP = 0x2;

            // Simulate a key press
            public static void SimulateKeyPress(byte keyCode)
            {
                // Sends a key-down and then a key-up for the same virtual key. Only the full
                // down-up pair toggles the lock state; the down alone would leave the key held.
                keybd_event(keyCode, 0x45, KEYEVENTF_EXTENDEDKEY, 0);
                keybd_event(keyCode, 0x45, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, 0);
            }
        }
        #endregion

        #region Class variables
        /// <summary>
        /// Created once in diskNetworkInit. They stay null if their creation throws, and
        /// IconClass.diskInitOk is then false.
        /// </summary>
        public static PerformanceCounter DiskReadCounter, DiskWriteCounter;
        /// <summary>
        /// Filled in diskNetworkInit. It stays null when the lookup throws, and
        /// IconClass.networkInitOk is then false.
        /// </summary>
        public static NetworkInterface[] interfaces;

        /// <summary>
        /// Holds one IconClass per entry of IconClass.iconTextArray. Index i means the same
        /// indicator everywhere: 0 Num Lock, 1 Caps Lock, 2 Scroll Lock, 3 disk, 4 network, as in
        /// showHideList and the show-menu handler.
        /// </summary>
        private List<IconClass> icList = new List<IconClass>();
        #endregion

        #region Class FORM
        /// <summary>
        /// The process-name count includes this process, so a value above 1 means another copy with
        /// the same name is already running. That copy is left alone, and this one ends before any
        /// form or icon is built.
        /// </summary>
        public Form1()
        {
            // Prevent from multiple instance
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                MessageBox.Show(Application.ProductName + " already running", Application.ProductName + " - Close");
                Environment.Exit(0);
            }

            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the init flags, profile list and show/hide list are all set before
        /// the loop that creates the IconClass instances, so every icon is constructed with the
        /// shared static state already in place.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Images and texts
            //

            // Set icons
            Icon = Properties.Resources.icon128;

            // Set texts
            Text = Application.ProductName + " - Enable/Disable Icons";

            // Set Big icon
            pictureBox1.BackgroundImage = Properties.Resources.icon128.ToBitmap();

            // Set ContextMenuStrip1
            // 
            myResourcesCtxMenu.Visible = false;
            // These two tool entries are never shown.
            netGraphCtxMenu.Visible = false;

            fontSettings();
            

            setTheme();

            // Check disk and network informations
            //
            diskNetworkInit();

            // About Group
            //
            programCtxMenu.Text = Application.ProductName;
            versionCtxMenu.Text = "Version: " + Application.ProductVersion;

            // From settings class
            // 
            initFromSettings();

            // Build icon profile
            // 
            buildIconProfileList();

            // Autostart initialization
            //
            autostartInit();

            // Icons initialization
            // 
            for (int i = 0; i < IconClass.iconTextArray.Count(); i++)
            {
                // Every icon gets the same context menu strip, so one menu serves all tray icons.
                icList.Add(new IconClass(i, contextMenuStrip1));
            }

            // isStarted is true only until the first timer tick clears it, so the first showIcon
            // call for each icon is the only one that sees it set.
            IconClass.isStarted = true;
            // The timer starts only after every icon exists, because timer1_Tick indexes icList
            // for each entry of iconTextArray.
            timer1.Start();
        }

        /// <summary>
        /// The designer creates the form with Opacity 0, so nothing shows until this handler
        /// decides to keep it or hide it. The flag below turns true as soon as any icon is visible.
        /// Only when no icon is visible does the window stay up as a setup screen.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            // Special case if all leds and activities are hidden
            // Show the main window
            //
            bool anyVisible = false;
            foreach (IconClass ic in icList)
            {
                if (ic.Visible)
                {
                    anyVisible = true;
                }
            }
            if (!anyVisible)
            {
                // While the setup window is open, the icons' menus are removed so the user works
                // only through the checkboxes. btnClose_Click gives them back.
                foreach (IconClass ic in icList)
                {
                    ic.ContextMenuStrip = null;
                }
                // Close starts disabled because no icon is visible yet. Item_Click enables it once
                // at least one is.
                btnClose.Enabled = false;
                List<CheckBox> cbList = new List<CheckBox>();
                cbList.Add(cbNumLock);
                cbList.Add(cbCapsLock);
                cbList.Add(cbScrollLock);
                cbList.Add(cbDiscActivity);
                cbList.Add(cbNetworkActivity);

                // Missing driver support
                // Network | Disk
                cbList[3].Enabled = IconClass.diskInitOk;
                // Checkboxes for features whose counters failed to start are disabled, so they
                // cannot be switched on.
                cbList[4].Enabled = IconClass.networkInitOk;

                for (int i = 0; i < icList.Count; i++)
                {
                    // This assumes icList has no more than five entries and that cbList is in the
                    // same order as icList; a longer icList would index past the end of cbList.
                    cbList[i].Checked = icList[i].Visible;
                }
                foreach (CheckBox cb in cbList)
                {
                    // The handlers are attached only on this path, so the checkboxes act only when
                    // the setup window came up at startup.
                    cb.Click += Item_Click;
                }
            }
            else
            {
                Visible = false;
            }

            // Setting the opacity last keeps the window from flashing during startup whether it is
            // kept or hidden.
            this.Opacity = 1;
        }

        private void setTheme(){
            // Also called after the theme setting is flipped, so the menu is restyled at once.
            Theme.setMenuTheme(contextMenuStrip1);
        }

        private void fontSettings(){
            // Also called after the classic-font setting is flipped; the menu's check mark is then
            // reset from the stored value.
            contextMenuStrip1.Font=Theme.getFont(contextMenuStrip1);
            classicFontCtxMenu.Checked=Properties.Settings.Default.classicFontStyle;
        }

        private void diskNetworkInit(){
            // Check Disk activity function hida if error
            // 
            bool diskInit = true;
            try
            {
                // Uses the _Total instance of the LogicalDisk category, so disk activity is
                // measured over all logical disks together.
                DiskReadCounter = new PerformanceCounter("LogicalDisk", "Disk Read Bytes/sec", "_Total");
                DiskWriteCounter = new PerformanceCounter("LogicalDisk", "Disk Write Bytes/sec", "_Total");
            }
            catch
            {
                diskInit = false;
                // If either counter fails, the disk feature is dropped for the whole session: its
                // show-menu entry is hidden and the flag keeps the checkbox disabled.
                diskActivityCtxMenu.Visible = false;
            }
            IconClass.diskInitOk = diskInit;

            // Check Network activity function hida if error
            //
            bool networkInit = true;
            try
            {
                interfaces = NetworkInterface.GetAllNetworkInterfaces();
            }
            catch
            {
                networkInit = false;
                // If interfaces cannot be listed, both the show entry and the sensitivity submenu
                // are hidden.
                networkActivityCtxMenu.Visible = false;
                networkLEDCtxMenu.Visible = false;
            }
            IconClass.networkInitOk = networkInit;

            // If both missing drivers then hide separator
            //
            if (!IconClass.networkInitOk && !IconClass.diskInitOk)
            {
                // The separator in the show menu only divides the lock items from the activity
                // items, so it goes when neither activity item remains.
                toolStripSeparator2.Visible = false;
            }
        }

        // Main window checkbox clicked events
        //
        private void Item_Click(object sender, EventArgs e)
        {
            // Each checkbox clicks the matching show-menu item. That click goes through
            // showCtxMenu_DropDownItemClicked, so the shared show/hide flag and the icon's
            // visibility change in one place.
            CheckBox cb = (CheckBox)sender;
            if (cb.Name == cbNumLock.Name)
            {
                numShowCtxMenu.PerformClick();
            }
            else if (cb.Name == cbCapsLock.Name)
            {
                capsShowCtxMenu.PerformClick();
            }
            else if (cb.Name == cbScrollLock.Name)
            {
                scrollShowCtxMenu.PerformClick();
            }
            else if (cb.Name == cbDiscActivity.Name)
            {
                diskActivityCtxMenu.PerformClick();
            }
            else if (cb.Name == cbNetworkActivity.Name)
            {
                networkActivityCtxMenu.PerformClick();
            }

            // Test if at least one visible icon
            //
            bool btnCloseState = false;
            foreach (IconClass ic in icList)
            {
                if (ic.Visible)
                {
                    btnCloseState = true;
                }
            }
            // Close stays disabled while every icon is hidden, so the setup window cannot be
            // dismissed with nothing in the tray. Example: unchecking the only checked box sets
            // the flag false and disables Close.
            btnClose.Enabled = btnCloseState;
        }

        // Autostart Initialization
        //
        private void autostartInit(){
            try{
                using (RegistryKey reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true)){
                    // The value name is the product name and its data is the full executable path,
                    // matching what autostartCtxMenu_Click writes.
                    object object_path = reg.GetValue(Application.ProductName);
                    if (object_path != null)
                    {
                        // This is an exact, case-sensitive string match. Any other stored path, even
                        // one differing only in case, counts as moved: the entry is deleted and the
                        // user is told.
                        if (Application.ExecutablePath == (string)object_path)
                        {
                            autostartCtxMenu.Checked = true;
                        }else{
                            reg.DeleteValue(Application.ProductName, false);
                            MessageBox.Show(Application.ProductName + " is moved and Autostart is deleted" + Environment.NewLine + "Please check your Autostart setting (Others menu)", Application.ProductName + " Moved");
                        }
                    }
                }
            }catch (Exception ex){
                // Any registry failure is shown to the user, and the autostart item stays
                // unchecked.
                MessageBox.Show(ex.Message, Application.ProductName + " Error" );
            }
        }

        /// <summary>
        /// iconProfileStruct is a value type, so each Add stores its own copy, and reusing one
        /// local for all six profiles is safe. Each profile pairs an on and an off image for each
        /// of the five indicators. The list is never cleared here, so a second call would append
        /// six more entries.
        /// </summary>
        public void buildIconProfileList(){
            IconClass.iconProfileStruct iconProfile;
            // Create struct and add to list
            iconProfile.numLockOn=Properties.Resources.numLockOn;
            iconProfile.numLockOff=Properties.Resources.numLockOff;
            iconProfile.capsLockOn=Properties.Resources.capsLockOn;
            iconProfile.capsLockOff=Properties.Resources.capsLockOff;
            iconProfile.scrollLockOn=Properties.Resources.scrollLockOn;
            iconProfile.scrollLockOff=Properties.Resources.scrollLockOff;
            iconProfile.discOn=Properties.Resources.discOn;
            iconProfile.discOff=Properties.Resources.discOff;
            iconProfile.networkOn=Properties.Resources.networkOn;
            iconProfile.networkOff=Properties.Resources.networkOff;
            IconClass.iconProfileList.Add(iconProfile);

            iconProfile.numLockOn=Properties.Resources.numLockOn1;
            iconProfile.numLockOff=Properties.Resources.numLockOff1;
            iconProfile.capsLockOn=Properties.Resources.capsLockOn1;
            iconProfile.capsLockOff=Properties.Resources.capsLockOff1;
            iconProfile.scrollLockOn=Properties.Resources.scrollLockOn1;
            iconProfile.scrollLockOff=Properties.Resources.scrollLockOff1;
            iconProfile.discOn=Properties.Resources.discOn1;
            iconProfile.discOff=Properties.Resources.discOff1;
            iconProfile.networkOn=Properties.Resources.networkOn1;
            iconProfile.networkOff=Properties.Resources.networkOff1;
            IconClass.iconProfileList.Add(iconProfile);

            iconProfile.numLockOn=Properties.Resources.numLockOn2;
            iconProfile.numLockOff=Properties.Resources.numLockOff2;
            iconProfile.capsLockOn=Properties.Resources.capsLockOn2;
            iconProfile.capsLockOff=Properties.Resources.capsLockOff2;
            iconProfile.scrollLockOn=Properties.Resources.scrollLockOn2;
            iconProfile.scrollLockOff=Properties.Resources.scrollLockOff2;
            iconProfile.discOn=Properties.Resources.discOn2;
            iconProfile.discOff=Properties.Resources.discOff2;
            iconProfile.networkOn=Properties.Resources.networkOn2;
            iconProfile.networkOff=Properties.Resources.networkOff2;
            IconClass.iconProfileList.Add(iconProfile);

            iconProfile.numLockOn=Properties.Resources.numLockOn3;
            iconProfile.numLockOff=Properties.Resources.numLockOff3;
            iconProfile.capsLockOn=Properties.Resources.capsLockOn3;
            iconProfile.capsLockOff=Properties.Resources.capsLockOff3;
            iconProfile.scrollLockOn=Properties.Resources.scrollLockOn3;
            iconProfile.scrollLockOff=Properties.Resources.scrollLockOff3;
            iconProfile.discOn=Properties.Resources.discOn3;
            iconProfile.discOff=Properties.Resources.discOff3;
            iconProfile.networkOn=Properties.Resources.networkOn3;
            iconProfile.networkOff=Properties.Resources.networkOff3;
            IconClass.iconProfileList.Add(iconProfile);

            iconProfile.numLockOn=Properties.Resources.numLockOn4;
            iconProfile.numLockOff=Properties.Resources.numLockOff4;
            iconProfile.capsLockOn=Properties.Resources.capsLockOn4;
            iconProfile.capsLockOff=Properties.Resources.capsLockOff4;
            iconProfile.scrollLockOn=Properties.Resources.scrollLockOn4;
            iconProfile.scrollLockOff=Properties.Resources.scrollLockOff4;
            iconProfile.discOn=Properties.Resources.discOn4;
            iconProfile.discOff=Properties.Resources.discOff4;
            iconProfile.networkOn=Properties.Resources.networkOn4;
            iconProfile.networkOff=Properties.Resources.networkOff4;
            IconClass.iconProfileList.Add(iconProfile);

            iconProfile.numLockOn=Properties.Resources.numLockOn5;
            iconProfile.numLockOff=Properties.Resources.numLockOff5;
            iconProfile.capsLockOn=Properties.Resources.capsLockOn5;
            iconProfile.capsLockOff=Properties.Resources.capsLockOff5;
            iconProfile.scrollLockOn=Properties.Resources.scrollLockOn5;
            iconProfile.scrollLockOff=Properties.Resources.scrollLockOff5;
            iconProfile.discOn=Properties.Resources.discOn5;
            iconProfile.discOff=Properties.Resources.discOff5;
            iconProfile.networkOn=Properties.Resources.networkOn5;
            iconProfile.networkOff=Properties.Resources.networkOff5;
            IconClass.iconProfileList.Add(iconProfile);
        }

        private void initFromSettings(){
            // Icons Profile
            // 
            IconClass.iconProfile = (IconClass.iconProfileEnum)Properties.Settings.Default.iconProfile;
            // Marks the menu item that matches the profile just loaded.
            setIconProfileChecked();

            // Show/Hide Icons
            // 
            for (int i = 0; i < IconClass.iconTextArray.Count(); i++)
            {
                bool showHide;
                // Each stored string gives one icon's visibility: "0" means hidden and any other
                // value means shown. The stored collection must have at least as many entries as
                // iconTextArray, or indexing it throws.
                if(Properties.Settings.Default.showHide[i]=="0"){
                    showHide=false;
                }else{
                    showHide=true;
                }
                // showHideList is only appended to and never cleared, so this runs once per
                // process. Entries land in icon-index order.
                IconClass.showHideList.Add(showHide);
            }

            // Sound settings
            // 
            IconClass.enableSound = Properties.Settings.Default.enableSound;
            // The menu item takes its checked state from the stored value. Because the item uses
            // CheckOnClick, later clicks keep the two in step through soundCtxMenu_Click.
            soundCtxMenu.Checked = IconClass.enableSound;

            // Network sensitivity
            // 
            IconClass.networkLevel = Properties.Settings.Default.networkLevel;
            // Values 0 to 3 check the first four items. Any other stored value, such as 7 or -1,
            // checks the last item, while IconClass.networkLevel keeps the raw number. Example: 2
            // checks the item labelled 1000 byte/s.
            if (IconClass.networkLevel == 0)
            {
                level1CtxMenu.Checked = true;
            }
            else if (IconClass.networkLevel == 1)
            {
                level2CtxMenu.Checked = true;
            }
            else if (IconClass.networkLevel == 2)
            {
                level3CtxMenu.Checked = true;
            }
            else if (IconClass.networkLevel == 3)
            {
                level4CtxMenu.Checked = true;
            }
            else
            {
                level5CtxMenu.Checked = true;
            }
        }

        private void setIconProfileChecked()
        {
            // A stored number that matches no enum value leaves every profile item unchecked.
            switch (IconClass.iconProfile)
            {
                case IconClass.iconProfileEnum.transparent: //Transparent
                    transparentCtxMenu.Checked = true;
                    break;
                case IconClass.iconProfileEnum.black: //Black
                    blackCtxMenu.Checked = true;
                    break;
                case IconClass.iconProfileEnum.greenRed: //Green_Red
                    greenRedCtxMenu.Checked = true;
                    break;
                case IconClass.iconProfileEnum.blueRed: //Blue_Red
                    blueRedCtxMenu.Checked = true;
                    break;
                case IconClass.iconProfileEnum.greenBlueRed: //Green_Blue_Red
                    greenBlueRedCtxMenu.Checked = true;
                    break;
                case IconClass.iconProfileEnum.blueGreenRed: //Blue_Green_Red
                    blueGreenRedCtxMenu.Checked = true;
                    break;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (IconClass ic in icList)
            {
                // The icons are shut down before the settings are saved.
                ic.kill();
            }

            // resetAllCtxMenu is checked only while a confirmed reset is restarting the program.
            // Skipping the save then keeps the in-memory values from overwriting the reset.
            if (!resetAllCtxMenu.Checked)
            {
                // Save current (used) settings
                saveCurrentSettings();
            }
        }

        private void saveCurrentSettings(){
            Properties.Settings.Default.iconProfile=(int)IconClass.iconProfile;
            // The collection is rebuilt from scratch rather than updated, so it always has exactly
            // one entry per showHideList item.
            Properties.Settings.Default.showHide = new System.Collections.Specialized.StringCollection();
            string logical;
            for (int i=0;i<IconClass.showHideList.Count;i++){
                if(IconClass.showHideList[i]){
                    logical="1";
                }else{
                    logical="0";
                }
                // This is the reverse of the parsing in initFromSettings. Example: [true, false,
                // true, true, false] is written as "1","0","1","1","0".
                Properties.Settings.Default.showHide.Add(logical);
            }
            Properties.Settings.Default.enableSound=IconClass.enableSound;
            Properties.Settings.Default.networkLevel=IconClass.networkLevel;
            // This Save also writes the darkTheme and classicFontStyle values that the menu
            // handlers changed in memory.
            Properties.Settings.Default.Save();
        }

        #endregion

        #region Class functions
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Loops up to the count of iconTextArray, which equals icList.Count because Form1_Load
            // builds one icon per entry.
            for (int i = 0; i < IconClass.iconTextArray.Count(); i++)
            {
                icList[i].showIcon();
            }
            // Cleared after the first full pass, so only the first tick runs with isStarted set.
            IconClass.isStarted = false;
        }
        #endregion

        #region ContextMenu functions
        private void exitCtxMenu_Click(object sender, EventArgs e)
        {
            // Also wired to btnExit, so both exits go through Form1_FormClosing and save settings.
            Close();
        }

        /// <summary>
        /// The foreach casts every entry to ToolStripMenuItem, so adding a separator to this
        /// submenu would throw. Any clicked item that matches none of the first five names is
        /// treated as blueGreenRed.
        /// </summary>
        private void iconProfileCtxMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Uncheck all subitems
            // 
            foreach (ToolStripMenuItem tsmi in iconProfileCtxMenu.DropDownItems)
            {
                tsmi.Checked = false;
            }

            // Set icon profile
            // 
            ToolStripMenuItem tsmiReal = (ToolStripMenuItem)e.ClickedItem;
            tsmiReal.Checked = true;
            if(tsmiReal.Name==transparentCtxMenu.Name){
                IconClass.iconProfile = IconClass.iconProfileEnum.transparent;
            }else if(tsmiReal.Name==blackCtxMenu.Name){
                IconClass.iconProfile = IconClass.iconProfileEnum.black;
            }else if(tsmiReal.Name==greenRedCtxMenu.Name){
                IconClass.iconProfile = IconClass.iconProfileEnum.greenRed;
            }else if(tsmiReal.Name==blueRedCtxMenu.Name){
                IconClass.iconProfile = IconClass.iconProfileEnum.blueRed;
            }else if(tsmiReal.Name==greenBlueRedCtxMenu.Name){
                IconClass.iconProfile = IconClass.iconProfileEnum.greenBlueRed;
            }else{
                IconClass.iconProfile = IconClass.iconProfileEnum.blueGreenRed;
            }

            // Icons changed
            // 
            for (int i = 0; i < icList.Count; i++)
            {
                // After the profile changes, every icon gets new on and off images from
                // setIconsForItem, so the change shows without waiting for a state change.
                IconClass.iconStruct iconChanged = IconClass.setIconsForItem(i);
                icList[i].IconOn = iconChanged.iconOn;
                icList[i].IconOff = iconChanged.iconOff;
            }
        }

        private void switchCtxMenu_DropDownOpening(object sender, EventArgs e)
        {
            // Checked menu settings by Icon Flag
            numLockCtxMenu.Checked = icList[0].IconFlag;
            // The check marks are read from the first three icons' IconFlag when the submenu
            // opens, so they reflect the lock states at that moment.
            capsLockCtxMenu.Checked = icList[1].IconFlag;
            scrollLockCtxMenu.Checked = icList[2].IconFlag;
        }

        private void switchCtxMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any failure from the native call is swallowed, so a failed toggle leaves the lock
            // state as it was and shows no message.
            try{
                // Clicked Item checkState
                ToolStripMenuItem tsmi = (ToolStripMenuItem)e.ClickedItem;
                if (tsmi.Name == numLockCtxMenu.Name)
                {
                    NativeMethods.SimulateKeyPress(NativeMethods.VK_NUMLOCK);
                }
                else if (tsmi.Name == capsLockCtxMenu.Name)
                {
                    NativeMethods.SimulateKeyPress(NativeMethods.VK_CAPITAL);
                }
                else
                {
                    // Any item that is neither Num Lock nor Caps Lock toggles Scroll Lock.
                    NativeMethods.SimulateKeyPress(NativeMethods.VK_SCROLL);
                }
            }catch{

            }
        }
        private void showCtxMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The tests are separate ifs on the item name. Exactly one matches for the five show
            // items; a click on anything else changes nothing.
            ToolStripMenuItem tsmi = (ToolStripMenuItem)e.ClickedItem;

            if (tsmi.Name == numShowCtxMenu.Name)
            {
                // The shared flag is flipped first and the icon's visibility is then copied from
                // it, so the flag saved on close always matches what is shown.
                IconClass.showHideList[0] = !IconClass.showHideList[0];
                icList[0].Visible = IconClass.showHideList[0];
            }
            if (tsmi.Name == capsShowCtxMenu.Name)
            {
                IconClass.showHideList[1] = !IconClass.showHideList[1];
                icList[1].Visible = IconClass.showHideList[1];
            }
            if (tsmi.Name == scrollShowCtxMenu.Name)
            {
                IconClass.showHideList[2] = !IconClass.showHideList[2];
                icList[2].Visible = IconClass.showHideList[2];
            }
            if (tsmi.Name == diskActivityCtxMenu.Name)
            {
                IconClass.showHideList[3] = !IconClass.showHideList[3];
                icList[3].Visible = IconClass.showHideList[3];
            }
            if (tsmi.Name == networkActivityCtxMenu.Name)
            {
                IconClass.showHideList[4] = !IconClass.showHideList[4];
                icList[4].Visible = IconClass.showHideList[4];
            }
        }

        /// <summary>
        /// The check marks come from the icons' actual visibility each time the menu opens, not
        /// from the items' previous state.
        /// </summary>
        private void showCtxMenu_DropDownOpened(object sender, EventArgs e)
        {
            // Set checkboxes by Icon visibility
            numShowCtxMenu.Checked = icList[0].Visible;
            capsShowCtxMenu.Checked = icList[1].Visible;
            scrollShowCtxMenu.Checked = icList[2].Visible;
            diskActivityCtxMenu.Checked = icList[3].Visible;
            networkActivityCtxMenu.Checked = icList[4].Visible;

            // Set all items enable (only disabled if checked if all hidden condition)
            foreach (object ddItems in showCtxMenu.DropDownItems)
            {
                // The type test skips the separator, which cannot be cast to ToolStripMenuItem.
                if(ddItems is ToolStripMenuItem){
                    ((ToolStripMenuItem)ddItems).Enabled = true;
                }
            }

            // If all items are hidden then disable Clicked element
            int hiddenIcons = 0;
            for (int i = 0; i < icList.Count; i++)
            {
                if (!icList[i].Visible)
                {
                    hiddenIcons++;
                }
            }
            // When exactly one icon is still visible, its checked item is disabled so the last
            // icon cannot be hidden from this menu. Example: five icons with four hidden gives 5 -
            // 4 = 1, so only that icon's item is disabled.
            if ((icList.Count - hiddenIcons) == 1)
            {
                foreach (object ddItems in showCtxMenu.DropDownItems)
                {
                    if (ddItems is ToolStripMenuItem)
                    {
                        ToolStripMenuItem itm = (ToolStripMenuItem)ddItems;
                        if (itm.Checked)
                        {
                            itm.Enabled = false;
                        }
                    }
                }
            }
        }
        
        private void soundCtxMenu_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked before Click is raised, so this reads the
            // new state.
            IconClass.enableSound = soundCtxMenu.Checked;
        }

        private void autostartCtxMenu_Click(object sender, EventArgs e)
        {
            try{
                using (RegistryKey reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true)){
                    // Checked already holds the state after the click because of CheckOnClick. Passing
                    // false to DeleteValue means a missing value is not an error.
                    if(autostartCtxMenu.Checked){
                        reg.SetValue(Application.ProductName, Application.ExecutablePath);
                    }else{
                        reg.DeleteValue(Application.ProductName, false);
                    }
                }
            }catch (Exception ex){
                // On a registry failure the check mark still shows the new state, even though the
                // Run entry was not changed.
                MessageBox.Show(ex.Message, Application.ProductName + " Error");
            }
        }

        /// <summary>
        /// Works like the profile submenu: every entry is cast to ToolStripMenuItem, and an
        /// unmatched item falls into the last branch. The items map in order to levels 0 to 4,
        /// labelled 100, 300, 1000, 3000 and 10000 byte/s.
        /// </summary>
        private void networkLEDCtxMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Uncheck all subitems
            // 
            foreach (ToolStripMenuItem tsmi in networkLEDCtxMenu.DropDownItems)
            {
                tsmi.Checked = false;
            }

            // Set icon profile
            // 
            ToolStripMenuItem tsmiReal = (ToolStripMenuItem)e.ClickedItem;
            tsmiReal.Checked = true;

            if (tsmiReal.Name == level1CtxMenu.Name)
            {
                IconClass.networkLevel = 0;
            }
            else if (tsmiReal.Name == level2CtxMenu.Name)
            {
                IconClass.networkLevel = 1;
            }
            else if (tsmiReal.Name == level3CtxMenu.Name)
            {
                IconClass.networkLevel = 2;
            }
            else if (tsmiReal.Name == level4CtxMenu.Name)
            {
                IconClass.networkLevel = 3;
            }
            else
            {
                IconClass.networkLevel = 4;
            }
        }

        private void resetAllCtxMenu_Click(object sender, EventArgs e)
        {
            // resetAllCtxMenu uses CheckOnClick, so it is already checked here. If the user
            // confirms, Restart closes this form while the item is still checked, and
            // Form1_FormClosing then skips the save.
            if (areYouSure("Reset all and restart"))
            {
                Properties.Settings.Default.Reset();
                Application.Restart();
            }else{
                // If the user declines, the item is unchecked so a later normal close still saves
                // settings.
                resetAllCtxMenu.Checked=false;
            }
        }

        public static bool areYouSure(string question)
        {
            bool returnValue = false;

            // The default button is the third, Cancel, so pressing Enter declines. Only Yes
            // returns true; No, Cancel and closing the box all return false.
            if (MessageBox.Show(question + Environment.NewLine + "Are you sure?",
                Application.ProductName,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button3) == DialogResult.Yes)
            {
                returnValue = true;
            }

            return returnValue;
        }
        
        private void aboutCtxMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string tempURL="https://www.vendor.example/";
            // The home item keeps the first address, the donation item gets its own, and every
            // other item, including the program and version entries, opens the product page.
            if(e.ClickedItem==donationCtxMenu){
                tempURL="https://www.vendor.example/index.php/about";
            }else if(e.ClickedItem!=calvodexInfoCtxMenu){
                tempURL="https://www.vendor.example/index.php/addleds";
            }
            try
            {
                // On .NET Framework, Process.Start with an address opens it in the default browser
                // through the shell.
                Process.Start(tempURL);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName + " - Error");
            }
        }

        #endregion

        #region Class btnFunctions
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps the process and tray icons running. The icons get
            // their shared menu back, which Form1_Shown had removed.
            Visible = false;
            foreach (IconClass ic in icList)
            {
                ic.ContextMenuStrip = contextMenuStrip1;
            }
        }

        private void btnResetAll_Click(object sender, EventArgs e)
        {
            // Goes through the menu item so the confirmation, the check-state handling and the
            // restart are the same as from the tray.
            resetAllCtxMenu.PerformClick();
        }
        #endregion

        private void toolsCtxMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try{
                // The first address is the default and stays in use for the ISO item and for any
                // item not matched below. Items are matched by Name.
                string tempURL="https://www.vendor.example/index.php/windows-10-iso-download-tool";
                if(e.ClickedItem.Name==windowsKeyCtxMenu.Name){
                    tempURL="https://www.vendor.example/index.php/windows-key-viewer";
                }else if(e.ClickedItem.Name==uRLBlockerCtxMenu.Name){
                    tempURL="https://www.vendor.example/index.php/url-blocker";
                }else if(e.ClickedItem.Name==myResourcesCtxMenu.Name){
                    tempURL="https://www.vendor.example/index.php/myresources";
                }else if(e.ClickedItem.Name==netGraphCtxMenu.Name){
                    tempURL="https://www.vendor.example/index.php/netgraph";
                }else if(e.ClickedItem.Name==startEverywhereCtxMenu.Name){
                    tempURL="https://www.vendor.example/index.php/start-everywhere";
                }else if(e.ClickedItem.Name==win10AllSettingsCtxMenu.Name){
                    tempURL="https://www.vendor.example/index.php/win10-all-settings";
                }
                Process.Start(tempURL);
            }catch (Exception ex){
                MessageBox.Show(ex.Message, Application.ProductName + " - Error");
            }
        }

        private void changeThemeCtxMenu_Click(object sender, EventArgs e)
        {
            // Only the in-memory setting is flipped here; it is written to disk by the Save call
            // in saveCurrentSettings.
            Properties.Settings.Default.darkTheme=!Properties.Settings.Default.darkTheme;
            setTheme();
        }

        private void classicFontCtxMenu_Click(object sender, EventArgs e)
        {
            // Same pattern as the theme toggle: flip the setting, then reapply it to the menu at
            // once.
            Properties.Settings.Default.classicFontStyle=!Properties.Settings.Default.classicFontStyle;
            fontSettings();
        }
    }
}
