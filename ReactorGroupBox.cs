/*
 * Group box with a dark gradient header. The header is 25 pixels tall, ruled off by a black line,
 * with its text centred in it, inside a black border.
 */
namespace DarkReflector
{
    using Pumper_By_Garnenex;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal class ReactorGroupBox : ThemeContainer152
    {
        private ColorBlend ColorBlend1 = new ColorBlend();
        private Brush TextBrush;

        public ReactorGroupBox()
        {
            // Registered here so that GetColor("Text") in ColorHook finds the entry on the first
            // paint.
            SetColor("Text", Color.FromArgb(200, 200, 200));
        }

        protected override void ColorHook()
        {
            // Three stops run from grey 60 to 50 to 40; the middle one at 0.4 makes the top part
            // of the header fade faster.
            ColorBlend1.Colors = new Color[] { Color.FromArgb(60, 60, 60), Color.FromArgb(50, 50, 50), Color.FromArgb(40, 40, 40) };
            ColorBlend1.Positions = new float[] { 0, 0.4F, 1 };
            TextBrush = new SolidBrush(GetColor("Text"));
        }

        protected override void PaintHook()
        {
            G.Clear(BackColor);
            // Same 25-pixel height as the band DrawText centres in, so the text sits inside the
            // header.
            DrawGradient(ColorBlend1, 0, 0, Width, 25, 90F);
            G.DrawLine(Pens.Black, 0, 25, Width, 25);
            DrawBorders(Pens.Black);
            DrawCorners(Color.Black);
            DrawText(TextBrush, HorizontalAlignment.Center, 0, 0);
        }
    }
}
