/*
 * Represents a horizontal axis. It draws its line along the edge facing the plot and centres its
 * name label beyond the ticks. Scaling is axis units per pixel of width, and screen X is the base
 * mapping shifted by Left. Height stacks the stroke thickness, the tick height and, when visible,
 * the label height.
 */
using System.Drawing;

namespace QUAVOVO.LaserTest4.Controls.DataScope {
    public class XAxis : Axis {
        public XAxis(float min, float max, float tickInterval, string name, AxisAlignment alignment)
            : base(min, max, tickInterval, name, alignment) {
        }

        public override void Draw(Graphics g) {
            if (IsVisible) {
                if (alignment == AxisAlignment.Top) {
                    using (Pen pen = new Pen(Colour, thickness))
                        g.DrawLine(pen, Left, Bottom, Right, Bottom);
                    // A top axis draws on its bottom edge, next to the plot below it. The label
                    // sits above the ticks, centred across the width.
                    label.Position = new PointF(Left + (Width / 2) - (label.Width / 2), Bottom - Thickness - Ticks.Height - label.Height);
                }
                else if (alignment == AxisAlignment.Bottom) {
                    using (Pen pen = new Pen(Colour, thickness))
                        g.DrawLine(pen, Left, Top, Right, Top);
                    // A bottom axis draws on its top edge. The label sits below the stroke and the
                    // ticks.
                    label.Position = new PointF(Left + (Width / 2) - (label.Width / 2), Top + Thickness + Ticks.Height);
                }
                base.Draw(g);
            }
        }

        protected override void updateScalingFactor() {
            // A range of 0 to 500 across 250 pixels gives 2 units per pixel.
            scalingFactor = (Max - Min) / Width;
        }

        public override float AxisToScreenCoord(float value) {
            // Shifts the base result by the axis's left edge to give an X position.
            return base.AxisToScreenCoord(value) + Left;
        }

        public override float Height {
            get {
                if (label.IsVisible) {
                    return thickness + Ticks.Height + label.Height;
                }
                return thickness + Ticks.Height;
            }
            set {
                base.Height = value;
            }
        }
    }
}
