/*
 * Draws light-grey grid lines across a PlotArea: one vertical line at each X-axis tick and one
 * horizontal line at each Y-axis tick. Tick values are converted with each axis's
 * AxisToScreenCoord, and the lines span the panel's bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls.DataScope
{
    public class GridLines
    {
        private PlotArea panel;

        public GridLines(PlotArea panel)
        {
            this.panel = panel;
        }

        public void Draw(Graphics g)
        {
            Pen pen = new Pen(Brushes.LightGray);

            //! Draw vertical lines:
            foreach (Tick t in panel.XAxis.Ticks)
            {
                // Each vertical line runs from the panel's Bottom to its Top at the tick's X; the
                // order of the two ends does not change the line.
                PointF top = new PointF(panel.XAxis.AxisToScreenCoord(t.Value), panel.Bottom);
                PointF bottom = new PointF(top.X, panel.Top);
                g.DrawLine(pen, top, bottom);
            }

            //! Draw horizontal lines:
            foreach (Tick t in panel.YAxis.Ticks)
            {
                PointF left = new PointF(panel.Left, panel.YAxis.AxisToScreenCoord(t.Value));
                PointF right = new PointF(panel.Right, left.Y);
                g.DrawLine(pen, left, right);
            }
            // The single pen serves both loops and is disposed only after them.
            pen.Dispose();
        }
    }
}
