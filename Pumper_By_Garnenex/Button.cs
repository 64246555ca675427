/*
 * Draws a dark button with the ThemeControl152 helpers: the constructor registers a light-grey
 * "Text" color, ColorHook turns it into a brush and builds two gradients, and PaintHook draws the
 * four-stop look, repainting with the two-stop gradient on hover.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pumper_By_Garnenex
{
    internal class Button : ThemeControl152
    {
        ColorBlend ColorBlend1 = new ColorBlend();
        Brush TextBrush;
        ColorBlend ColorBlend2 = new ColorBlend();
   
        public Button()
        {
            SetColor("Text", Color.FromArgb(200, 200, 200));
        }

        protected override void ColorHook()
        {
            ColorBlend1.Colors = new Color[] { Color.FromArgb(60, 60, 60), Color.FromArgb(50, 50, 50), Color.FromArgb(40, 40, 40), Color.FromArgb(30, 30, 30) };
            // Positions pair one to one with Colors and run from 0 to 1, here stops at 0, 0.4, 0.8
            // and 1.
            ColorBlend1.Positions = new float[] { 0, 0.4F, 0.8F, 1 };
            TextBrush = new SolidBrush(GetColor("Text"));
            ColorBlend2.Colors = new Color[] { Color.FromArgb(40, 40, 40), Color.FromArgb(50, 50, 50) };
            ColorBlend2.Positions = new float[] { 0, 1 };
        }

        protected override void PaintHook()
        {
            DrawGradient(ColorBlend1, ClientRectangle, 90);
            DrawBorders(Pens.Black);
            DrawCorners(Color.Black);
            DrawText(TextBrush, HorizontalAlignment.Center, 0, 0);
            switch (State)
            {
                // Hover repaints the whole client area with ColorBlend2, so borders, corners and
                // text must be drawn again on top of it.
                case MouseState.Over:
                    DrawGradient(ColorBlend2, ClientRectangle, 90);
                    DrawBorders(Pens.Black);
                    DrawCorners(Color.Black);
                    DrawText(TextBrush, HorizontalAlignment.Center, 0, 0);
                    break;
            }
        }
    }
}
