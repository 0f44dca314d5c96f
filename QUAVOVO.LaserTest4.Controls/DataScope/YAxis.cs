/*
 * Represents a vertical axis. It turns its name label to run along the axis and draws the line on
 * the edge facing the plot. It maps values to Y by subtracting from Bottom, so larger values
 * appear higher. Scaling is axis units per pixel of height. Width stacks the stroke thickness, the
 * widest tick and, when visible, the label width.
 */
using System;
using System.Drawing;

namespace QUAVOVO.LaserTest4.Controls.DataScope {
    public class YAxis : Axis {
        public YAxis(float min, float max, float tickInterval, string name, AxisAlignment alignment)
            : base(min, max, tickInterval, name, alignment) {
            if (alignment == AxisAlignment.Left) {
                // 1.5π radians is 270 degrees for a left axis, and π/2 below is 90 degrees for a
                // right axis.
                label.Angle = 1.5f * (float)Math.PI;
            }
            else if (alignment == AxisAlignment.Right) {
                label.Angle = (1f / 2f) * (float)Math.PI;
            }
        }

        public override void Draw(Graphics g) {
            if (IsVisible) {
                if (alignment == AxisAlignment.Left) {
                    using (Pen pen = new Pen(Colour, thickness))
                        g.DrawLine(pen, Right, Top, Right, Bottom);
                    // The label goes outside the ticks on the left and is centred down the axis
                    // height.
                    label.Position = new PointF(Right - thickness - Ticks.Width - label.Width, Top + (Height / 2) - (label.Height / 2));
                }
                else if (alignment == AxisAlignment.Right) {
                    using (Pen pen = new Pen(Colour, thickness))
                        g.DrawLine(pen, Left, Top, Left, Bottom);
                    label.Position = new PointF(Left + thickness + Ticks.Width, Top + (Height / 2) - (label.Height / 2));
                }
                base.Draw(g);
            }
        }

        protected override void updateScalingFactor() {
            // A range of -10 to 10 over 200 pixels gives 0.1 units per pixel.
            scalingFactor = (Max - Min) / Height;
        }

        public override float AxisToScreenCoord(float value) {
            // Screen Y grows downward, so subtracting from Bottom puts larger values higher.
            return Bottom - (base.AxisToScreenCoord(value));
        }

        public override float Width {
            get {
                if (label.IsVisible) {
                    return thickness + Ticks.Width + label.Width;
                }
                return thickness + Ticks.Width;
            }
            set {
                base.Width = value;
            }
        }
    }
}
