/*
 * TabControl whose tab headers are drawn by the control itself. Each header gets a dark fill, a
 * border and centred text, in colours set through its two properties.
 */
namespace DarkReflector
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class ReactorTabControl : TabControl
    {
        private Color _TabBorderColor;
        private Color _TabTextColor;

        public ReactorTabControl()
        {
            // OwnerDrawFixed makes the control raise OnDrawItem for each tab instead of drawing
            // its headers itself.
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public Color TabBorderColor
        {
            get => 
                this._TabBorderColor;
            // Setting either colour repaints the tabs.
            set
            {
                this._TabBorderColor = value;
                this.Invalidate();
            }
        }

        public Color TabTextColor
        {
            get => 
                this._TabTextColor;
            set
            {
                this._TabTextColor = value;
                this.Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle R = this.GetTabRect(e.Index);
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(0x20, 0x20, 0x20)), R);
            // Width - 1 and Height - 1 keep the right and bottom edges of the border inside the
            // tab rectangle.
            e.Graphics.DrawRectangle(new Pen(this._TabBorderColor), R.X, R.Y, R.Width - 1, R.Height - 1);
            StringFormat Format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            // Centred both ways within the tab rectangle.
            e.Graphics.DrawString(this.TabPages[e.Index].Text, this.Font, new SolidBrush(this._TabTextColor), R, Format);
            base.OnDrawItem(e);
        }
    }
}
