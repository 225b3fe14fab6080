/*
 * Draws a flat button by hand. OnPaint clears the control to BackColor and fills a highlight while
 * the mouse is down or Selected is set. After MouseEnter it lays a fainter hover overlay on top.
 * It then writes Text in the lower half and centres Image on the upper third. Every property
 * setter stores its value and calls Invalidate so the next paint uses it. MenuButtonCollection
 * wires each button passed to AddControl into one Click handler, which clears Selected on the
 * others and sets it on the clicked one, so at most one stays selected.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Notepad_X.Components
{
    public class MenuButton : Button
    {
        /// <summary>
        /// Read by OnPaint to keep the highlight after the mouse is released. Written by
        /// OnMouseClick and by the collection's click handler.
        /// </summary>
        private bool selected = false;

        private Color _highlightcolor = Color.FromArgb(255, 255,255);
        private Color _bordercolor = Color.FromArgb(200, 200, 200);
        /// <summary>
        /// These are alpha values from 0 to 255 applied to the highlight colour: one for the
        /// selected or pressed fill, one for the hover fill.
        /// </summary>
        private int _selectedAlpha = 255;
        private int _overAlpha = 100;

        /// <summary>
        /// bMouseDown is true between OnMouseDown and OnMouseUp. bMouseOver is set by OnMouseEnter
        /// and cleared by OnPaint.
        /// </summary>
        private bool bMouseDown = false;
        private bool bMouseOver = false;

        private Classes.Icons oIcon;
        public Classes.Icons Icon
        {
            get { return oIcon; }
            set
            {
                oIcon = value;
                this.Invalidate();
            }
        }
        private Classes.Strings oString;
        public Classes.Strings String
        {
            get { return oString; }
            set
            {
                oString = value;
                this.Invalidate();
            }
        }

        [DefaultValue(255)]
        public int SelectedAlpha
        {
            get
            {
                return this._selectedAlpha;
            }
            set
            {
                // Color.FromArgb rejects an alpha outside 0 to 255, so such values are dropped and
                // the old one kept. For example, 300 leaves 255 in place, although Invalidate
                // still runs.
                if (value < 256 && value >= 0)
                {
                    this._selectedAlpha = value;
                }
                this.Invalidate();
            }
        }

        [DefaultValue(100)]
        public int OverAlpha
        {
            get
            {
                return this._overAlpha;
            }
            set
            {
                // Uses the same 0 to 255 guard as SelectedAlpha.
                if (value < 256 && value >= 0)
                {
                    this._overAlpha = value;
                }
                this.Invalidate();
            }
        }

        public Color HighlightColor
        {
            get
            {
                return this._highlightcolor;
            }
            set
            {
                this._highlightcolor = value;
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get
            {
                return this._bordercolor;
            }
            set
            {
                this._bordercolor = value;
                this.Invalidate();
            }
        }

        [Description("Sets if control is selected"), DefaultValue(false), Browsable(true)]
        public bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                this.selected = value;
                this.Invalidate();
            }
        }

        public MenuButton()
        {
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;

            // Clear covers the whole surface, and base.OnPaint is never called, so nothing from
            // the stock Button rendering shows through.
            g.Clear(this.BackColor);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.CompositingQuality = CompositingQuality.HighQuality;

            if (bMouseDown || selected)
            {
                Rectangle drect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                // drect and brect are the same rectangle. The 170-alpha border pen is therefore
                // drawn over the highlight outline.
                Rectangle brect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

                Pen p = new Pen(Color.FromArgb(_selectedAlpha, _highlightcolor));
                Pen b = new Pen(Color.FromArgb(170, _bordercolor));

                SolidBrush sb = new SolidBrush(Color.FromArgb(_selectedAlpha, _highlightcolor));

                g.FillRectangle(sb, drect);
                g.DrawRectangle(p, drect);
                g.DrawRectangle(b, brect);

                SolidBrush sfb = new SolidBrush(this.ForeColor);
                // The text band is the lower half of the control. With Height 61, Height/2 is 30,
                // so the band starts at y 31 and is 30 high.
                RectangleF strRect = new RectangleF(0,this.Height - (this.Height / 2), this.Width, this.Height / 2);
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;
                g.DrawString(this.Text, this.Font, sfb, strRect, strFormat);
                p.Dispose();
                b.Dispose();
                sb.Dispose();
                sfb.Dispose();
                strFormat.Dispose();
            }
            else
            {
                SolidBrush sfb = new SolidBrush(this.ForeColor);
                RectangleF strRect = new RectangleF(0, this.Height - (this.Height / 2), this.Width, this.Height / 2);
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;
                g.DrawString(this.Text, this.Font, sfb, strRect, strFormat);
                sfb.Dispose();
                strFormat.Dispose();
            }


            // This block runs after the state branch, so the hover fill blends over a selected
            // highlight. The text is drawn again so it stays on top.
            if (bMouseOver)
            {
                Rectangle drect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                Rectangle brect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

                // The outline alpha here is fixed at 100 and is not taken from OverAlpha, which
                // only sets the fill.
                Pen p = new Pen(Color.FromArgb(100, _highlightcolor));
                Pen b = new Pen(Color.FromArgb(170, _bordercolor));

                SolidBrush sb = new SolidBrush(Color.FromArgb(_overAlpha, _highlightcolor));

                g.FillRectangle(sb, drect);
                g.DrawRectangle(p, drect);
                g.DrawRectangle(b, brect);

                SolidBrush sfb = new SolidBrush(this.ForeColor);
                RectangleF strRect = new RectangleF(0, this.Height - (this.Height / 2), this.Width, this.Height / 2);
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;
                g.DrawString(this.Text, this.Font, sfb, strRect, strFormat);
                p.Dispose();
                b.Dispose();
                sb.Dispose();
                sfb.Dispose();
                strFormat.Dispose();

                // Because the flag is cleared here, the overlay appears only on the paint that
                // follows MouseEnter.
                bMouseOver = false;

            }

            // The image is drawn last, so it sits over the fills.
            if (this.Image != null)
            {
                // The image is centred horizontally and centred vertically on one third of the
                // height. With Width 80, Height 60 and a 32 by 32 image, the rectangle is at x 24
                // and y 4 (20 minus 16).
                RectangleF rect = new RectangleF(this.Width / 2 - this.Image.Width / 2, (this.Height / 3) - (this.Image.Height / 2), this.Image.Width, this.Image.Height);
                g.DrawImage(this.Image, rect);
            }

        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // This assigns the field rather than the property, so no Invalidate is requested here.
            selected = true;

            base.OnMouseClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            bMouseDown = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            bMouseDown = false;
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            bMouseOver = true;
            base.OnMouseEnter(e);
        }
    }

    public class MenuButtonCollection : System.Collections.ArrayList
    {
        public MenuButtonCollection()
        {
        }

        /// <summary>
        /// Only this method hooks Click. A button added through the inherited Add joins the list
        /// but will not trigger the deselection.
        /// </summary>
        public void AddControl(MenuButton control)
        {
            base.Add(control);
            control.Click += new EventHandler(control_Click);
        }

        private void control_Click(object sender, EventArgs e)
        {
            // The foreach casts every element to MenuButton, so any other object in the list
            // throws InvalidCastException when a button is clicked.
            foreach (MenuButton mb in this)
            {
                // Only the other selected buttons are reset, so only their setters call
                // Invalidate.
                if (mb != sender && mb.Selected == true)
                {
                    mb.Selected = false;
                }
            }

            ((MenuButton)sender).Selected = true;
        }
    }
}
