/*
 * xUnit tests that drive a shown Form1 inside the test host through TestHelper. Each test starts
 * from default settings, starts the form with its timer stopped, and acts by clicking context-menu
 * items looked up by field name or by calling timer1_Tick directly. It then checks IconClass's
 * static state, the image each tray icon shows, the menu check marks, Properties.Settings and the
 * current user's Run registry key. Dispose closes whatever form the test left open.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static addleds.Tests.TestHelper;

namespace addleds.Tests
{
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Set by each test; xUnit builds a new instance per test, so this is null if a test fails
        /// before starting a form.
        /// </summary>
        Form1 form;

        /// <summary>
        /// Runs before every test: the Run key exists and every setting is back at its default.
        /// </summary>
        public Form1Tests()
        {
            FreshSettings();
        }

        public void Dispose()
        {
            // Some tests close or exit the form themselves, so a form that is already disposed is
            // skipped.
            if (form != null && !form.IsDisposed)
            {
                form.Close();
            }
        }

        /// <summary>
        /// Five "0" entries, one per icon in the order numLock, capsLock, scrollLock, disk,
        /// network, so the next Form1 starts with every icon hidden.
        /// </summary>
        static void HideAllInSettings()
        {
            Properties.Settings.Default.showHide.Clear();
            Properties.Settings.Default.showHide.AddRange(new[] { "0", "0", "0", "0", "0" });
        }

        [Fact]
        public void TickShowsEachLockIconByTheLockState()
        {
            form = StartForm1();
            var icons = Icons(form);
            Keys[] keys = { Keys.NumLock, Keys.Capital, Keys.Scroll };
            for (int i = 0; i < 3; i++)
            {
                // Each lock icon is set to the image opposite its key's real state, so the tick
                // has to change it. For example, with Num Lock on, iconOff is set here and the
                // tick must switch to iconOn.
                Field<NotifyIcon>(icons[i], "nfIcon").Icon = Field<System.Drawing.Icon>(icons[i], Control.IsKeyLocked(keys[i]) ? "iconOff" : "iconOn");
            }

            // Called directly because StartForm1 stopped the timer.
            Tick(form);

            for (int i = 0; i < 3; i++)
            {
                bool locked = Control.IsKeyLocked(keys[i]);
                // IconFlag follows the key's lock state, and the shown image follows IconFlag.
                Assert.Equal(locked, icons[i].IconFlag);
                Assert.Same(Field<System.Drawing.Icon>(icons[i], locked ? "iconOn" : "iconOff"), Shown(icons[i]));
            }
        }

        [Fact]
        public void DiskItemIsThereOnlyWithItsCounters()
        {
            // Probes whether this machine can make the LogicalDisk read and write counters; the
            // disk item must be offered only if they can.
            bool countersMade = true;
            try
            {
                new PerformanceCounter("LogicalDisk", "Disk Read Bytes/sec", "_Total");
                new PerformanceCounter("LogicalDisk", "Disk Write Bytes/sec", "_Total");
            }
            catch
            {
                countersMade = false;
            }
            HideAllInSettings();

            form = StartForm1();

            // The static flag, the menu item, the setup checkbox and icon 3 must all agree with
            // the probe.
            Assert.Equal(countersMade, IconClass.diskInitOk);
            Assert.Equal(countersMade, Item(form, "diskActivityCtxMenu").Available);
            Assert.Equal(countersMade, Field<CheckBox>(form, "cbDiscActivity").Enabled);
            Assert.Equal(countersMade, Icons(form)[3].IsEnabled);
        }

        static void SendOverLoopback(int bytes)
        {
            // Binding to port 0 lets the system pick a free loopback port; the sender addresses
            // whatever port was chosen.
            using (UdpClient receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (UdpClient sender = new UdpClient())
            {
                sender.Send(new byte[bytes], bytes, (IPEndPoint)receiver.Client.LocalEndPoint);
                IPEndPoint from = null;
                // Blocks until the datagram arrives, so the bytes have crossed the loopback before
                // the next tick reads the traffic.
                receiver.Receive(ref from);
            }
        }

        [Fact]
        public void NetworkIconBlinksAboveTheChosenLevel()
        {
            form = StartForm1();
            IconClass network = Icons(form)[4];
            Assert.True(IconClass.networkInitOk);

            // Menu levels are numbered from 1 and networkLevel from 0: level5 gives 4, and level1
            // gives 0.
            Item(form, "level5CtxMenu").PerformClick();
            Assert.Equal(4, IconClass.networkLevel);
            // Twelve ticks with no test traffic must leave the icon off at level 5.
            for (int i = 0; i < 12; i++)
            {
                Tick(form);
            }
            Assert.False(network.IconFlag);

            // 2000 bytes stay below the level-5 threshold, so the icon stays off. The same 2000
            // bytes at level 1 turn it on.
            SendOverLoopback(2000);
            Tick(form);
            Assert.False(network.IconFlag);
            Assert.Same(Field<System.Drawing.Icon>(network, "iconOff"), Shown(network));

            Item(form, "level1CtxMenu").PerformClick();
            Assert.Equal(0, IconClass.networkLevel);
            // The level items act as a radio group: checking one clears the others.
            Assert.True(Item(form, "level1CtxMenu").Checked);
            Assert.False(Item(form, "level5CtxMenu").Checked);
            SendOverLoopback(2000);
            Tick(form);
            Assert.True(network.IconFlag);
            Assert.Same(Field<System.Drawing.Icon>(network, "iconOn"), Shown(network));
        }

        [Fact]
        public void SwitchMenuTogglesCapsLockOnTheDisplay()
        {
            form = StartForm1();
            // Reads Caps Lock from the X server rather than Control.IsKeyLocked, so it sees what
            // the toggle really did to the display.
            bool before = XCapsLock();

            Item(form, "capsLockCtxMenu").PerformClick();
            // Lets the toggle be processed before the state is read again.
            Application.DoEvents();
            bool after = XCapsLock();
            // The second click puts Caps Lock back so the display is left as it was found.
            Item(form, "capsLockCtxMenu").PerformClick();

            Assert.NotEqual(before, after);
            Assert.Equal(before, XCapsLock());
        }

        [Fact]
        public void ProfileMenuSwapsEveryIconsImages()
        {
            form = StartForm1();

            Item(form, "blueRedCtxMenu").PerformClick();
            // The tick makes each icon show an image from the new profile.
            Tick(form);

            Assert.Equal(IconClass.iconProfileEnum.blueRed, IconClass.iconProfile);
            Assert.True(Item(form, "blueRedCtxMenu").Checked);
            Assert.False(Item(form, "greenRedCtxMenu").Checked);
            // iconProfileList is indexed by the enum's int value; Assert.Same requires the very
            // Icon objects from that entry.
            IconClass.iconProfileStruct profile = IconClass.iconProfileList[(int)IconClass.iconProfileEnum.blueRed];
            var icons = Icons(form);
            Assert.Same(profile.numLockOn, Field<System.Drawing.Icon>(icons[0], "iconOn"));
            Assert.Same(profile.capsLockOff, Field<System.Drawing.Icon>(icons[1], "iconOff"));
            // Expects Scroll Lock to be off on the display, so the shown image is the Off one.
            Assert.Same(profile.scrollLockOff, Shown(icons[2]));
            Assert.Same(profile.discOn, Field<System.Drawing.Icon>(icons[3], "iconOn"));
            Assert.Same(profile.networkOff, Field<System.Drawing.Icon>(icons[4], "iconOff"));
        }

        [Fact]
        public void ShowMenuHidesIconsButNotTheLastOne()
        {
            form = StartForm1();
            var icons = Icons(form);
            Assert.True(icons[0].Visible);

            // Hides every icon except Num Lock.
            foreach (string name in new[] { "capsShowCtxMenu", "scrollShowCtxMenu", "diskActivityCtxMenu", "networkActivityCtxMenu" })
            {
                Item(form, name).PerformClick();
            }
            // Invoked directly so the Show submenu recomputes which items may be used, as when it
            // opens.
            Call(form, "showCtxMenu_DropDownOpened", null, EventArgs.Empty);

            // Visible and showHideList must match, with index 0 the only icon left.
            Assert.Equal(new[] { true, false, false, false, false }, icons.Select(i => i.Visible));
            Assert.Equal(new[] { true, false, false, false, false }, IconClass.showHideList);
            // The last visible icon's item is disabled so the user cannot hide every icon; hidden
            // icons' items stay enabled.
            Assert.False(Item(form, "numShowCtxMenu").Enabled);
            Assert.True(Item(form, "capsShowCtxMenu").Enabled);
        }

        [Fact]
        public void SetupWindowShowsIconsAndKeepsCloseOffWhileAllAreHidden()
        {
            // With every icon hidden at start, Form1 stays on screen as the setup window, and
            // Close stays disabled until some icon is shown.
            HideAllInSettings();
            form = StartForm1();
            Assert.True(form.Visible);
            Button close = Field<Button>(form, "btnClose");
            Assert.False(close.Enabled);
            CheckBox numLock = Field<CheckBox>(form, "cbNumLock");

            // OnClick is called by reflection; on a CheckBox it toggles Checked, which here shows
            // or hides icon 0.
            Call(numLock, "OnClick", EventArgs.Empty);
            Assert.True(Icons(form)[0].Visible);
            Assert.True(close.Enabled);

            Call(numLock, "OnClick", EventArgs.Empty);
            Assert.False(Icons(form)[0].Visible);
            Assert.False(close.Enabled);

            Call(numLock, "OnClick", EventArgs.Empty);
            // Once an icon is shown again, Close hides the window and the icons carry
            // contextMenuStrip1.
            close.PerformClick();
            Assert.False(form.Visible);
            Assert.Same(Field<ContextMenuStrip>(form, "contextMenuStrip1"), Icons(form)[0].ContextMenuStrip);
        }

        [Fact]
        public void SoundItemTurnsTheSoundOnAndOff()
        {
            form = StartForm1();

            // Sound starts off with default settings, so two clicks turn it on and then off again.
            Item(form, "soundCtxMenu").PerformClick();
            Assert.True(IconClass.enableSound);
            Item(form, "soundCtxMenu").PerformClick();
            Assert.False(IconClass.enableSound);
        }

        [Fact]
        public void AutostartItemWritesAndRemovesTheRunValue()
        {
            form = StartForm1();
            // Opened read-only; FreshSettings made sure the key exists. Single() means exactly one
            // value, whatever its name.
            RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey);

            Item(form, "autostartCtxMenu").PerformClick();
            string name = run.GetValueNames().Single();
            // The menu item stores the bare executable path with no arguments.
            Assert.Equal(Application.ExecutablePath, run.GetValue(name));

            Item(form, "autostartCtxMenu").PerformClick();
            Assert.Empty(run.GetValueNames());
        }

        [Fact]
        public void MovedProgramLosesItsAutostartWithAMessage()
        {
            form = StartForm1();
            // Registers autostart, then rewrites the stored path so it no longer matches this
            // program.
            Item(form, "autostartCtxMenu").PerformClick();
            form.Close();
            RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey, true);
            string name = run.GetValueNames().Single();
            run.SetValue(name, "/elsewhere/addleds.exe");

            string title = null;
            // Armed before StartForm1 because the box opens modally while the form starts and
            // would otherwise block the test.
            AnswerNextBox(DialogResult.OK, box => title = box.Text);
            form = StartForm1();

            // The title must end with " Moved", the value must be removed from the Run key and the
            // item unchecked.
            Assert.EndsWith(" Moved", title);
            // Mono invalidates run once the program closes its own writable handle to the key.
            Assert.Empty(Registry.CurrentUser.OpenSubKey(RunKey).GetValueNames());
            Assert.False(Item(form, "autostartCtxMenu").Checked);
        }

        [Fact]
        public void ThemeAndFontItemsRestyleTheMenuAtOnce()
        {
            form = StartForm1();
            ContextMenuStrip menu = Field<ContextMenuStrip>(form, "contextMenuStrip1");

            // The dark theme puts CustomToolStripRenderer on the menu at once; switching back
            // gives some other renderer.
            Item(form, "changeThemeCtxMenu").PerformClick();
            Assert.True(Properties.Settings.Default.darkTheme);
            Assert.IsType<Theme.CustomToolStripRenderer>(menu.Renderer);
            Item(form, "changeThemeCtxMenu").PerformClick();
            Assert.IsNotType<Theme.CustomToolStripRenderer>(menu.Renderer);

            Item(form, "classicFontCtxMenu").PerformClick();
            // The classic font is 12 point bold.
            Assert.Equal(12, menu.Font.SizeInPoints);
            Assert.True(menu.Font.Bold);
            Assert.True(Item(form, "classicFontCtxMenu").Checked);
        }

        [Fact]
        public void ResetAllAsksThenResetsAndRestarts()
        {
            form = StartForm1();
            ToolStripMenuItem resetAll = Item(form, "resetAllCtxMenu");
            // Set to 5 so a reset shows up as a change.
            Properties.Settings.Default.iconProfile = 5;

            // Answering No must leave the setting and the item untouched.
            AnswerNextBox(DialogResult.No);
            resetAll.PerformClick();
            Assert.Equal(5, Properties.Settings.Default.iconProfile);
            Assert.False(resetAll.Checked);

            bool asked = false;
            AnswerNextBox(DialogResult.Yes, box => asked = true);
            // Under the test runner there is no entry program: Application.Restart refuses to start
            // one, so the test host goes on.
            NotSupportedException restart = Assert.Throws<NotSupportedException>(() => resetAll.PerformClick());
            Assert.Contains("Restart", restart.Message);
            Assert.True(asked);
            // After Yes, iconProfile is back at its default of 2 and the item is checked, even
            // though the restart that follows throws.
            Assert.Equal(2, Properties.Settings.Default.iconProfile);
            Assert.True(resetAll.Checked);
        }

        [Fact]
        public void ExitSavesTheChoicesAndTheNextStartRestoresThem()
        {
            form = StartForm1();
            // Changes six choices at once so that one restart checks they are all saved.
            Item(form, "greenBlueRedCtxMenu").PerformClick();
            Item(form, "scrollShowCtxMenu").PerformClick();
            Item(form, "soundCtxMenu").PerformClick();
            Item(form, "level4CtxMenu").PerformClick();
            Item(form, "changeThemeCtxMenu").PerformClick();
            Item(form, "classicFontCtxMenu").PerformClick();

            // Exit disposes the form; Reload then reads back only what was saved, so the next
            // Form1 sees only what Exit persisted.
            Item(form, "exitCtxMenu").PerformClick();
            Assert.True(form.IsDisposed);
            Properties.Settings.Default.Reload();
            form = StartForm1();

            Assert.Equal(IconClass.iconProfileEnum.greenBlueRed, IconClass.iconProfile);
            Assert.True(Item(form, "greenBlueRedCtxMenu").Checked);
            // Only the Scroll Lock icon was hidden by its menu click.
            Assert.False(Icons(form)[2].Visible);
            Assert.True(Icons(form)[0].Visible);
            Assert.True(IconClass.enableSound);
            Assert.True(Item(form, "soundCtxMenu").Checked);
            // level4 is stored as 3.
            Assert.Equal(3, IconClass.networkLevel);
            Assert.True(Item(form, "level4CtxMenu").Checked);
            Assert.True(Properties.Settings.Default.darkTheme);
            Assert.True(Item(form, "classicFontCtxMenu").Checked);
        }
    }
}
