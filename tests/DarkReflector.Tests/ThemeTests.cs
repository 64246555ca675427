/*
 * Renders themed controls to bitmaps and counts pixels to check the progress bar's clamping and
 * fill, the button's hover colour, and the colours the tab control and group box paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pumper_By_Garnenex;
using Xunit;

namespace DarkReflector.Tests
{
    public class ThemeTests
    {
        /// <summary>
        /// Exposes the protected mouse handlers so hovering can be simulated without a real
        /// pointer.
        /// </summary>
        private class HoverButton : Pumper_By_Garnenex.Button
        {
            public void MoveIn() { OnMouseEnter(EventArgs.Empty); }

            public void MoveOut() { OnMouseLeave(EventArgs.Empty); }
        }

        private static Bitmap Draw(Control C)
        {
            Bitmap B = new Bitmap(C.Width, C.Height);
            C.DrawToBitmap(B, new Rectangle(0, 0, C.Width, C.Height));
            return B;
        }

        /// <summary>
        /// Right and Bottom are exclusive, so a 98 by 18 rectangle checks 1764 pixels.
        /// </summary>
        private static int Count(Bitmap B, Rectangle R, Func<Color, bool> Match)
        {
            int Found = 0;
            for (int x = R.Left; x < R.Right; x++)
                for (int y = R.Top; y < R.Bottom; y++)
                    if (Match(B.GetPixel(x, y)))
                        Found++;
            return Found;
        }

        [Fact]
        public void ProgressbarClampsItsValueAndFillsItsShare()
        {
            Progressbar Bar = new Progressbar { Size = new Size(200, 20) };
            Bar.Value = 150;
            Assert.Equal(100, Bar.Value);
            // A Max of 0 becomes 1, and Value is pulled down to stay within it.
            Bar.Max = 0;
            Assert.Equal(1, Bar.Max);
            Assert.Equal(1, Bar.Value);

            Bar.Max = 100;
            Bar.Value = 50;
            Bitmap B = Draw(Bar);
            // At 50 of 100 on a 200-pixel bar, none of the left half inside the border has red 60,
            // while every pixel from x 100 to 197 does.
            Assert.Equal(0, Count(B, new Rectangle(1, 1, 98, 18), C => C.R == 60));
            Assert.Equal(98 * 18, Count(B, new Rectangle(100, 1, 98, 18), C => C.R == 60));
        }

        [Fact]
        public void ButtonLightsUpUnderTheMouseAndGoesBackAfter()
        {
            HoverButton Button = new HoverButton { Size = new Size(92, 23), Text = "Load Assembly" };
            Color Before = Draw(Button).GetPixel(3, 18);

            Button.MoveIn();
            Assert.Equal(MouseState.Over, Button.State);
            Assert.True(Draw(Button).GetPixel(3, 18).R > Before.R);

            Button.MoveOut();
            // Leaving must restore exactly the colour seen before hovering.
            Assert.Equal(Before, Draw(Button).GetPixel(3, 18));
        }

        [Fact]
        public void TabsAndGroupBoxWriteTheirTextInTheirColours()
        {
            ReactorTabControl Tabs = new ReactorTabControl { Size = new Size(200, 100), TabTextColor = Color.Red, TabBorderColor = Color.Lime };
            Tabs.TabPages.Add("Code IL");
            Tabs.CreateControl();
            Rectangle R = Tabs.GetTabRect(0);
            Bitmap B = Draw(Tabs);
            // The lime border runs down the tab's left edge.
            Assert.Equal(Color.Lime.ToArgb(), B.GetPixel(R.Left, R.Top + R.Height / 2).ToArgb());
            Assert.True(Count(B, R, C => C.R > 150 && C.G < 80) > 10);

            ReactorGroupBox Box = new ReactorGroupBox { Size = new Size(100, 100), Text = "List", BackColor = Color.FromArgb(0x21, 0x21, 0x21) };
            B = Draw(Box);
            Assert.True(Count(B, new Rectangle(1, 1, 98, 24), C => C.R > 150) > 10);
            Assert.Equal(0, Count(B, new Rectangle(1, 26, 98, 73), C => C.R > 150));
        }
    }
}
