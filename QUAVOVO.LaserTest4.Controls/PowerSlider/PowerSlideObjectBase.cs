/*
 * Base for power-slider parts. It stores position and size as virtual properties, so subclasses
 * can recompute on a write or ignore it. Draw receives yScale from the slider, in pixels per value
 * unit.
 */
using System.Drawing;

namespace QUAVOVO.LaserTest4.Controls.PowerSlider
{
    public abstract class PowerSlideObjectBase
    {
        private float top;
        private float left;
        private float width;
        private float height;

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

        public virtual float Width
        {
            get { return width; }
            set { width = value; }
        }

        public virtual float Height
        {
            get { return height; }
            set { height = value; }
        }

        public abstract void Draw(Graphics g, float yScale);
    }
}
