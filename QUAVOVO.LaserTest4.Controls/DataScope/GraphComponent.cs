/*
 * Base for drawable graph parts. It stores top, left, width, height and visibility, and derives
 * Bottom and Right from them. Bottom and Right setters change Height or Width relative to the
 * current Top or Left, so Top and Left should be set first. Position writes Left, then Top,
 * through the virtual setters, so subclass overrides run.
 */
using System.Drawing;

namespace QUAVOVO.LaserTest4.Controls.DataScope
{
    public abstract class GraphComponent
    {
        private float top;
        private float left;
        private float width;
        private float height;
        private bool isVisible = true;

        public abstract void Draw( System.Drawing.Graphics g);
        public abstract void Update();

        public PointF Position
        {
            get
            {
                return new PointF(Left, Top);
            }
            set
            {
                Left = value.X;
                Top = value.Y;
            }
        }

        public virtual float Height
        {
            get { return height; }
            set { height = value; }
        }

        public virtual float Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// For example, Top 10 and Bottom 50 give Height 40. Moving Top to 20 afterwards makes
        /// Bottom 60, because Height is kept.
        /// </summary>
        public virtual float Bottom
        {
            get
            {
                return Top + Height;
            }
            set
            {
                Height = value - Top;
            }
        }

        public virtual float Right
        {
            get
            {
                return Left + Width;
            }
            set
            {
                Width = value - Left;
            }
        }

        public virtual float Top
        {
            get { return top; }
            set { top = value; }
        }

        public virtual float Left
        {
            get { return left; }
            set { left = value; }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

    }
}
