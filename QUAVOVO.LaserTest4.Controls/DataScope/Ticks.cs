/*
 * Holds and draws the ticks for one axis. Update rebuilds the list from the axis's Min and Max and
 * the tick interval: it adds two longer end ticks at Min and Max, then regular ticks at multiples
 * of the interval counted outward from zero that lie within the range. Update must run after the
 * axis range changes and before Draw or any size query, otherwise the old list is used. Along the
 * axis the extent equals the axis length; across it, the extent is the largest tick. Enumerating
 * yields the Tick objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace QUAVOVO.LaserTest4.Controls.DataScope {
    public class Ticks : GraphComponent, IEnumerable {
        private Axis axis;
        private float tickLength = 5;
        private float tickThickness = 2;
        /// <summary>
        /// The interval is in axis units and must be greater than zero. With zero or a negative
        /// value, the upward loop in Update never ends while Max is above zero.
        /// </summary>
        private float tickInterval = 100;
        private Color tickColour = Color.Black;
        private List<Tick> ticks = new List<Tick>();

        public Color TickColour {
            get { return tickColour; }
            set { tickColour = value; }
        }

        public float TickInterval {
            get { return tickInterval; }
            set { tickInterval = value; }
        }

        public float TickThickness {
            get { return tickThickness; }
            set { tickThickness = value; }
        }

        public float TickLength {
            get { return tickLength; }
            set { tickLength = value; }
        }

        public Axis Axis {
            set { axis = value; }
        }

        public Ticks(Axis axis, float tickLength, float tickThickness, float tickInterval, Color tickColour) {
            this.axis = axis;
            this.tickLength = tickLength;
            this.tickThickness = tickThickness;
            this.tickInterval = tickInterval;
            this.tickColour = tickColour;
        }

        /// <summary>
        /// This overload uses length 10 and thickness 1, not the field defaults of 5 and 2.
        /// </summary>
        public Ticks(Axis axis, float tickInterval)
            : this(axis, 10, 1, tickInterval, Color.Black) {

        }

        /// <summary>
        /// For a horizontal axis the height is the tallest tick, and it is 0 before the first
        /// Update.
        /// </summary>
        public override float Height {
            get {
                if (axis.Alignment == AxisAlignment.Left || axis.Alignment == AxisAlignment.Right) {
                    return axis.Height;
                }
                else {
                    float height = 0;
                    foreach (Tick tick in ticks) {
                        if (tick.Height > height) {
                            height = tick.Height;
                        }
                    }
                    return height;
                }
            }
            set {
                base.Height = value;
            }
        }

        public override Single Width
        {
            get
            {
                // For a vertical axis the width is the widest tick, which usually means the
                // longest label.
                if (axis.Alignment == AxisAlignment.Left || axis.Alignment == AxisAlignment.Right) {
                    var width = 0f;
                    foreach(Tick tick in ticks) {
                        if (tick.Width > width) {
                            width = tick.Width;
                        }
                    }
                    return width;
                }
                else {
                    return axis.Width;
                }
            }
            set
            {
                base.Width = value;
            }
        }

        public override void Draw(Graphics g) {
            foreach (Tick tick in ticks) {
                tick.Draw(g);
            }
        }

        private AngledLabel createTickLabel(float value) {
            var tickLabel = new AngledLabel(value.ToString("0"), 0, new Font(new FontFamily("Arial"), 8));
            if (axis.Alignment == AxisAlignment.Left) {
                tickLabel.Angle = 0;
            }
            else if (axis.Alignment == AxisAlignment.Right) {
                tickLabel.Angle = 0;
            }
            else if (axis.Alignment == AxisAlignment.Top) {
                tickLabel.Angle = 0;
            }
            else if (axis.Alignment == AxisAlignment.Bottom) {
                tickLabel.Angle = 0;
            }
            return tickLabel;
        }

        public override void Update() {
            ticks.Clear();
            // End ticks are 10% longer than regular ones, so a length of 10 gives 11.
            ticks.Add(new Tick(axis.Min, axis, tickLength * 1.1f, tickThickness, tickColour));
            ticks.Add(new Tick(axis.Max, axis, tickLength * 1.1f, tickThickness, tickColour));

            // With Min -25, Max 30 and interval 10, the upward pass adds 0, 10 and 20 and stops at
            // 30. The downward pass adds -10 and -20 and stops at -30. The end ticks add -25 and
            // 30.
            float value = 0;
            while (value < axis.Max) {
                if (value >= axis.Min) {
                    ticks.Add(new Tick(value, axis, tickLength, tickThickness, tickColour));
                }
                value += tickInterval;
            }
            // The downward pass starts one interval below zero, since the upward pass has already
            // added zero when it lies inside the range. Values at or above Max are skipped, as
            // Max has its end tick and a range below zero starts further down.
            value = -tickInterval;
            while (value > axis.Min) {
                if (value < axis.Max) {
                    ticks.Add(new Tick(value, axis, tickLength, tickThickness, tickColour));
                }
                value -= tickInterval;
            }
        }

        public IEnumerator GetEnumerator() {
            // Yields the ticks built by the last Update, in the order they were added.
            return ticks.GetEnumerator();
        }
    }
}
