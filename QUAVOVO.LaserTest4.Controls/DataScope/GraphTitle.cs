/*
 * A LabelBase with a fixed Arial 22 font, 5 pixels of top padding and 10 of bottom padding.
 * Drawing is left to LabelBase. Update does nothing, and Height passes straight through.
 */
using System.Drawing;

namespace QUAVOVO.LaserTest4.Controls.DataScope
{
    public class GraphTitle : LabelBase
    {
        //! Prevent instantiation without properties
        private GraphTitle() { }

        /// <summary>
        /// Defaults to position (0,0), the text "Graph Title", and visible.
        /// </summary>
        public GraphTitle(float width, float height) 
            : this (width, height, new PointF(0,0), "Graph Title", true){}

        public GraphTitle(float width, float height, PointF position, string text, bool isVisible)
        {
            this.Text = text;
            // The font is set first, so the padding that Width sets is measured with it.
            this.Font = new Font(new FontFamily("Arial"), 22);
            this.Width = width;
            this.IsVisible = isVisible;
            this.padding.Top = 5;
            this.padding.Bottom = 10;
        }

        public override void Draw(System.Drawing.Graphics g)
        {
                base.Draw(g);
        }

        public override void Update()
        {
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
            }
        }
    }
}
