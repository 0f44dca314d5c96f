using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls.PowerSlider
{
    public class TickLabel : PowerSlideObjectBase
    {
        private string text = "";
        private RectangleF outline;
        private Font labelFont = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Regular, GraphicsUnit.Point);
        private Color textColour = Color.Black;
        private SizeF textSize;

        //!General Constructor
        //!<summary>
        //!Default constructor which instantiates new instances of the Text Font, and
        //!text colour with appropriate properties.
        //!</summary>
        //!
        public TickLabel()
        {
            update();
        }

        public TickLabel(Color colour): this()
        {
            this.textColour = colour;
        }

        public Color TextColour
        {
            get { return textColour; }
            set { textColour = value; }
        }

        public Font LabelFont
        {
            get { return labelFont; }
            set { labelFont = value; update(); }
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value; update();
            }
        }

        //! FOR INTERNAL USE ONLY.
        //! Overriden to disallow assignment; returns the measured text height.
        public override float Height
        {
            get { return textSize.Height; }
            set { /*DO NOTHING*/ }
        }

        //! FOR INTERNAL USE ONLY.
        //! Overriden to disallow assignment; returns the measured text width.
        public override float Width
        {
            get { return textSize.Width; }
            set { /*DO NOTHING*/ }
        }

        //! FOR INTERNAL USE ONLY.
        //! Overriden to allow updating
        public override float Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
                // Moving the label re-measures it so the hit rectangle used by Contains stays in
                // the same place as the drawn text.
                update();
            }
        }

        //! FOR INTERNAL USE ONLY.
        //! Overriden to allow updating
        public override float Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
                update();
            }
        }

        private void update()
        {
            // Runs after each text, font or position change so the outline used for hit tests
            // matches what is drawn.
            textSize = TextRenderer.MeasureText(text, labelFont);
            outline = new RectangleF(Left, Top, Width, Height);
        }

        public override void Draw(Graphics g, float yScale)
        {
            using (SolidBrush brush = new SolidBrush(textColour))
                g.DrawString(text, labelFont, brush, Left, Top);
        }


        public bool Contains(float x, float y)
        {
            return outline.Contains(x, y);
        }
    }
}
