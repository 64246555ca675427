/*
 * Base for themed containers that draw themselves off-screen. Each OnPaint creates a bitmap the
 * size of the control and calls ColorHook, then PaintHook, which draw through G and the protected
 * helpers. The result is then copied to the screen. Colours are stored by name with SetColor and
 * read back with GetColor. G and the bitmap exist only during a paint, so the helpers work only
 * from within the hooks.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pumper_By_Garnenex
{
    internal abstract class ThemeContainer152 : ContainerControl
    {
        protected Graphics G;
        Bitmap B;
        Dictionary<string, Bloom> Items = new Dictionary<string, Bloom>();

        public ThemeContainer152()
        {
            // Skips separate background erasing and repaints the whole control whenever it is
            // resized.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public void SetColor(string name, Color value)
        {
            // Adds or replaces the entry for the name, then repaints so the new colour shows.
            Items[name] = new Bloom(name, value);
            Invalidate();
        }

        public Color GetColor(string name)
        {
            // Throws KeyNotFoundException for a name never passed to SetColor.
            return Items[name].Value;
        }

        protected abstract void ColorHook();

        protected abstract void PaintHook();

        protected override void OnPaint(PaintEventArgs e)
        {
            // A Bitmap cannot be created with zero width or height, so painting is skipped.
            if (Width < 1 || Height < 1)
                return;
            B = new Bitmap(Width, Height);
            G = Graphics.FromImage(B);
            ColorHook();
            PaintHook();
            G.Dispose();
            e.Graphics.DrawImage(B, 0, 0);
            B.Dispose();
        }

        protected void DrawGradient(ColorBlend blend, int x, int y, int width, int height, float angle)
        {
            DrawGradient(blend, new Rectangle(x, y, width, height), angle);
        }

        protected void DrawGradient(ColorBlend blend, Rectangle r, float angle)
        {
            // LinearGradientBrush cannot be built on an empty rectangle, so nothing is drawn then.
            if (r.Width < 1 || r.Height < 1)
                return;
            // The two end colours are placeholders; InterpolationColors replaces them with the
            // blend's stops, and the angle sets the direction (90 runs top to bottom).
            LinearGradientBrush Brush = new LinearGradientBrush(r, Color.Empty, Color.Empty, angle);
            Brush.InterpolationColors = blend;
            G.FillRectangle(Brush, r);
            Brush.Dispose();
        }

        protected void DrawBorders(Pen p)
        {
            // Width - 1 and Height - 1 keep the right and bottom edges of a one-pixel pen inside
            // the bitmap.
            G.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }

        protected void DrawCorners(Color c)
        {
            // Writes straight into the bitmap, so these pixels are set after anything G has drawn
            // there.
            B.SetPixel(0, 0, c);
            B.SetPixel(Width - 1, 0, c);
            B.SetPixel(0, Height - 1, c);
            B.SetPixel(Width - 1, Height - 1, c);
        }

        /// <summary>
        /// Centre puts the text at (Width - text width) / 2 + x, e.g. 30 for a 100-pixel control
        /// and 40-pixel text; Right puts its right edge x pixels from the right side.
        /// </summary>
        protected void DrawText(Brush b, HorizontalAlignment a, int x, int y)
        {
            SizeF S = G.MeasureString(Text, Font);
            float Left = x;
            if (a == HorizontalAlignment.Center)
                Left = (Width - S.Width) / 2 + x;
            if (a == HorizontalAlignment.Right)
                Left = Width - S.Width - x;
            // Centres vertically in a 25-pixel band at the top, not in the full height.
            G.DrawString(Text, Font, b, Left, (25 - S.Height) / 2 + y);
        }
    }
}
