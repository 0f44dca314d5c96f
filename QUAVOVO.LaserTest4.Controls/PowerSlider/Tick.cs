/*
 * A horizontal tick mark on the power slider. Draw paints a coloured line of Width pixels at Top
 * and a 1-pixel white line one thickness below it. It then places the optional label to the left
 * of the tick, centred on it vertically, and draws the label. Contains hit-tests only the label,
 * so a tick without a label never matches a point.
 */
using System;
using System.Drawing;

namespace QUAVOVO.LaserTest4.Controls.PowerSlider
{
    internal class Tick : PowerSlideObjectBase
    {
        private float thickness;
        private Color colour;
        private TickLabel label;
        private float value;

        private TickPosition tickPosition = TickPosition.Left;

        public TickPosition TickPosition
        {
            get { return tickPosition; }
            set { tickPosition = value; }
        }

        public TickLabel Label { get => label; set => label = value; }
        /// <summary>
        /// Value is fixed at construction; Ticks derives Top from it on each paint.
        /// </summary>
        public float Value { get => value; }
        public Color Colour { get => colour; set => colour = value; }
        public float Thickness { get => thickness; set => thickness = value; }

        public Tick(float thickness, float length, Color colour, TickLabel label, float value)
        {
            this.thickness = thickness;
            this.colour = colour;
            this.Width = length;
            this.value = value;
            this.label = label;
        }

        public Tick(float thickness, float length, Color colour, float value)
            : this(thickness, length, colour, null, value)
        {
        }

        public override void Draw(Graphics g, float yScale)
        {
            using (Pen pen = new Pen(colour, thickness))
                g.DrawLine(pen, Left, Top, Left + Width, Top);
            using (Pen pen = new Pen(Color.FromArgb(255, 255, 255), 1))
                g.DrawLine(pen, Left, Top + thickness, Left + Width, Top + thickness);

            if (label != null)
            {
                // The label is placed again on every draw. Its Left and Top setters re-measure it
                // and rebuild its outline, so Contains tests the position from the last paint.
                label.Left = Left - label.Width;
                label.Top = Top - label.Height / 2;
                label.Draw(g, yScale);
            }
        }

        /// <summary>
        /// Always returns false when there is no label.
        /// </summary>
        public bool Contains(float x, float y)
        {
            if (label != null)
                return label.Contains(x, y);
            else
                return false;
        }
    }
}
