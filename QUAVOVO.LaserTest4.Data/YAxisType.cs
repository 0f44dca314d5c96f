/*
 * Names two y-axis choices, Y1 and Y2.
 */
namespace QUAVOVO.LaserTest4.Data
{
    public enum YAxisType
    {
        Y1,
        Y2
    }
}
