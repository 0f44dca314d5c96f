/*
 * Float padding for four sides. The one-argument constructor gives all four sides the same value;
 * the default struct has all four at zero.
 */
namespace QUAVOVO.LaserTest4.Controls.DataScope
{
    public struct PaddingF
    {
        private float top;
        private float bottom;
        private float left;
        private float right;

        public float Top { get => top; set => top = value; }
        public float Bottom { get => bottom; set => bottom = value; }
        public float Left { get => left; set => left = value; }
        public float Right { get => right; set => right = value; }

        public PaddingF(float padding)
        {
            top = padding;
            bottom = padding;
            left = padding;
            right = padding;
        }
    }
}
