/*
 * Builds and draws the scale beside the slider bar. Update rebuilds the list from MaxValue down to
 * MinValue, adding minor ticks first and then major ticks, in colours that depend on Enabled.
 * Named highlighted ticks are kept apart from that list, are not cleared by Update, and are drawn
 * only while the slider is enabled. The slider's MouseMove bolds the label under the pointer, and
 * MouseUp sets SetValue to the value of the clicked tick. On every paint, Draw sets each tick's
 * Top from its value and yScale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls.PowerSlider
{
    internal class Ticks : PowerSlideObjectBase
    {
        private const float minorTickLength = 7.5f;
        private const float majorTickLength = 12.5f;

        /// <summary>
        /// These are the stored intervals; while AutoScale is on, the getters derive the intervals
        /// from the range instead.
        /// </summary>
        private float minorInterval = 10;
        private float majorInterval = 25;

        private bool autoScale; //! Determines if the ticks are automatically scaled.
        private bool showMinorLabels;
        private bool showMajorLabels = true;

        private Color minorTickColour;
        private Color majorTickColour;
        /// <summary>
        /// Keyed by the caller's id; adding an id that already exists replaces its tick.
        /// </summary>
        private Dictionary<string, Tick> highlightedTicks = new Dictionary<string, Tick>();

        private List<Tick> ticks; //! Holds the ticks in a collection
        private LQSlider parentSlide;

        private const float rightPadding = 1; //! Padding on the right of the ticks to separate it from the back bar.
        
        public Ticks(LQSlider parentSlide)
        {
            
            this.parentSlide = parentSlide;
            // Ticks are right-aligned against this width, at Width - rightPadding - length. Major
            // ticks start at 12.5 - 1 - 12.5 = -1 and minor ticks at 12.5 - 1 - 7.5 = 4.
            this.Width = majorTickLength;

            parentSlide.MouseUp += new MouseEventHandler(parentSlide_MouseUp);
            parentSlide.MouseMove += new MouseEventHandler(parentSlide_MouseMove);

            // parentSlide must already be assigned, because Update reads its range, format and
            // Enabled.
            Update();
        }

        private void parentSlide_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover highlighting happens only while setpoint changes are allowed; MouseUp below
            // does not check this.
            if (parentSlide.AllowChangesToSetpoint)
            {
                highlightTickWhenTouched(ticks, e.X, e.Y);
                highlightTickWhenTouched(highlightedTicks.Values, e.X, e.Y);
            }
        }

        /// <summary>
        /// On every move, each labelled tick gets a new Font: bold if the point is inside its label
        /// outline, regular otherwise. The slider is invalidated once for each collection, so one
        /// move repaints twice.
        /// </summary>
        private void highlightTickWhenTouched(IEnumerable<Tick> tickCollection, int x, int y)
        {
            //! Highlight all major ticks when they contain an active coordinate pair:
            foreach (Tick t in tickCollection)
            {

                // The replaced font is disposed, as each move makes a new one.
                Font oldFont = t.Label != null ? t.Label.LabelFont : null;
                // Contains is true only when a label exists, so t.Label is non-null in this
                // branch.
                if (t.Contains(x, y))
                {
                    t.Label.LabelFont = new Font(t.Label.LabelFont, FontStyle.Bold);
                }
                else
                {
                    if (t.Label != null)
                        t.Label.LabelFont = new Font(t.Label.LabelFont, FontStyle.Regular);
                }
                if (oldFont != null)
                    oldFont.Dispose();
            }

            // Invalidates even when no font changed.
            parentSlide.Invalidate();
        }

        private void parentSlide_MouseUp(object sender, MouseEventArgs e)
        {
           if (e.Button == MouseButtons.Left)
            {
                // Highlighted ticks are searched first, so when labels overlap, a highlighted tick
                // wins over a regular one.
                Tick tick = getTickByCoordinate(e.X, e.Y, highlightedTicks.Values, ticks);

                if (tick != null)
                {
                    parentSlide.SetValue = tick.Value;
                }
            }
        }


        /// <summary>
        /// Searches the collections in argument order and returns the first tick whose label
        /// contains the point, or null if none does.
        /// </summary>
        private Tick getTickByCoordinate(int x, int y, params IEnumerable<Tick>[] args)
        {
            foreach (IEnumerable<Tick> tc in args)
            {
                foreach (Tick t in tc)
                {
                    if (t.Contains(x, y))
                    {
                        return t;
                    }
                }
            }

            return null;
        }

        public bool AutoScale
        {
            get { return autoScale; }
            // Changing AutoScale does not call Update, so the new intervals appear at the next
            // rebuild.
            set { autoScale = value; }
        }

        /// <summary>
        /// With AutoScale on and a range of 0 to 100, MajorInterval is 20 and MinorInterval is 2.
        /// The setter still stores the field and rebuilds.
        /// </summary>
        public float MinorInterval
        {
            get
            {
                if (AutoScale)
                    return MajorInterval / 10;
                else
                    return minorInterval;
            }
            set
            {
                minorInterval = value;
                Update();
            }
        }

        public float MajorInterval
        {
            get
            {
                if (AutoScale)
                    return (parentSlide.MaxValue - parentSlide.MinValue) / 5; //! One fifths
                else
                    return majorInterval;
            }
            set
            {
                majorInterval = value;
                Update();
            }
        }

        //! <summary>
        //! Update the graph with new spacings.
        //! </summary>
        public void Update()
        {
            ticks = null; //! Clear the list

            ticks = new List<Tick>(); //! Instantiate a new ticks list.

            //!First work out the tick positions and create the ticks.
            switchColours();
            // These tests read the stored fields, not the properties, so with AutoScale on they
            // decide only whether each set is built. Minor ticks go in first and are drawn first,
            // so a major tick at the same value paints over a minor one.
            if (minorInterval > 0)
                populateTicks(minorTickLength, MinorInterval, minorTickColour, showMinorLabels);

            if (majorInterval > 0)
                populateTicks(majorTickLength, MajorInterval, majorTickColour, showMajorLabels);
        }

        //! <summary>
        //! Updates the ticks with new ones.
        //! </summary>
        //! 
        //! <remarks>
        //! This method was created so there is no need to duplicate identical code.
        //! </remarks>
        private void populateTicks(float tickLength, float tickInterval, Color tickColour, bool isLabelled)
        {
            // Ticks start at MaxValue and step down. With Max 100, Min 0 and an interval of 30,
            // they fall at 100, 70, 40 and 10, with none at 0. Rounding to four decimals after
            // each step keeps values such as 0.3 from drifting.
            for (float i = parentSlide.MaxValue; i >= parentSlide.MinValue; i -= tickInterval, i = (float)Math.Round(i, 4))
            {
                TickLabel label = null;

                if (isLabelled == true)
                {
                    label = new TickLabel(tickColour);
                    // Label text uses the slider's ValueFormat followed by its ValueUnit.
                    label.Text = i.ToString(parentSlide.ValueFormat) + parentSlide.ValueUnit;
                }

                Tick newTick = new Tick(1,tickLength, tickColour, label, i);
                newTick.Left = Width - rightPadding - tickLength;
                ticks.Add(newTick);
                newTick = null; //! Null the container for reuse.
            }
        }

        /// <summary>
        /// A highlighted tick always has a label, so it can always be hovered and clicked. It is
        /// major length and sits in the major-tick position.
        /// </summary>
        public void AddHighlightedTick(string id, float value, string labelText, Color colour)
        {
            TickLabel label = new TickLabel(colour);
            label.Text = labelText;

            Tick newTick = new Tick(1, majorTickLength, colour, label, value);
            newTick.Left = Width - rightPadding - majorTickLength;

            if (highlightedTicks.ContainsKey(id))
            {
                highlightedTicks[id] = newTick;
                return;
            }

            highlightedTicks.Add(id, newTick);
        }

        /// <summary>
        /// Regular ticks are always drawn; highlighted ticks are drawn only while enabled.
        /// </summary>
        public override void Draw(Graphics g, float yScale)
        {
            drawTicks(g, yScale, ticks);

            if (parentSlide.Enabled)
                drawTicks(g, yScale, highlightedTicks.Values);
        }

        private void drawTicks(Graphics g, float yScale, IEnumerable<Tick> ticksToDraw)
        {
            foreach (Tick t in ticksToDraw)
            {
                // Value MinValue lands at Top + Height, and each unit above it moves up yScale
                // pixels. For example, Height 200, Top 10, Min 0 and yScale 2 place the value 50
                // at 200 - 100 + 0 + 10 = 110.
                t.Top = Height - t.Value * yScale + parentSlide.MinValue * yScale + Top;
                t.Draw(g, yScale);
            }
        }

        /// <summary>
        /// Colours are chosen only when Update runs, so a change to Enabled shows after the next
        /// rebuild.
        /// </summary>
        private void switchColours()
        {
            if (!parentSlide.Enabled)
            {
                minorTickColour = Color.LightGray;
                majorTickColour = Color.FromArgb(150, 150, 150);
            }
            else
            {
                minorTickColour = Color.DarkGray;
                majorTickColour = Color.Black;
            }

        }
    }
}
