/*
 * Represents a single axis tick: a short line running outward from the axis stroke at the screen
 * position of a value, with a numeric label past the line's outer end. Draw reads the axis's
 * alignment, edges, thickness and AxisToScreenCoord on every call, so the tick follows the axis
 * without keeping its own layout. It also resets the label's position and angle each time. On a
 * vertical axis the line adds to the width, and on a horizontal axis it adds to the height.
 * Setting Height or Width has no effect.
 */
using System.Drawing;

namespace QUAVOVO.LaserTest4.Controls.DataScope {
    public class Tick : GraphComponent {
        /// <summary>
        /// Value is in axis units. AxisToScreenCoord converts it to a pixel position only at draw
        /// time.
        /// </summary>
        private float value;
        private Axis axis;
        private float length = 5;
        private float thickness = 2;
        private Color colour = Color.Black;
        private AngledLabel label;
        private AxisAlignment alignment;

        public AngledLabel Label {
            get { return label; }
            set { label = value; }
        }

        public float Value {
            get { return value; }
            set { this.value = value; }
        }

        public Color Colour {
            get { return colour; }
            set { colour = value; }
        }

        public float Thickness {
            get { return thickness; }
            set { thickness = value; }
        }

        public float Length {
            get { return length; }
            set { length = value; }
        }

        public Axis Axis {
            get { return axis; }
            set { axis = value; }
        }

        public AxisAlignment Alignment {
            get { return alignment; }
            set { alignment = value; }
        }

        public Tick(float value, Axis axis)
            : this(value, axis, 5, 2, Color.Black) {

        }

        public Tick(float value, Axis axis, float length, float thickness, Color colour) {
            this.value = value;
            this.axis = axis;
            this.length = length;
            this.thickness = thickness;
            this.colour = colour;
            // The label is the value rounded to a whole number, so 12.7 shows as "13". It is built
            // once here, so a later change to Value does not update the text.
            label = new AngledLabel(value.ToString("0"), 0, new Font(new FontFamily("Arial"), 8));
        }

        public override float Height {
            get {
                // On a left or right axis the line is horizontal and adds nothing to the height,
                // so only the label counts.
                if (axis.Alignment == AxisAlignment.Left || axis.Alignment == AxisAlignment.Right) {
                    return label.Height;
                }
                else {
                    return length + label.Height;
                }
            }
            set {
                
            }
        }

        public override float Width {
            get {
                if (axis.Alignment == AxisAlignment.Left || axis.Alignment == AxisAlignment.Right) {
                    return length  + label.Width;
                }
                else {
                    return label.Width;
                }
            }
            set {
                
            }
        }

        public override void Draw(Graphics g) {
            var start = System.Drawing.PointF.Empty;
            var end = System.Drawing.PointF.Empty;

            if (axis.Alignment == AxisAlignment.Left) {
                // For a left axis the line starts at the middle of the stroke on the axis's right
                // edge and runs left by Length. The label ends where the line ends and is centred
                // vertically on it.
                start.X = (axis.Right - axis.Thickness/2);
                end.X = start.X - length;
                start.Y = axis.AxisToScreenCoord(value);
                end.Y = start.Y;
                label.Position = new PointF(end.X - label.Width, start.Y - label.Height / 2);
                label.Angle = 0;
            }
            else if(axis.Alignment == AxisAlignment.Right){
                // For a right axis the line starts at the middle of the stroke on the axis's left
                // edge and runs right by Length. The label starts where the line ends.
                start.X = (axis.Left + axis.Thickness / 2);
                end.X = start.X + length;
                start.Y = axis.AxisToScreenCoord(value);
                end.Y = start.Y;
                label.Position = new PointF(end.X, start.Y - label.Height / 2);
                label.Angle = 0;
            }
            else if(axis.Alignment == AxisAlignment.Top){
                // For a top axis the line starts at the middle of the stroke on the axis's bottom
                // edge and runs up by Length. The label sits above the line, centred horizontally.
                start.Y = (axis.Bottom - axis.Thickness / 2);
                end.Y = start.Y - length;
                start.X = axis.AxisToScreenCoord(value);
                end.X = start.X;
                label.Position = new PointF(start.X - label.Width / 2, end.Y - label.Height);
                label.Angle = 0;
            }
            else if (axis.Alignment == AxisAlignment.Bottom) {
                // For a bottom axis the line starts at the middle of the stroke on the axis's top
                // edge and runs down by Length. The label hangs below the line, centred
                // horizontally.
                start.Y = (axis.Top + axis.Thickness / 2);
                end.Y = start.Y + length;
                start.X = axis.AxisToScreenCoord(value);
                end.X = start.X;
                label.Position = new PointF(start.X - label.Width / 2, end.Y);
                label.Angle = 0;
            }
            using (Pen pen = new System.Drawing.Pen(colour, thickness))
                g.DrawLine(pen, start, end);


            // The label is drawn after the line, so it paints over it where they meet.
            label.Draw(g);
        }

        /// <summary>
        /// All positioning happens in Draw, so there is nothing to recompute here.
        /// </summary>
        public override void Update() {
        }
    }
}
