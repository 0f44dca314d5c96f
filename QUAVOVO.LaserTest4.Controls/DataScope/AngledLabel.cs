/*
 * Draws a text label rotated about its own centre, with the angle held in radians. Width and
 * Height are the axis-aligned box that the rotated text fills, plus padding. Draw centres the
 * string in that box by moving the origin to the box centre, rotating, and offsetting the string
 * by half its measured size. The Angle setter keeps only the absolute value and folds it below 2π,
 * but the constructors write the field directly, so a constructed angle stays as given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls.DataScope
{
    public class AngledLabel : LabelBase
    {
        private static readonly float twoPI = ((float)Math.PI * 2);

        private float angle;

        public float Angle
        {
            get
            {
                return angle;
            }
            set
            {
                float reducedAngle = Math.Abs(value); //! Always positive
                
                // Only values above 2π are folded, so exactly 2π is kept. For example, -7 becomes
                // 7, and 7 % 6.283 leaves about 0.717; a negative angle therefore turns the text
                // the other way.
                if (reducedAngle > twoPI)
                {
                    reducedAngle = reducedAngle % twoPI;
                }

                angle = reducedAngle;
            }
        }

        public AngledLabel(string text, float angle, Font font)
        {
            this.Font = font;
            this.text = text;
            // This skips the Angle setter's reduction. The results are the same, because Width,
            // Height and Draw use only sine, cosine and rotation, which repeat every 2π.
            this.angle = angle;
        }

        public AngledLabel(string text, float angle)
            : this(text, angle, new Font(new FontFamily("Arial"), 12))
        { }

        public AngledLabel()
        {

        }

        public override float Width
        {
            get
            {
                // Width and height are the bounding box of the rotated text plus padding, measured
                // again on each read; the sine and cosine are taken unsigned so no term cancels.
                SizeF textSize = TextRenderer.MeasureText(text, font);
                return Math.Abs((float)(
                    (padding.Left) +
                    (Math.Abs(Math.Sin(angle)) * textSize.Height) +
                    (Math.Abs(Math.Cos(angle)) * textSize.Width) +
                    padding.Right));
            }
            set
            {
                base.Width = value;
            }
        }

        public override float Height
        {
            get
            {
                // At angle π/2, sine is 1 and cosine is 0, so the height is the text width plus
                // top and bottom padding: upright text becomes a column.
                SizeF textSize = TextRenderer.MeasureText(text, font);
                return Math.Abs((float)(
                    (padding.Top) + 
                    (Math.Abs(Math.Sin(angle)) * textSize.Width) +
                    (Math.Abs(Math.Cos(angle)) * textSize.Height) +
                    padding.Bottom));
            }
            set
            {
                base.Height = value;
            }
        }

        public override void Draw( Graphics g)
        {
            if (IsVisible)
            {
                // RotateTransform takes degrees, so π/2 becomes 90.
                float degreesRotation = (float)(angle * 180 / Math.PI);

                g.TranslateTransform(Left + Width / 2, Top + Height / 2);
                g.RotateTransform(degreesRotation);
                using (SolidBrush brush = new SolidBrush(Color.Black))
                    g.DrawString(text, font, brush, -g.MeasureString(text, font).Width / 2, -g.MeasureString(text, font).Height / 2);
                // This returns g to the identity transform, so later drawing on the same Graphics
                // starts untransformed.
                g.ResetTransform();
            }
        }

        public override void Update()
        {
            
        }
    }
}
