/*
 * Draws a progress bar whose filled part is a gradient strip sized by Value over Max, on a flat
 * "BackColor" fill. The Max and Value setters clamp against each other and invalidate, so each
 * change requests a repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System;

namespace Pumper_By_Garnenex
{
    internal class Progressbar : ThemeControl152
    {
        Color Color1;
        ColorBlend ColorBlend1 = new ColorBlend();
        int _max;
        int _v;

        public int Max
        {
            get { return _max; }
            set
            {
                // Max never drops below 1, which keeps the division in PaintHook off zero; a
                // current value above the new maximum is pulled down to it.
                if (value < 1)
                    value = 1;
                if (_v > value)
                    _v = value;

                _max = value;
                Invalidate();
            }
        }

        public int Value
        {
            get { return _v; }
            set
            {
                // Values above Max are capped, so setting 150 with Max 100 stores 100.
                if (value > _max)
                    value = _max;
                _v = value;
                Invalidate();
            }
        }

        public Progressbar()
        {
            _max = 100;
            SetColor("BackColor", Color.FromArgb(60, 60, 60));
        }

        protected override void ColorHook()
        {
            Color1 = GetColor("BackColor");
            ColorBlend1.Colors = new Color[] { Color.FromArgb(30, 30, 30), Color.FromArgb(40, 40, 40), Color.FromArgb(30, 30, 30) };
            ColorBlend1.Positions = new float[] { 0, 0.5F, 1 };
        }

        protected override void PaintHook()
        {
            G.Clear(Color1);
            // Fill width is Value/Max of the control width, rounded: Value 25, Max 100, Width 200
            // gives a 50-pixel strip; zero draws no strip.
            if (Value != 0)
                DrawGradient(ColorBlend1, 0, 0, (int)Math.Round(_v / (double)_max * Width), Height, 90);
            DrawBorders(Pens.Black);
            DrawCorners(Color.Black);
        }
    }
}
