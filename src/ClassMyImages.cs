/*
 * Draws small 16×16 glyph bitmaps (circle, checkbox, plus, cross, solid square) in a given color,
 * recolors an existing bitmap, adds a one-pixel border, and paints menu-item-sized backgrounds
 * with an indicator bar or an underline. Each method creates a new Bitmap that the caller owns and
 * should dispose; most catch every failure and return null instead, while ChangeToColor has no
 * catch and lets exceptions propagate.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace addleds
{
    class ClassMyImages
    {
        public static Image getCircle(Color color)
        {
            Bitmap image = null;
            try
            {
                // Antialiased disc 13 pixels across, starting at 2,2 inside the 16×16 canvas; the
                // rest stays transparent.
                image = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    using (Brush brush = new SolidBrush(color))
                    {
                        graphics.FillEllipse(brush, 2, 2, 13, 13);
                    }
                }
            }
            catch
            {
                image = null;
            }
            return image;
        }
        public static Image getCheckbox(Color color, bool check = false)
        {
            Bitmap image = null;
            try
            {
                image = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    using (Brush brush = new SolidBrush(color))
                    {
                        // Four 2-pixel bars frame the square from 1 to 14; the check mark is a
                        // solid 6×6 square filling 5 to 10.
                        graphics.FillRectangle(brush, 1, 1, 14, 2);
                        graphics.FillRectangle(brush, 1, 13, 14, 2);
                        graphics.FillRectangle(brush, 1, 1, 2, 14);
                        graphics.FillRectangle(brush, 13, 1, 2, 14);
                        if (check)
                        {
                            graphics.FillRectangle(brush, 5, 5, 6, 6);
                        }
                    }
                }
            }
            catch
            {
                image = null;
            }
            return image;
        }
        public static Image addBorderInside(Image image, Color color)
        {
            try
            {
                // Draws on a copy, so the input image is left unchanged.
                Bitmap bitmap = new Bitmap(image);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    using (Pen pen = new Pen(color))
                    {
                        // Width-1 and Height-1 keep the 1-pixel pen on the last column and row,
                        // because DrawRectangle covers its right and bottom edges inclusively.
                        graphics.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
                    }
                }
                return bitmap;
            }
            catch
            {
                return null;
            }
        }
        public static Image getPlus(Color color)
        {
            Bitmap image = null;
            try
            {
                image = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    using (Brush brush = new SolidBrush(color))
                    {
                        // Two 4-pixel bars crossing over pixels 6 to 9 of both axes form a
                        // centered plus.
                        graphics.FillRectangle(brush, 6, 1, 4, 14);
                        graphics.FillRectangle(brush, 1, 6, 14, 4);
                    }
                }
            }
            catch
            {
                image = null;
            }
            return image;
        }
        public static Image getCross(Color color)
        {
            Bitmap image = null;
            try
            {
                image = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // A 4-pixel antialiased pen draws both diagonals from corner 1 to corner 14.
                    using (Pen pen = new Pen(color, 4))
                    {
                        graphics.DrawLine(pen, 1, 1, 14, 14);
                        graphics.DrawLine(pen, 1, 14, 14, 1);
                    }
                }
            }
            catch
            {
                image = null;
            }
            return image;
        }
        public static Image getFullSquare(Color color)
        {
            Bitmap image = null;
            try
            {
                image = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    // Clear fills every pixel with the color, alpha included.
                    graphics.Clear(color);
                }
            }
            catch
            {
                image = null;
            }
            return image;
        }
        /// <summary>
        /// The matrix zeroes every RGB input and adds the translation row R, G, B, while the alpha
        /// row passes alpha through, so each pixel becomes color c with its original transparency;
        /// for pure red, R=1, G=0, B=0 and every visible pixel turns red.
        /// </summary>
        public static Bitmap ChangeToColor(Bitmap bmp, Color c)
        {
            Bitmap new_bmp = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics gfx = Graphics.FromImage(new_bmp))
            {
                float R = c.R / (float)255;
                float G = c.G / (float)255;
                float B = c.B / (float)255;

                ColorMatrix cm = new ColorMatrix(new float[][] {
                    new float[] { 0, 0, 0, 0, 0 },
                    new float[] { 0, 0, 0, 0, 0 },
                    new float[] { 0, 0, 0, 0, 0 },
                    new float[] { 0, 0, 0, 1, 0 },
                    new float[] { R, G, B, 0, 1 }
                });

                using (ImageAttributes attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(cm);
                    gfx.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height),
                                    0, 0, bmp.Width, bmp.Height,
                                    GraphicsUnit.Pixel, attributes);
                }
            }
            return new_bmp;
        }
        /// <summary>
        /// Canvas matches the item's bounds; a 6-pixel bar sits 10 pixels from the right edge,
        /// inset 3 at top and bottom, so a 100×22 item gets a bar at x=90, y=3, 6 wide and 16 high.
        /// </summary>
        public static Bitmap menuBackImage(ToolStripItem toolStripItem, Color color)
        {
            try
            {
                Bitmap image = new Bitmap(toolStripItem.Bounds.Width, toolStripItem.Bounds.Height);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    using (Brush brush = new SolidBrush(color))
                    {
                        graphics.FillRectangle(brush, image.Width - 10, 3, 6, image.Height - 6);
                    }
                }
                return image;
            }
            catch
            {
                return null;
            }
        }
        public static Bitmap menuBackLine(ToolStripItem toolStripItem, Color color)
        {
            try
            {
                Bitmap image = new Bitmap(toolStripItem.Bounds.Width, toolStripItem.Bounds.Height);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    using (Brush brush = new SolidBrush(color))
                    {
                        // A 2-pixel line on the bottom rows, inset 15 on each side: a 100-pixel
                        // item gets a line from x=15 that is 70 wide.
                        graphics.FillRectangle(brush, 15, image.Height - 2, image.Width - 30, 2);
                    }
                }
                return image;
            }
            catch
            {
                return null;
            }
        }
    }
}
