/*
 * Drives one system-tray indicator for each tracked item: the three lock keys, disk activity and
 * network activity. Each item is addressed by its iconTypeEnum position in the parallel static
 * arrays and lists. The shared static state must be filled before any instance is constructed: the
 * selected profile, the profile list, the show/hide list and the init flags. After that, a caller
 * calls showIcon again and again; it samples the key state, the disk counters or the network byte
 * totals, updates iconFlag and swaps the tray image between the on and off icons. Left clicks on
 * lock-key icons send a simulated key press, and kill releases the tray icon.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace addleds
{
    class IconClass
    {
        /// <summary>
        /// Holds one on/off icon pair per indicator for one visual profile; setIconsForItem takes
        /// the pair for an item from the entry at position iconProfile.
        /// </summary>
        public struct iconProfileStruct
        {
            public Icon numLockOn;
            public Icon numLockOff;
            public Icon capsLockOn;
            public Icon capsLockOff;
            public Icon scrollLockOn;
            public Icon scrollLockOff;
            public Icon discOn;
            public Icon discOff;
            public Icon networkOn;
            public Icon networkOff;
        }

        /// <summary>
        /// These values are used as indexes into iconProfileList, so the list must be filled in
        /// this enum's order.
        /// </summary>
        public enum iconProfileEnum
        {
            transparent,
            black,
            greenRed,
            blueRed,
            greenBlueRed,
            blueGreenRed,
        }
        public static iconProfileEnum iconProfile;

        /// <summary>
        /// Member order is the index used by iconTextArray, keysArray, showHideList and the
        /// constructor's index argument.
        /// </summary>
        public enum iconTypeEnum
        {
            NumLock,
            CapsLock,
            ScrollLock,
            DiskActivity,
            NetworkActivity
        }

        public struct iconStruct
        {
            public Icon iconOn;
            public Icon iconOff;
        }

        private NotifyIcon nfIcon;
        private Icon iconOn = null;
        private Icon iconOff = null;
        /// <summary>
        /// Holds either a lock key that showIcon queries, or Keys.D or Keys.N, which only mark the
        /// disk and network items.
        /// </summary>
        private Keys key;
        private bool isEnabled;

        /// <summary>
        /// Parallel to iconTypeEnum. The text doubles as the identity nfIcon_MouseClick compares
        /// against, so changing a string changes which click sends which key.
        /// </summary>
        public static string[] iconTextArray = new string[]{"Num Lock", "Caps Lock", "Scroll Lock", "Disk Activity", "Network Activity"};
        public static Keys[] keysArray = new Keys[] { Keys.NumLock, Keys.Capital, Keys.Scroll, Keys.D, Keys.N };
        /// <summary>
        /// Byte thresholds per sampling interval, chosen by using networkLevel as an index, so
        /// networkLevel must stay within 0 to 4.
        /// </summary>
        public static int[] networkLevelValue = new int[] { 100, 300, 1000, 3000, 10000 };

        /// <summary>
        /// Both lists are read in the constructor path, showHideList[index] directly and
        /// iconProfileList[(int)iconProfile] through setIconsForItem, so both must be filled first.
        /// </summary>
        public static List<iconProfileStruct> iconProfileList = new List<iconProfileStruct>();
        public static List<bool> showHideList = new List<bool>();

        /// <summary>
        /// Sum of IPv4 bytes sent and received at the previous network sample.
        /// </summary>
        long prevData;

        /// <summary>
        /// Counts the consecutive network samples at or below the threshold since the last busy
        /// one.
        /// </summary>
        int counter;
        bool iconFlag;

        public Icon IconOn
        {
            set { iconOn = value; }
        }

        public Icon IconOff
        {
            set { iconOff = value; }
        }

        public bool IconFlag
        {
            get { return iconFlag; }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
        }

        public static bool enableSound;
        public static bool isStarted = false; //nie uruchamiaj dźwięku na starcie

        public static int networkLevel;

        public static bool networkInitOk;
        public static bool diskInitOk;


        /// <summary>
        /// Requires index 0 to 4 and the static lists and init flags already set. The icon starts
        /// on the off image. Disk and network items whose init flag is false stay disabled and
        /// hidden, so showIcon returns at once for them. counter starts above 10, so the first
        /// quiet network sample already clears the flag.
        /// </summary>
        public IconClass(int index, ContextMenuStrip ctxMenu)
        {
            iconStruct icons = setIconsForItem(index);
            iconOn = icons.iconOn;
            iconOff = icons.iconOff;
            nfIcon = new NotifyIcon();
            nfIcon.Text = iconTextArray[index];
            nfIcon.Visible = showHideList[index];
            nfIcon.ContextMenuStrip = ctxMenu;
            key = keysArray[index];
            nfIcon.Icon = iconOff;
            iconFlag = false;
            prevData = 0;
            counter = 123;
            isEnabled = true;

            if(index == (int)iconTypeEnum.NetworkActivity)
            {
                isEnabled = networkInitOk;
                if (!isEnabled)
                {
                    nfIcon.Visible = false;
                }
            }
            else if(index == (int)iconTypeEnum.DiskActivity)
            {
                isEnabled = diskInitOk;
                if (!isEnabled)
                {
                    nfIcon.Visible = false;
                }
            }

            nfIcon.MouseClick += nfIcon_MouseClick;
        }



        public bool Visible
        {
            get
            {
                return nfIcon.Visible;
            }
            set
            {
                nfIcon.Visible = value;
            }
        }

        public ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return nfIcon.ContextMenuStrip;
            }
            set
            {
                nfIcon.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Right clicks return early so that only the context menu handles them. The sender's
        /// tooltip text identifies the item; disk and network icons match none of the branches and
        /// do nothing.
        /// </summary>
        private void nfIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            if (((NotifyIcon)sender).Text == iconTextArray[(int)iconTypeEnum.NumLock])
            {
                Form1.NativeMethods.SimulateKeyPress(Form1.NativeMethods.VK_NUMLOCK);
            }
            else if (((NotifyIcon)sender).Text ==iconTextArray[(int)iconTypeEnum.CapsLock])
            {
                Form1.NativeMethods.SimulateKeyPress(Form1.NativeMethods.VK_CAPITAL);
            }
            else if (((NotifyIcon)sender).Text == iconTextArray[(int)iconTypeEnum.ScrollLock])
            {
                Form1.NativeMethods.SimulateKeyPress(Form1.NativeMethods.VK_SCROLL);
            }
        }

        /// <summary>
        /// For network, each sample whose byte growth exceeds the threshold toggles the flag, so
        /// steady traffic makes the icon blink; more than 10 quiet samples in a row force it off.
        /// Example: networkLevel 1 gives 300, so a rise from 5000 to 5600 toggles the flag and a
        /// rise of 200 only increments counter. The first sample compares the cumulative total
        /// against zero. Disk shows on while either counter reads above zero, and lock keys follow
        /// Control.IsKeyLocked.
        /// </summary>
        public void showIcon()
        {
            if (!isEnabled)
            {
                return;
            }

            try
            {
                if (key == Keys.N)
                {
                    long data = 0;
                    foreach (System.Net.NetworkInformation.NetworkInterface ni in Form1.interfaces)
                    {
                        data += ni.GetIPv4Statistics().BytesSent;
                        data += ni.GetIPv4Statistics().BytesReceived;
                    }

                    if ((data - prevData) > networkLevelValue[networkLevel])
                    {
                        iconFlag = !iconFlag;
                        counter = 0;
                    }
                    else
                    {
                        counter++;
                        if (counter > 10)
                        {
                            iconFlag = false;
                        }
                    }
                    prevData = data;
                }

                else if (key == Keys.D)
                {
                    if ((Form1.DiskReadCounter.NextValue() > 0) || (Form1.DiskWriteCounter.NextValue() > 0))
                    {
                        iconFlag = true;
                    }
                    else
                    {
                        iconFlag = false;
                    }
                }
                else
                {
                    // Remembered so that a beep plays only when the lock state actually changes,
                    // not on every poll.
                    bool prevIcon = iconFlag;
                    if (Control.IsKeyLocked(key))
                    {
                        iconFlag = true;
                    }
                    else
                    {
                        iconFlag = false;
                    }

                    if (enableSound)
                    {
                        if ((prevIcon != iconFlag) && (!isStarted))
                        {
                            beep();
                        }
                    }
                }
            }
            catch { };

            // Any exception during sampling is swallowed and leaves iconFlag at its previous
            // value; the image is still set from it here.
            if (iconFlag)
            {
                nfIcon.Icon = iconOn;
            }
            else
            {
                nfIcon.Icon = iconOff;
            }
        }

        /// <summary>
        /// Hiding the icon and clearing its image before Dispose removes the entry from the tray;
        /// the instance must not be used afterwards.
        /// </summary>
        public void kill()
        {
            nfIcon.Visible = false;
            nfIcon.Icon = null;
            nfIcon.Dispose();
        }

        /// <summary>
        /// Indexes outside the enum range fall to default and keep the WinLogo/Question pair.
        /// iconProfileList must contain an entry at the current iconProfile position, otherwise the
        /// List indexer throws.
        /// </summary>
        public static iconStruct setIconsForItem(int index)
        {
            int iconProfileIndex = (int)iconProfile;

            iconStruct icons;
            icons.iconOn = SystemIcons.WinLogo;
            icons.iconOff = SystemIcons.Question;

            switch (index)
            {
                case (int)iconTypeEnum.NumLock:
                    icons.iconOn = iconProfileList[iconProfileIndex].numLockOn;
                    icons.iconOff = iconProfileList[iconProfileIndex].numLockOff;
                    break;

                case (int)iconTypeEnum.CapsLock:
                    icons.iconOn = iconProfileList[iconProfileIndex].capsLockOn;
                    icons.iconOff = iconProfileList[iconProfileIndex].capsLockOff;
                    break;

                case (int)iconTypeEnum.ScrollLock:
                    icons.iconOn = iconProfileList[iconProfileIndex].scrollLockOn;
                    icons.iconOff = iconProfileList[iconProfileIndex].scrollLockOff;
                    break;

                case (int)iconTypeEnum.DiskActivity:
                    icons.iconOn = iconProfileList[iconProfileIndex].discOn;
                    icons.iconOff = iconProfileList[iconProfileIndex].discOff;
                    break;

                case (int)iconTypeEnum.NetworkActivity:
                    icons.iconOn = iconProfileList[iconProfileIndex].networkOn;
                    icons.iconOff = iconProfileList[iconProfileIndex].networkOff;
                    break;

                default:
                    break;
            }
            return icons;
        }

        /// <summary>
        /// Creates a new player on each call; Play returns at once and plays the sound
        /// asynchronously.
        /// </summary>
        public static void beep()
        {
            SoundPlayer player = new SoundPlayer(addleds.Properties.Resources.beep_23);
            player.Play();
        }
    }
}
