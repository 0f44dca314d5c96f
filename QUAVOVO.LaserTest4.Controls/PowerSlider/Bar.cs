using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls.PowerSlider
{
    internal class Bar : PowerSlideObjectBase
    {
        private LQSlider parentSlide; //! Holds the instance of the parent LQSlider class
        private Font setpointLabelFont = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Bold);

        private RectangleF outline; //! Holds the current position and size of the power bar.
        private RectangleF valueBar; //! Holds the position and size of the filled part of the valuebar

        private const float outlineThickness = 1f; //! Holds the thickness in pixels of the outline.
        private const float leftPadding = 2f; //! Holds the thickness in pixels of the left side padding of the bar.

        private Color backgroundColour = Color.White;
        private Color barColour = Color.GreenYellow;
        private Color valueColour = Color.ForestGreen;

        //!Determines if the user is in the process of setting a new value by clicking and holding on the valuebar.
        //!This needs to be recorded so the set value can be calculated dynamically as the user moves the mouse.
        //!After this value is true, then succeeding mouse up or move outside of the boundary will finish the set value
        //!operation.
        private bool isNewValueBeingSet = false;
        //!The setpoint the drag has reached; its marker is drawn there while the drag lasts, since the
        //!owner may write SetValue from the device before the release raises the new setpoint.
        private float draggedValue;


        //!<summary>
        //!Gets or sets the colour of the bar itself, at the current value
        //!</summary>
        //!
        public Color ValueColour
        {
            set { valueColour = value; }
            get { return valueColour; }
        }


        //!<summary>
        //!Gets or sets the colour of the bar used to display the value colour.
        //!</summary>
        //!
        public Color BarColour
        {
            set { barColour = value; }
            get { return barColour; }
        }


        //!<summary>
        //!Gets or sets the colour of the bar behind the bar colour.
        //!</summary>
        //!
        public Color BackgroundColour
        {
            set { backgroundColour = value; }
            get { return backgroundColour; }
        }

        //!<summary>
        //!Constructor
        //!</summary>
        //!
        public Bar(LQSlider parentSlide)
        {
            this.parentSlide = parentSlide;
            this.Width = 30; 

            //!Link up the event handlers to the parent Power Slider object.
            parentSlide.MouseMove += new MouseEventHandler(parentSlide_MouseMove);
            parentSlide.MouseDown += new MouseEventHandler(parentSlide_MouseDown);
            parentSlide.MouseUp += new MouseEventHandler(parentSlide_MouseUp);

            parentSlide.MouseWheel += new MouseEventHandler(parentSlide_MouseWheel);

            parentSlide.MouseHover += new EventHandler(parentSlide_MouseHover);

            // Both rectangles start from the bounds known now; they are recalculated on every
            // draw, so later layout changes are picked up there.
            outline = new RectangleF(Left, Top, Width, Height);
            valueBar = new RectangleF(Left, Top, Width, Height);
            
        }

        //!<summary>
        //!Takes over the focus of the LQSlider when the user mouses over the power bar.
        //!Note, this does not effect the position of the cursor, it only controls
        //!the focus.
        //!</summary>
        //!
        private void parentSlide_MouseHover(object sender, EventArgs e)
        {
            parentSlide.Focus();
        }

        //!<summary>
        //!Handles the mouse wheel event when the mouse is over the Power Slider.
        //!Increments or decrements the Set Value so the
        //!power slide value increments by one (1) (e.g. 0 -> 1 -> 2 -> ...).
        //!</summary>
        //!
        private void parentSlide_MouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch reports a Delta of 120, so each notch moves the setpoint by one
            // unit; integer division drops partial deltas, so a delta of 60 from a fine-grained
            // wheel moves nothing.
            if (outline.Contains(e.X, e.Y))
                setNewValue(parentSlide.SetValue + e.Delta/120 , true);
        }

        //!<summary>
        //!Handles the mouse up event in the LQSlider when a new value is being changed, i.e.
        //!the user has previously clicked on the power slider and dragged it up or down
        //!to the new desired setpoint, and is holding it there and has just released the left mouse button.
        //!When this happens the set value is finalised and remains at the same value until
        //!the actual value changes.
        //!</summary>
        //!
        private void parentSlide_MouseUp(object sender, MouseEventArgs e)
        {
            // Release ends a drag wherever the pointer is, even outside the bar, because the flag
            // was set on the press inside it.
            if (e.Button == MouseButtons.Left)
            {
                //! Only finalise the setting of the power value when the left mouse button is clicked.
                if (isNewValueBeingSet)
                {
                    isNewValueBeingSet = false;
                    // Maps the pointer's height back to a value: the bar top is MaxValue and each
                    // unit is YScale pixels. With MaxValue 100, YScale 2 and the pointer 40 pixels
                    // below the top, the value is 100 - 40/2 = 80.
                    setNewValue((parentSlide.MaxValue - (e.Y - outline.Y) / parentSlide.YScale), true);
                }
                
            }
        }

        //!<summary>
        //!Handles the mouse down event in the LQSlider when a user has clicked on the bar itself.
        //!Starts the setting of a new value.
        //!</summary>
        //!
        private void parentSlide_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag only starts from a left press inside the outline; presses elsewhere leave the
            // flag false so moves and releases are ignored.
            if (outline.Contains(e.X, e.Y) && e.Button == MouseButtons.Left)
            {
                isNewValueBeingSet = true;
                draggedValue = parentSlide.SetValue;
            }
        }

        //!<summary>
        //!Handles the mouse move event inside the Power Slider control when a user is dragging the
        //!setpoint up or down by moving the mouse.
        //!</summary>
        //!
        private void parentSlide_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The intermediate values are applied as the pointer moves so the setpoint marker
                // follows the drag; NewValueSet is raised only on release.
                if (isNewValueBeingSet)
                    setNewValue((parentSlide.MaxValue - (e.Y - outline.Y) / parentSlide.YScale), false);
            }
        }

        /// <summary>
        /// Assigns SetValue on the parent slider; NewValueSet is raised only when raiseEvent is true.
        /// </summary>
        private void setNewValue(float newValue, bool raiseEvent)
        {
            parentSlide.RaiseNewValueSet = raiseEvent;
            this.parentSlide.SetValue = newValue;
            parentSlide.RaiseNewValueSet = true;
            draggedValue = parentSlide.SetValue;
        }

        //!<summary>
        //!Called by the parent LQSlider to draw the power bar itself. Call this method in the 
        //!Paint event handler for the control.
        //!</summary>
        //!
        public override void Draw(Graphics g, float yScale)
        {
            if (parentSlide.Enabled)
            {
                // The value bar is drawn before the outline, and the setpoint markers are drawn
                // last so they lie on top of both.
                drawValueBar(g, yScale, backgroundColour, barColour);
                drawOutline(g, Color.FromArgb(75, 75, 75));
                drawSetpoint(g, yScale, valueColour, parentSlide.Value);
                //! Only draw the set value when allowed to adjust the setpoint.
                if ((isNewValueBeingSet || !(parentSlide.HasNewValueBeenReached)) && parentSlide.AllowChangesToSetpoint && parentSlide.IsActiveControl)
                    drawSetpoint(g, yScale, Color.FromArgb(100, 100, 100), isNewValueBeingSet ? draggedValue : parentSlide.SetValue);
            }
            else
            {
                drawValueBar(g, yScale, SystemColors.Control, Color.FromArgb(180, 180, 180));
                drawOutline(g, Color.FromArgb(150, 150, 150));
                drawSetpoint(g, yScale, Color.FromArgb(150, 150, 150), parentSlide.Value);
            }
        }

        //!<summary>
        //!Draws the outline of the bar.
        //!</summary>
        private void drawOutline(Graphics g, Color outlineColour)
        {
            Color shadow = Color.FromArgb(75, outlineColour.R, outlineColour.G, outlineColour.B);

            // The outline is refreshed from the current bounds here, and drawValueBar and
            // drawSetpoint read it, so this must run before them on each paint.
            outline.X = Left;
            outline.Y = Top;
            outline.Width = Width;
            outline.Height = Height;

            using (Pen pen = new Pen(outlineColour, outlineThickness))
                g.DrawRectangle(pen, outline.X, outline.Y, outline.Width, outline.Height);
            using (Pen pen = new Pen(shadow, 3f))
                g.DrawLine(pen, outline.X + 2, outline.Y + 3, outline.X + 2, outline.Y + outline.Height);
            using (Pen pen = new Pen(shadow, 2f))
                g.DrawLine(pen, outline.X + 1, outline.Y + 2, outline.X + outline.Width, outline.Y + 2);

            // Halving the alpha of the shadow colour gives a fainter second shadow: 75 becomes 37.
            using (Pen pen = new Pen(Color.FromArgb(shadow.A / 2, shadow), 2f))
                g.DrawLine(pen, outline.X + 5, outline.Y + 4, outline.X + 5, outline.Y + outline.Height);
            using (Pen pen = new Pen(Color.FromArgb(shadow.A / 2, shadow), 1f))
                g.DrawLine(pen, outline.X + 4, outline.Y + 3, outline.X + outline.Width, outline.Y + 3);

            using (Pen pen = new Pen(shadow, 1f))
                g.DrawRectangle(pen, outline.X + 1, outline.Y + 1, outline.Width - 2, outline.Height - 2);
            using (Pen pen = new Pen(Color.FromArgb(shadow.A / 2, shadow)))
                g.DrawRectangle(pen, outline.X + 2, outline.Y + 2, outline.Width - 4, outline.Height - 4);

            using (Pen pen = new Pen(Color.White, 1f))
                g.DrawLine(pen, outline.X + outline.Width + 1, outline.Y, outline.X + outline.Width + 1, outline.Y + Height);
        }

        //!<summary>
        //!Draws the backbar and filled in value bar with specified colours.
        //!</summary>
        //!
        //!<param name="g">Graphics object instance to draw on.</param>
        //!<param name="yScale">The scale for the number of pixels to represent 1mW</param>
        //!<param name="background">The colour of the backbar.</param>
        //!<param name="bar">The colour of the actual value bar.</param>
        //!
        private void drawValueBar(Graphics g, float yScale, Color background, Color bar)
        {

            //Calculate the size of the backbar:
            valueBar.X = Left + 1;
            valueBar.Width = Width - 1;
            // The backbar spans the full value range, so its height is (MaxValue - MinValue) *
            // yScale pixels.
            valueBar.Height = (parentSlide.MaxValue - parentSlide.MinValue) * yScale;
            valueBar.Y = Top;

            //Draw the background shadow (easier to draw this first as the the overlayed rectangle).
            using (SolidBrush brush = new SolidBrush(background))
                g.FillRectangle(brush, valueBar);
            

            //Redefine the bounding rectangle:
            valueBar.X = Left + 1;
            valueBar.Width = Width - 1;

            //! Only draw the value bar when in range, i.e. mimic hardware setting as much as possible.
            if (parentSlide.Value >= parentSlide.MinValue && parentSlide.Value <= parentSlide.MaxValue)
                valueBar.Height = parentSlide.Value * yScale - parentSlide.MinValue * yScale;
            //! If the controller is outside of the range, top out or bottom out appropriately.
            else if (parentSlide.Value < parentSlide.MinValue)
                valueBar.Height = 0;
            else if (parentSlide.Value > parentSlide.MaxValue)
                valueBar.Height = parentSlide.MaxValue * yScale - parentSlide.MinValue * yScale;

            // The fill grows upward from the bar's bottom edge; the current bounds are used, since
            // outline is only refreshed later in this paint, by drawOutline.
            valueBar.Y = Top + Height - valueBar.Height;

            //Draw the actual power bar.
            using (SolidBrush brush = new SolidBrush(bar))
                g.FillRectangle(brush, valueBar);
            

            //Fill in a filler pattern on top for effect.
            using (System.Drawing.Drawing2D.HatchBrush brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DiagonalCross, Color.FromArgb(30, Color.Black), Color.FromArgb(0, Color.Black)))
                g.FillRectangle(brush, valueBar);
        }

        private void drawSetpoint(Graphics g, float yScale, Color colour, float value)
        {
            float y = 0;
            float x;
            float length = Width*1.2f;
            float thickness = 5;


            //! Determine the height of the line used to represent the set point:
            string text = value.ToString(parentSlide.ValueFormat) + parentSlide.ValueUnit;
            SizeF textSize = TextRenderer.MeasureText(text, setpointLabelFont);

            //! Horizontal coordinate at the left hand side used to draw the horizontal set point line.
            x = Left - 2;

            if (value >= parentSlide.MinValue && value <= parentSlide.MaxValue)
            {
                // Same mapping as the fill: the marker sits (value - MinValue) * yScale pixels
                // above the outline's bottom edge.
                y = outline.Height + outline.Y - value * yScale + parentSlide.MinValue * yScale;
            }
            else if (value < parentSlide.MinValue)
            {
                // Out-of-range values are pinned to the bottom or top edge instead of being drawn
                // outside the bar.
                y = outline.Height + outline.Y;
            }
            else if (value > parentSlide.MaxValue)
            {
                y = outline.Y;
            }

            //Draw the set point line.
            using (Pen pen = new Pen(colour, thickness))
                g.DrawLine(pen, x, y, x + length, y);
            using (Pen pen = new Pen(Color.FromArgb(150, Color.White), 1))
                g.DrawLine(pen, x, y - 2, x + length, y - 2);

            using (Pen pen = new Pen(Color.FromArgb(75, Color.Black), 1))
                g.DrawLine(pen, Left, y + 3, Left + Width, y + 3);
            using (Pen pen = new Pen(Color.FromArgb(30, Color.Black), 1))
                g.DrawLine(pen, Left, y + 4, Left + Width, y + 4);
            using (Pen pen = new Pen(Color.FromArgb(10, Color.Black), 1))
                g.DrawLine(pen, Left, y + 5, Left + Width, y + 5);

            // The label is centred vertically on the marker line and placed just right of it.
            using (SolidBrush brush = new SolidBrush(colour))
                g.DrawString(text, setpointLabelFont, brush, x + length + 2, y - textSize.Height / 2);
        }

    }
}
