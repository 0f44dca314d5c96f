/*
 * Names two x-axis choices, X1 and X2.
 */
namespace QUAVOVO.LaserTest4.Data
{
    public enum XAxisType
    {
        X1,
        X2
    }
}
