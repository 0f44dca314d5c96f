/*
 * Holds the state shared by graph axes: the Min..Max range, title, colour and thickness, an
 * AngledLabel showing the title, and a Ticks set built with this axis and the tick interval. Each
 * bounds setter stores the new value and then calls updateScalingFactor, so the subclass
 * recomputes scalingFactor from the new geometry. AxisToScreenCoord and ScreenToAxisCoord then
 * convert between axis values and pixels with that factor. Draw paints the label, then the ticks;
 * Update refreshes only the ticks.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls.DataScope
{
    public abstract class Axis : GraphComponent
    {
        private string title;
        private float min;
        private float max;

        private Color colour = Color.Black;

        protected AngledLabel label;
        /// <summary>
        /// Axis units per pixel: AxisToScreenCoord divides by it and ScreenToAxisCoord multiplies
        /// by it.
        /// </summary>
        protected float scalingFactor;
        protected AxisAlignment alignment;
        protected float thickness;

        private Ticks ticks;

        public Color Colour
        {
            get => colour;
            set => colour = value;
        }

        public LabelBase Label
        {
            get
            {
                return label;
            }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public float Min
        {
            get { return min; }
            set { min = value; }
        }

        public float Max
        {
            get { return max; }
            set { max = value; }
        }

        /// <summary>
        /// Subclasses recompute scalingFactor here from the current bounds and range. Every bounds
        /// setter in this class calls it.
        /// </summary>
        protected abstract void updateScalingFactor();

        public AxisAlignment Alignment
        {
            get { return alignment; }
        }

        public Ticks Ticks
        {
            get { return ticks; }
        }

        public float Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        //! <summary>
        //! Instantiates the three primary properties of the Axis class and the Ticks sub-class.
        //! Takes input arguments for all of the primary properties (title, limits, etc.)
        //! </summary>
        //!
        public Axis(float min, float max, float tickInterval, string name, AxisAlignment alignment) :
            this(min, max, name, true, tickInterval, alignment) { }

        /// <summary>
        /// Bounds are not set here, so updateScalingFactor is not called until the caller assigns a
        /// position or size.
        /// </summary>
        public Axis(float min, float max, string name, bool visible, float tickInterval, AxisAlignment alignment)
        {
            this.min = min;
            this.max = max;
            title = name;
            this.IsVisible = visible;

            ticks = new Ticks(this, tickInterval);
            this.alignment = alignment;
            thickness = 1;

            // The label starts unrotated with the title text. Its bold Arial 10 font replaces the
            // Arial 12 font that the two-argument AngledLabel constructor made.
            label = new AngledLabel(name, 0f);
            label.Font = new Font(new FontFamily("Arial"), 10, FontStyle.Bold);
        }

        public override float Bottom
        {
            get
            {
                return base.Bottom;
            }
            // base.Bottom sets Height, which dispatches to this class's Height override, so
            // updateScalingFactor runs twice for one Bottom write. Right does the same through
            // Width.
            set
            {
                base.Bottom = value;
                updateScalingFactor();
            }
        }

        public override float Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                updateScalingFactor();
            }
        }

        public override float Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
                updateScalingFactor();
            }
        }

        public override float Right
        {
            get
            {
                return base.Right;
            }
            set
            {
                base.Right = value;
                updateScalingFactor();
            }
        }

        public override float Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
                updateScalingFactor();
            }
        }

        public override float Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                updateScalingFactor();
            }
        }

        public override void Draw(Graphics g)
        {
            label.Draw( g);
            ticks.Draw( g);
        }

        /// <summary>
        /// For example, with Min 10 and scalingFactor 0.5, the value 20 gives 40 - 20 = 20 pixels.
        /// The result is an offset from the axis origin; Left and Top are not added.
        /// </summary>
        public virtual float AxisToScreenCoord(float value)
        {
            return (value / (scalingFactor)) - (Min / scalingFactor);
        }

        /// <summary>
        /// With the same numbers, 20 pixels maps back to 20 × 0.5 + 10 = 20.
        /// </summary>
        public virtual float ScreenToAxisCoord(float value)
        {
            // Adds Min back, as the inverse of AxisToScreenCoord.
            return value * scalingFactor + Min;
        }

        public override string ToString()
        {
            return title;
        }

        /// <summary>
        /// Only the ticks are rebuilt here; scaling follows the bounds setters instead.
        /// </summary>
        public override void Update()
        {
            this.Ticks.Update();
        }

    }
}
