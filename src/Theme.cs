/*
 * Applies the light or dark colour scheme and the UI font to forms, their controls and tool
 * strips. On every call it chooses from the darkTheme and classicFontStyle user settings. The
 * recursive setters walk the whole control tree. groupboxInit and Item_MouseEnter work together to
 * highlight the group box under the mouse; they share a list of group boxes that the handler reads
 * back from the form's Tag. In dark mode, menus get CustomToolStripRenderer with MyColorTable,
 * whose colours come from the private static fields below.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace addleds
{
    class Theme
    {
        //light theme
        public static Color backColorLight = Color.FromArgb(240, 240, 240);
        public static Color foreColorLight = Color.Black;

        //dark theme
        public static Color backColorDark = Color.FromArgb(24, 24, 24);
        public static Color foreColorDark = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// Static initialisers run in declaration order, so these copies depend on backColorDark
        /// and foreColorDark being declared above them; moved higher, they would read Color.Empty.
        /// </summary>
        private static Color DarkMenuBackground = backColorDark;
        private static Color DarkMenuHighlight = Color.FromArgb(111, 111, 111);
        private static Color ImageMargin = Color.FromArgb(131, 131, 131);
        private static Color DarkMenuTextColor = foreColorDark;

        [DllImport("user32", EntryPoint = "GetDC")]
        private static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("user32", EntryPoint = "ReleaseDC")]
        private static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string lclassName, string windowTitle);


        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;        // x position of upper-left corner
            public int Top;         // y position of upper-left corner
            public int Right;       // x position of lower-right corner
            public int Bottom;      // y position of lower-right corner
        }

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Recurses depth-first so nested containers get the font too; the control passed in keeps
        /// its own font.
        /// </summary>
        public static void setFontSize(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                ctrl.Font = getFont(ctrl);

                if (ctrl.Controls.Count > 0)
                {
                    setFontSize(ctrl);
                }
            }
        }

        /// <summary>
        /// Starts from the system menu font and maps any style other than exactly Bold to Regular,
        /// so Bold combined with Italic also becomes Regular. The size is clamped to 9–12 points: 8
        /// pt becomes 9 and 14 pt becomes 12. The classic setting forces Bold 12. Buttons always
        /// get 9 pt with the chosen style. Any exception falls back to the unmodified menu font.
        /// </summary>
        public static Font getFont(Control control)
         {
            Font font = SystemFonts.MenuFont;
            try
            {
                FontStyle style = SystemFonts.MenuFont.Style;

                if (style != FontStyle.Bold)
                {
                    style = FontStyle.Regular;
                }


                float size = SystemFonts.MenuFont.SizeInPoints;

                if (size < 9)
                {
                    size = 9;
                }
                else if (size > 12)
                {
                    size = 12;
                }

                if (Properties.Settings.Default.classicFontStyle)
                {
                    style = FontStyle.Bold;
                    size = 12;
                }

                if (control is Button)
                {
                    font = new Font("Segoe UI", 9, style, GraphicsUnit.Point);
                }
                else
                {
                    font = new Font("Segoe UI", size, style, GraphicsUnit.Point);
                }
            }
            catch
            {
                font = SystemFonts.MenuFont;
            }
            return font;
        }

        /// <summary>
        /// Colours the form itself, then every descendant through setAllControls; exceptions are
        /// swallowed.
        /// </summary>
        public static void setForm(Form form)
        {
            try
            {
                if (Properties.Settings.Default.darkTheme)
                {
                    form.BackColor = backColorDark;
                    form.ForeColor = foreColorDark;
                }
                else
                {
                    form.BackColor = backColorLight;
                    form.ForeColor = foreColorLight;
                }


                setAllControls(form);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Colours each container before descending into it, so containers and their children both
        /// get the scheme.
        /// </summary>
        public static void setAllControls(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                setControl(ctrl);

                if (ctrl.Controls.Count > 0)
                {
                    setAllControls(ctrl);
                }
            }
        }

        public static void setControl(Control control)
        {
            try
            {
                if (Properties.Settings.Default.darkTheme)
                {
                    control.BackColor = backColorDark;
                    control.ForeColor = foreColorDark;
                }
                else
                {
                    control.BackColor = backColorLight;
                    control.ForeColor = foreColorLight;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only direct children of control get the MouseEnter handler and are scanned for group
        /// boxes; nested controls are not visited. Item_MouseEnter later reads the list from the
        /// form's Tag, so the caller must store this same list there. On an exception the list is
        /// cleared, which makes the handler return early.
        /// </summary>
        public static void groupboxInit(Control control, System.Collections.Generic.List<GroupBox> groupBoxes)
        {
            try
            {
                foreach (Control ctrl in control.Controls)
                {
                    ctrl.MouseEnter += Item_MouseEnter;
                    if (ctrl is GroupBox)
                    {
                        groupBoxes.Add((GroupBox)ctrl);
                    }
                }
            }
            catch
            {
                groupBoxes.Clear();
            }
        }

        /// <summary>
        /// Resets every registered group box to the form colour, then shifts the hovered box. In
        /// dark mode it lightens by 15 per channel (24 becomes 39); in light mode it darkens by 10
        /// (240 becomes 230). Entering any other child only clears the highlight. A Tag that is not
        /// the list makes the cast throw, and the exception is swallowed.
        /// </summary>
        public static void Item_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                Form form = ((Control)sender).FindForm();
                System.Collections.Generic.List<GroupBox> groupBoxes = (System.Collections.Generic.List<GroupBox>)form.Tag;

                // An empty list leaves nothing to reset or highlight.
                if(!groupBoxes.Any())
                {
                    return;
                }

                Color backColor = form.BackColor;

                foreach (GroupBox box in groupBoxes)
                {
                    box.BackColor = backColor;
                }

                if (sender is GroupBox)
                {
                    GroupBox box = (GroupBox)sender;

                    if (Properties.Settings.Default.darkTheme)
                    {
                        backColor = addGreyLevel(backColor, 15);
                    }
                    else
                    {
                        backColor = addGreyLevel(backColor, -10);
                    }

                    box.BackColor = backColor;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// These two getters re-read the darkTheme setting on each call and return the matching
        /// scheme colour.
        /// </summary>
        public static Color getBackColor()
        {
            Color backColor = backColorLight;
            if (Properties.Settings.Default.darkTheme)
            {
                backColor = backColorDark;
            }
            return backColor;
        }

        public static Color getForeColor()
        {
            Color foreColor = foreColorLight;
            if (Properties.Settings.Default.darkTheme)
            {
                foreColor = foreColorDark;
            }
            return foreColor;
        }

        /// <summary>
        /// Only ContextMenuStrip, MenuStrip and StatusStrip are handled; any other object is left
        /// unchanged. A fresh renderer is created on each call, so switching themes replaces the
        /// previous one.
        /// </summary>
        public static void setMenuTheme(object menuObject)
        {
            if(Properties.Settings.Default.darkTheme)
            {
                if(menuObject is ContextMenuStrip)
                {
                    (menuObject as ContextMenuStrip).Renderer = new CustomToolStripRenderer();
                }
                else if (menuObject is MenuStrip)
                {
                    (menuObject as MenuStrip).Renderer = new CustomToolStripRenderer();
                }
                else if (menuObject is StatusStrip)
                {
                    (menuObject as StatusStrip).Renderer = new CustomToolStripRenderer();
                }
            }
            else
            {
                if (menuObject is ContextMenuStrip)
                {
                    (menuObject as ContextMenuStrip).Renderer = new ToolStripProfessionalRenderer(new ProfessionalColorTable());
                }
                else if (menuObject is MenuStrip)
                {
                    (menuObject as MenuStrip).Renderer = new ToolStripProfessionalRenderer(new ProfessionalColorTable());
                }
                else if (menuObject is StatusStrip)
                {
                    (menuObject as StatusStrip).Renderer = new ToolStripProfessionalRenderer(new ProfessionalColorTable());
                }
            }
        }

        /// <summary>
        /// Dark-mode renderer: colours come from MyColorTable, plus overrides for text, arrows and
        /// check marks.
        /// </summary>
        public class CustomToolStripRenderer : ToolStripProfessionalRenderer
        {
            public CustomToolStripRenderer()
                : base(new MyColorTable())
            {

            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                // Forces the light menu text colour on every item, whatever colour the item itself
                // carries.
                e.TextColor = DarkMenuTextColor;
                base.OnRenderItemText(e);
            }

            /// <summary>
            /// Only menu items get the light arrow colour; other items keep the arrow colour passed
            /// in.
            /// </summary>
            protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
            {
                if (e.Item is ToolStripMenuItem)
                {
                    e.ArrowColor = DarkMenuTextColor;
                }
                base.OnRenderArrow(e);
            }

            /// <summary>
            /// Draws its own white check mark and never calls the base method, so the default check
            /// image is not drawn. Example: a 16×16 image rectangle at (0,0) shrinks to 12×10 at
            /// (2,3), giving the points (2,8), (6,13) and (14,3).
            /// </summary>
            protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Rectangle r = new Rectangle(e.ImageRectangle.Location, e.ImageRectangle.Size);
                r.Inflate(-2, -3);
                using (Pen pen = new Pen(Color.White, 2))
                {
                    e.Graphics.DrawLines(pen, new Point[]
                        {
                            new Point(r.Left, r.Bottom -     r.Height/2),
                            new Point(r.Left + r.Width/3,   r.Bottom),
                            new Point(r.Right,  r.Top)
                        });
                }
            }
        }

        /// <summary>
        /// Returns one colour for the begin, middle and end of each gradient, so the margin, the
        /// menu strip and the selected or pressed states appear as solid fills.
        /// </summary>
        public class MyColorTable : ProfessionalColorTable
        {
            public override Color ToolStripDropDownBackground
            {
                get { return DarkMenuBackground; }
            }

            public override Color ImageMarginGradientBegin
            {
                get { return ImageMargin; }
            }

            public override Color ImageMarginGradientMiddle
            {
                get { return ImageMargin; }
            }

            public override Color ImageMarginGradientEnd
            {
                get { return ImageMargin; }
            }

            /// <summary>
            /// Gives the drop-down a light border and a highlighted item a black border.
            /// </summary>
            public override Color MenuBorder
            {
                get { return Color.LightGray; }
            }
            public override Color MenuItemBorder
            {
                get { return Color.Black; }
            }
            public override Color MenuItemSelected
            {
                get { return DarkMenuHighlight; }
            }

            public override Color MenuStripGradientBegin
            {
                get { return DarkMenuBackground; }
            }
            public override Color MenuStripGradientEnd
            {
                get { return DarkMenuBackground; }
            }

            public override Color MenuItemSelectedGradientBegin
            {
                get { return DarkMenuHighlight; }
            }

            public override Color MenuItemSelectedGradientEnd
            {
                get { return DarkMenuHighlight; }
            }

            public override Color MenuItemPressedGradientBegin
            {
                get { return DarkMenuHighlight; }
            }

            public override Color MenuItemPressedGradientEnd
            {
                get { return DarkMenuHighlight; }
            }

            public override Color ButtonSelectedGradientBegin
            {
                get { return DarkMenuHighlight; }
            }

            public override Color ButtonSelectedGradientMiddle
            {
                get { return DarkMenuHighlight; }
            }

            public override Color ButtonSelectedGradientEnd
            {
                get { return DarkMenuHighlight; }
            }
        }

        /// <summary>
        /// Adds greyLevel to each of R, G and B and clamps each result to 0–255; for example, (250,
        /// 250, 250) plus 15 gives (255, 255, 255). Alpha is not carried over, so the result is
        /// opaque. On failure the input colour is returned.
        /// </summary>
        public static Color addGreyLevel(Color baseColor, int greyLevel)
        {
            Color outputColor = baseColor;
            try
            {
                int r = sumColorComponent(baseColor.R, greyLevel);
                int g = sumColorComponent(baseColor.G, greyLevel);
                int b = sumColorComponent(baseColor.B, greyLevel);
                outputColor = Color.FromArgb(r, g, b);
            }
            catch
            {
            }
            return outputColor;
        }

        /// <summary>
        /// Clamps the sum into the 0–255 range that Color.FromArgb accepts, so a channel can
        /// neither wrap nor throw.
        /// </summary>
        private static int sumColorComponent(int value1, int value2)
        {
            int returnValue = value1 + value2;
            if (returnValue < 0)
            {
                returnValue = 0;
            }
            else if (returnValue > 255)
            {
                returnValue = 255;
            }
            return returnValue;
        }
    }
}
