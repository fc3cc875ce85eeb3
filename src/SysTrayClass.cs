/*
 * Wraps the Win32 calls used to place the indicator next to the taskbar. refreshTrayRectangles
 * finds the Shell_TrayWnd taskbar window and its TrayNotifyWnd child, and caches their handles and
 * screen rectangles in shared static fields. getTaskBarColorStruct samples a pixel just inside
 * that cached taskbar rectangle to classify the taskbar as dark or light, so the refresh has to
 * run first. The remaining helpers stand alone: keeping a form topmost, detecting a fullscreen
 * foreground window, building hot-corner zones, a fade-in step, reading the foreground title, and
 * opening and clamping context menus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using static addleds.Properties.Settings;

namespace addleds
{
    internal class SysTrayClass
    {
        /// <summary>
        /// Special insert-after value that places a window in the topmost band.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_SHOWWINDOW = 0x0040;
        private const uint SWP_NOOWNERZORDER = 0x0200;

        private static Properties.Settings savedSettings = Properties.Settings.Default;


        public static IntPtr ShellTrayWndIntPtr = IntPtr.Zero;
        public static IntPtr TrayNotifyWndIntPtr = IntPtr.Zero;
        public static Rectangle ShellTrayWndRectangle = new Rectangle();
        public static Rectangle TrayNotifyWndRectangle = new Rectangle();
        public static List<Rectangle> hotCornerRectangleList = new List<Rectangle>();
        /// <summary>
        /// Pixel offset from the taskbar's top-left corner where its colour is sampled, keeping the
        /// sample off the edge.
        /// </summary>
        private const int win11TaskBarBorder = 2;

        /// <summary>
        /// Same layout as the Win32 RECT, with right and bottom given as edges rather than sizes.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string className, string windowText);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string lclassName, string windowTitle);

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        public static void refreshAllWindowIntPtr()
        {
            // A window that cannot be found leaves its handle at IntPtr.Zero.
            ShellTrayWndIntPtr = FindWindow("Shell_TrayWnd", "");
            TrayNotifyWndIntPtr = FindWindowEx(ShellTrayWndIntPtr, IntPtr.Zero, "TrayNotifyWnd", null);
        }

        /// <summary>
        /// Converts edges into a size; e.g. left 0, top 1040, right 1920, bottom 1080 give a
        /// rectangle 1920 wide and 40 high at 0,1040.
        /// </summary>
        public static Rectangle getWindowRectangle(IntPtr windowIntPtr)
        {
            GetWindowRect(windowIntPtr, out RECT tempRect);
            return new Rectangle()
            {
                X = tempRect.Left,
                Y = tempRect.Top,
                Width = tempRect.Right - tempRect.Left,
                Height = tempRect.Bottom - tempRect.Top
            };
        }

        public static void KeepOnTop(System.Windows.Forms.Form form)
        {
            // NOMOVE and NOSIZE make the zero position and size ignored, so only the z-order
            // changes, and NOACTIVATE leaves focus with the current window.
            SetWindowPos(form.Handle, HWND_TOPMOST, 0, 0, 0, 0, (SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE | SWP_SHOWWINDOW | SWP_NOOWNERZORDER));
        }

        #region fullscreen
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// Vagy teljes képernyős állapotba van (pl.: teljes képernyős mésér) vagy nem
        /// </summary>
        /// <returns></returns>
        public static bool IsFullscreen()
        {
            // True when the foreground window's rectangle covers the whole primary screen; e.g. a
            // window at 0,0 sized 1920 by 1080 on a 1920 by 1080 primary monitor counts. Other
            // monitors are never checked.
            IntPtr currentForegroundWindow = GetForegroundWindow();
            if (isDesktopWindow(currentForegroundWindow))
            {
                return false;
            }

            Screen p = Screen.PrimaryScreen;

            GetWindowRect(currentForegroundWindow, out RECT appBounds);
            Rectangle screenBounds = new Rectangle(appBounds.Left, appBounds.Top, appBounds.Right - appBounds.Left, appBounds.Bottom - appBounds.Top);
            return screenBounds.Contains(p.Bounds);
        }
        /// <summary>
        /// Megadja, hogy a figyelt ablak, az a desktop-e
        /// </summary>
        /// <param name="currentForegroundWindow"></param>
        /// <returns></returns>
        private static bool isDesktopWindow(IntPtr currentForegroundWindow)
        {
            //ez a rész azért kell, mert különben teljes képernyős állpotnak érti a desktopot is...
            StringBuilder classname = new StringBuilder(256);
            // Progman and WorkerW are the shell's desktop window classes; a failed class lookup
            // counts as not the desktop.
            if (GetClassName(currentForegroundWindow, classname, 256) > 0)
            {
                string temp = classname.ToString();
                if (temp == "Progman" || temp == "WorkerW")
                {
                    return true;
                }
            }
            return false;
        }
        #endregion fullscreen

        #region maincolor
        [DllImport("gdi32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        static extern int BitBlt(IntPtr hDC, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);

        /// <summary>
        /// Megadott pont színét adja vissza a képernyőről
        /// </summary>
        public static Color GetColorAt(Point location)
        {
            // Copies one screen pixel into a 1x1 bitmap with BitBlt, using the screen device
            // context from Graphics.FromHwnd with a zero handle, and reads it back.
            Color result;

            using (Bitmap screenPixel = new Bitmap(1, 1, PixelFormat.Format32bppArgb))
            {
                using (Graphics gdest = Graphics.FromImage(screenPixel))
                {
                    using (Graphics gsrc = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        IntPtr hSrcDC = gsrc.GetHdc();
                        IntPtr hDC = gdest.GetHdc();
                        BitBlt(hDC, 0, 0, 1, 1, hSrcDC, location.X, location.Y, (int)CopyPixelOperation.SourceCopy);
                        // Each GetHdc is paired with a ReleaseHdc before the bitmap is read and
                        // the Graphics objects are disposed.
                        gdest.ReleaseHdc();
                        gsrc.ReleaseHdc();
                    }
                    result = screenPixel.GetPixel(0, 0);
                }
            }
            return result;
        }
        public static TaskBarColorStruct getTaskBarColorStruct(object colorObject = null)
        {
            Color temp;

            // With no argument the pixel two pixels in from the cached taskbar corner is sampled,
            // so refreshTrayRectangles must have run; an argument must be a boxed Color, or the
            // cast throws.
            if (colorObject == null)
            {
                temp = SysTrayClass.GetColorAt(new Point(ShellTrayWndRectangle.Location.X + win11TaskBarBorder, ShellTrayWndRectangle.Location.Y + win11TaskBarBorder));
            }
            else
            {
                temp = (Color)colorObject;
            }

            TaskBarColorStruct result = new TaskBarColorStruct();

            result.OriginalColor = temp;
            // Alpha is forced to 255, giving an opaque copy of the sampled colour.
            result.A255Color = Color.FromArgb(255, temp.R, temp.G, temp.B);
            // Integer average of the channels; e.g. 30, 30, 40 give 33, which is dark, and 200,
            // 200, 200 give 200, which is light; 127 is the brightest level that still counts as
            // dark.
            result.GrayLevel = (temp.R + temp.G + temp.B) / 3;
            result.IsDark = result.GrayLevel < 128;
            return result;
        }
        #endregion maincolor

        public static void refreshTrayRectangles()
        {
            // Handles must be looked up before their rectangles are read.
            SysTrayClass.refreshAllWindowIntPtr();
            SysTrayClass.ShellTrayWndRectangle = SysTrayClass.getWindowRectangle(SysTrayClass.ShellTrayWndIntPtr);
            SysTrayClass.TrayNotifyWndRectangle = SysTrayClass.getWindowRectangle(SysTrayClass.TrayNotifyWndIntPtr);
        }
        /// <summary>
        /// Collects the four corners of every monitor in a HashSet, so a corner shared by adjacent
        /// monitors appears once, and turns each corner into a 2 by 2 rectangle. Right and Bottom
        /// lie one past the last pixel, so e.g. corner 1920,0 becomes x 1919 to 1921, y -1 to 1,
        /// covering pixels on both sides.
        /// </summary>
        public static void buildHotCornerRectangleList()
        {
            HashSet<Point> pointList = new HashSet<Point>();
            foreach (Screen s in Screen.AllScreens)
            {
                pointList.Add(new Point(s.Bounds.Left, s.Bounds.Top));
                pointList.Add(new Point(s.Bounds.Right, s.Bounds.Top));
                pointList.Add(new Point(s.Bounds.Right, s.Bounds.Bottom));
                pointList.Add(new Point(s.Bounds.Left, s.Bounds.Bottom));
            }
            hotCornerRectangleList.Clear();

            foreach (Point point in pointList)
            {
                Rectangle r = new Rectangle(point, new Size());
                r.Inflate(1, 1);
                hotCornerRectangleList.Add(r);
            }
        }
        public static void tick()
        {
            try
            {
                // Plays the embedded sound without waiting; a playback failure is swallowed, so it
                // never reaches the caller.
                SoundPlayer tp = new SoundPlayer(Properties.Resources.actiontick);
                tp.Play();
            }
            catch { }
        }
        /// <summary>
        /// One fade step per call, raising Opacity by 0.05 toward maxOpacity; e.g. 0.92 becomes
        /// 0.97, and the next step clamps to 1 because 1.02 would overshoot. With the effect turned
        /// off, the form jumps straight to full opacity.
        /// </summary>
        public static void fadeInEffect(Form form)
        {
            if (savedSettings.fadeInEffect)
            {
                if (form.Opacity == maxOpacity)
                {
                    return;
                }
                if (form.Opacity > maxOpacity)
                {
                    form.Opacity = maxOpacity;
                    return;
                }
                if ((form.Opacity + 0.05) >= maxOpacity)
                {
                    form.Opacity = maxOpacity;
                    return;
                }
                form.Opacity = form.Opacity + 0.05;
            }
            else
            {
                if (form.Opacity != maxOpacity)
                {
                    form.Opacity = maxOpacity;
                }
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowTextLength(IntPtr hWnd);
        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);
        private const double maxOpacity = 1;
        /// <summary>
        /// Returns the foreground window's title, or noneTitle when there is no foreground window,
        /// its title is empty or a call throws.
        /// </summary>
        public static string GetActiveWindowTitle()
        {
            try
            {
                IntPtr handle = GetForegroundWindow();
                if (handle == IntPtr.Zero)
                {
                    return noneTitle;
                }

                int length = GetWindowTextLength(handle);
                if (length == 0)
                {
                    return noneTitle;
                }

                // One extra character of room for the terminating null that GetWindowText writes.
                StringBuilder sb = new StringBuilder(length + 1);
                GetWindowText(handle, sb, sb.Capacity);
                return sb.ToString();
            }
            catch
            {
                return noneTitle;
            }
        }
        /// <summary>
        /// Fixed marker returned when no title is available.
        /// </summary>
        private const string noneTitle = "Cica123-Kutya456";

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool SetForegroundWindow(HandleRef hWnd);
        public static void showCtxMenu(ContextMenuStrip contextMenuStrip, Point openLocation)
        {
            //a setforegroungwindow a contexmenu fókusz hibáján segít
            SetForegroundWindow(new HandleRef(contextMenuStrip, contextMenuStrip.Handle));
            contextMenuStrip.Show(openLocation);
        }

        /// <summary>
        /// Runs only with more than one monitor. Clamps the menu into the working area of the
        /// monitor holding openLocation, right and bottom first and then left and top, so the
        /// top-left corner stays visible when the menu is larger than the area. E.g. an area from 0
        /// to 1920, x 1800 and menu width 300 give x 1620.
        /// </summary>
        public static void ctxOpenedCorrectPosition(ContextMenuStrip contextMenuStrip, Point openLocation)
        {
            if (Screen.AllScreens.Length <= 1)
            {
                return;
            }

            Rectangle screen = Screen.FromPoint(openLocation).WorkingArea;
            Size menu = contextMenuStrip.Size;

            int x, y;

            x = openLocation.X;
            y = openLocation.Y;

            if (x + menu.Width > screen.Right)
            {
                x = screen.Right - menu.Width;
            }

            if (y + menu.Height > screen.Bottom)
            {
                y = screen.Bottom - menu.Height;
            }

            if (x < screen.Left)
            {
                x = screen.Left;
            }

            if (y < screen.Top)
            {
                y = screen.Top;
            }

            contextMenuStrip.Location = new Point(x, y);
        }
    }
}
