/*
 * Names the four sides of a plot where an axis can sit.
 */
namespace QUAVOVO.LaserTest4.Controls.DataScope {
    public enum AxisAlignment {
        Top,
        Bottom,
        Left,
        Right
    }
}
