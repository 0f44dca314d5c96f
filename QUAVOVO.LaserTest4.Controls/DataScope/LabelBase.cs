/*
 * Abstract base for text labels on a graph. Its size is the measured text plus padding. Setting
 * Height or Width resizes the label by spreading the difference evenly over both opposite
 * paddings, so the text stays centred and is never scaled. Draw writes the text in black at the
 * top-left corner shifted by the left and top padding, and only while the component is visible.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls.DataScope {
    public abstract class LabelBase : GraphComponent {
        protected string text;
        protected Font font = new Font(new FontFamily("Arial"), 8f);

        protected PaddingF padding = new PaddingF(1);

        public override float Height {
            get {
                // MeasureText returns a whole-pixel size for the current text and font, so this
                // value changes whenever Text or Font is reassigned.
                return TextRenderer.MeasureText(text, font).Height + (padding.Top + padding.Bottom);
            }
            set {
                if (value <=TextRenderer.MeasureText(text, font).Height) {
                    padding.Top=0;
                    padding.Bottom = 0;
                }
                else if (value <= TextRenderer.MeasureText(text, font).Height + padding.Top + padding.Bottom) {
                    // Takes half the excess off each side: with text 13 high and paddings 4 and 4,
                    // the height is 21, so a target of 17 gives an excess of 4 and paddings of 2
                    // and 2.
                    var excessHeight = this.Height - value;
                    padding.Top -= (excessHeight / 2f);
                    padding.Bottom -= (excessHeight /2f);
                }
                else {
                    // Adds half the missing height to each padding so the text stays vertically
                    // centred in the larger box.
                    var deficitHeight = value - this.Height;
                    padding.Top += (deficitHeight / 2f);
                    padding.Bottom += (deficitHeight / 2f);
                }
            }
        }

        public override float Width {
            get {
                return TextRenderer.MeasureText(text, font).Width + (padding.Left + padding.Right);
            }
            set {
                if (value <= TextRenderer.MeasureText(text, font).Width) {
                    // As with Height, the padding drops to zero and the text is never clipped.
                    base.Width = TextRenderer.MeasureText(text, font).Width;
                    padding.Left = 0;
                    padding.Right = 0;
                }
                else if (value <= Width) {
                    var excessWidth = Width - value;
                    padding.Left -= (excessWidth / 2f);
                    padding.Right -= (excessWidth / 2f);
                }
                else {
                    var deficitWidth = value - Width;
                    padding.Left += (deficitWidth / 2f);
                    padding.Right += (deficitWidth / 2f);
                }
            }
        }

        public string Text {
            get {
                return text;
            }
            set {
                text = value;
            }
        }

        public Font Font {
            get {
                return font;
            }
            set {
                font = value;
            }
        }

        public override void Draw(Graphics g) {
            if (IsVisible) {
                // The text's top-left corner sits inside the padding, so Left and Top mark the
                // label's outer box, not the text itself.
                var point = new PointF(Left + padding.Left, Top + padding.Top);
                using (SolidBrush brush = new SolidBrush(Color.Black))
                    g.DrawString(text, font, brush, point);
            }
        }
    }
}
