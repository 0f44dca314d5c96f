/*
 * A round indicator lamp drawn as an anti-aliased ellipse filled with a radial gradient. It shows
 * the lit colours only while the control is both Enabled and Value is true, and otherwise shows
 * grays. The transparent window style and the empty background paint let the parent show through
 * outside the circle. Each paint also resizes the control so it stays square.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls
{
    public class LED : Control
    {
        private bool value = false;
        public bool Value
        {
            get { return value; }
            // Setting this invalidates the control, so the lamp shows the new state at once.
            set { this.value = value; Invalidate(); }
        }

        /// <summary>
        /// Outer colour of the gradient when lit; read on the next paint.
        /// </summary>
        private Color colour = ColourProfile.LQGreen;

        public Color Colour
        {
            get { return colour; }
            set { colour = value; }
        }
        
        public LED()
        {

        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20; // Turn on WS_EX_TRANSPARENT
                return cp;
            }
        }

        /// <summary>
        /// Left empty so no background is filled, which would hide the parent behind the corners.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            Color centerColor = Color.DarkGray;
            Color surroundColor = Color.Gray;
            Color borderColor = Color.FromArgb(50, 50, 50);

            // One pixel smaller than the client area so the 1px border ellipse is not clipped at
            // the right and bottom.
            Rectangle r = new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);

            if (Enabled == true && value == true)
            {
                surroundColor = colour;
                centerColor = Color.White;
                borderColor = Color.Gray;
            }

            //Make sure the control always remains square !
            if (r.Height < r.Width)
            {
                // For a 30x20 control, r becomes 19x19 and Width is set to 20, which triggers
                // another layout and paint.
                r.Width = r.Height;
                Width = Height;
            }
            else if (r.Width < r.Height)
            {
                r.Height = r.Width;
                Height = Width;
            }

            GraphicsPath gp = new GraphicsPath();

            gp.AddEllipse(r);

            PathGradientBrush brush = new PathGradientBrush(gp);
            brush.CenterPoint = new PointF(r.Left + r.Width / 2, r.Top + r.Height / 2);
            brush.CenterColor = centerColor;
            brush.SurroundColors = new Color[] { surroundColor };

            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            
            graphics.FillPath(brush, gp);

            using (Pen pen = new Pen(borderColor, 1f))
                graphics.DrawEllipse(pen, r);
            // A second, translucent 2px ring just inside the border softens the edge.
            using (Pen pen = new Pen(Color.FromArgb(100, borderColor), 2f))
                graphics.DrawEllipse(pen, new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2));
            graphics.SmoothingMode = SmoothingMode.Default;
            brush.Dispose();
            gp.Dispose();
            
            base.OnPaint(e);
        }
    }
}
