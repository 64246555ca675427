/*
 * Paints a window-style container: a flat "BackColor" fill, a 25-pixel gradient band at top and
 * bottom, each edged by a black line, then borders, corners and centered title text. Band width
 * and the bottom band's position come from the size of the Départ form reached through
 * My.MyProject.Forms, not from this control's own size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pumper_By_Garnenex
{
    internal class Theme : ThemeContainer152
    {
        Color Color1;
        ColorBlend ColorBlend1 = new ColorBlend();
        Brush TextBrush;
   
        public Theme()
        {
            SetColor("BackColor", Color.FromArgb(50, 50, 50));
            SetColor("Text", Color.FromArgb(200, 200, 200));
        }
        protected override void ColorHook()
        {
            Color1 = GetColor("BackColor");
            ColorBlend1.Colors = new Color[] { Color.FromArgb(60, 60, 60), Color.FromArgb(50, 50, 50), Color.FromArgb(40, 40, 40) };
            ColorBlend1.Positions = new float[] { 0, 0.4F, 1 };
            TextBrush = new SolidBrush(GetColor("Text"));
        }

        protected override void PaintHook()
        {
            G.Clear(Color1);
            // With Départ at 400 by 300, the bands cover y 0 to 25 and 275 to 300, and the
            // separator lines sit at y 25 and 275.
            DrawGradient(ColorBlend1, 0, 0, My.MyProject.Forms.Départ.Width, 25, 90F);
            DrawGradient(ColorBlend1, 0, My.MyProject.Forms.Départ.Height - 25, My.MyProject.Forms.Départ.Width, 25, 90F);
            DrawBorders(Pens.Black);
            DrawCorners(Color.Black);
            G.DrawLine(Pens.Black, 0, 25, My.MyProject.Forms.Départ.Width, 25);
            G.DrawLine(Pens.Black, 0, My.MyProject.Forms.Départ.Height - 25, My.MyProject.Forms.Départ.Width, My.MyProject.Forms.Départ.Height - 25);
            DrawText(TextBrush, HorizontalAlignment.Center, 0, 0);
        }

       
    }
}
