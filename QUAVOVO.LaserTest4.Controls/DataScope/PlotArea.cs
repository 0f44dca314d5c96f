/*
 * PlotArea is a rectangular graph component that holds four axes, a background colour and a grid.
 * Draw fills the area in BackColour and then has GridLines draw lines at the XAxis and YAxis tick
 * positions. DrawLine and DrawPoint take positions in axis units, convert them to screen pixels
 * through XAxis and YAxis, and paint onto the Graphics the caller passes in. XAxis and YAxis must
 * be set before any of these draw calls, since each conversion and the grid read them. The drawing
 * helpers leave the Graphics with SmoothingMode set to None.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls.DataScope
{
    public class PlotArea : GraphComponent
    {
        private Axis xAxis;
        private Axis x2Axis;
        private Axis yAxis;
        private Axis y2Axis;
        private GridLines grid;

        private Color backColour = Color.White;

        public Axis Y2Axis
        {
            get { return y2Axis; }
            set { y2Axis = value; }
        }

        public Axis YAxis
        {
            get { return yAxis; }
            set { yAxis = value; }
        }

        public Axis X2Axis
        {
            get { return x2Axis; }
            set { x2Axis = value; }
        }

        public Axis XAxis
        {
            get { return xAxis; }
            set { xAxis = value; }
        }

        public Color BackColour
        {
            get => backColour;
            set => backColour = value;
        }

        /// <summary>
        /// The second argument is the Y axis and the third is the secondary X axis, so the order is
        /// x, y, x2, y2 and not the order in which the fields are declared. The left, top, width
        /// and height bounds are screen pixels.
        /// </summary>
        public PlotArea(Axis xAxis, Axis yAxis, Axis x2Axis, Axis y2Axis, float left, float top, float width, float height)
        {
            this.xAxis = xAxis;
            this.x2Axis = x2Axis;
            this.yAxis = yAxis;
            this.y2Axis = y2Axis;
            this.Left = left;
            this.Top = top;
            this.Width = width;
            this.Height = height;

            // The grid reads this area's axes and bounds on every draw, so later axis changes show
            // up.
            grid = new GridLines(this);
        }

        public override void Draw(Graphics g)
        {
            // The background is filled before the grid so the grid lines stay visible.
            using (SolidBrush brush = new SolidBrush(backColour))
                g.FillRectangle(brush, Left, Top, Width, Height);
            grid.Draw(g);
        }

        public override void Update()
        {

        }

        /// <summary>
        /// Each endpoint is converted on its own, x through XAxis and y through YAxis. For example,
        /// the points (0, 0) and (10, 5) in axis units become two screen points, and the line is
        /// drawn between them.
        /// </summary>
        public void DrawLine(Graphics g, float x1, float y1, float x2, float y2, float thickness, Color colour)
        {
            // Smoothing is switched on only for this line and then set to None, not restored to
            // what it was before.
            g.SmoothingMode = SmoothingMode.HighQuality;
            Pen linePen = new Pen(colour, thickness);

            g.DrawLine(linePen, xAxis.AxisToScreenCoord(x1), yAxis.AxisToScreenCoord(y1),
                                xAxis.AxisToScreenCoord(x2),
                                yAxis.AxisToScreenCoord(y2));

            g.SmoothingMode = SmoothingMode.None;
            linePen.Dispose();
        }

        /// <summary>
        /// The PointF coordinates are passed on unchanged, so they must be in axis units, not
        /// screen pixels.
        /// </summary>
        public void DrawLine(Graphics g, PointF startPoint, PointF endPoint, float thickness, Color colour)
        {
            DrawLine(g, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, thickness, colour);
        }

        public void DrawPoint(Graphics g, float x, float y, Color colour)
        {
            // pointRadius only sets the offset of 1.5 pixels. The ellipse's width and height are
            // the literal 3 given in the FillEllipse call.
            float pointRadius = 3f;

            g.SmoothingMode = SmoothingMode.HighQuality;

            System.Drawing.Brush brush = new SolidBrush(colour);

            // The 3 by 3 ellipse is offset by half the radius, so it is centred on the point.
            g.FillEllipse(brush, xAxis.AxisToScreenCoord(x) - pointRadius / 2,
                                    yAxis.AxisToScreenCoord(y) - pointRadius / 2,
                                    3, 3);

            g.SmoothingMode = SmoothingMode.None;
            brush.Dispose();
        }

        public void DrawPoint(Graphics g, PointF position, Color colour)
        {
            DrawPoint(g, position.X, position.Y, colour);
        }

        public void DrawMarker(Graphics g, float x, float y, float radius, Color colour)
        {
        }

        public void DrawMarker(Graphics g, PointF position, float radius, Color colour)
        {
            DrawMarker(g, position.X, position.Y, radius, colour);
        }

        public void DrawComment(Graphics g, System.Drawing.PointF position)
        {
        }

    }
}
