/*
 * Sides a power-slider tick can sit on, visible only within this assembly.
 */
namespace QUAVOVO.LaserTest4.Controls.PowerSlider {
    internal enum TickPosition {
        Right,
        Left
    }
}
