/*
 * Lists four axis identifiers: a first and second X and Y.
 */
namespace QUAVOVO.LaserTest4.Controls.DataScope {
    public enum AxisType{
        X1,
        Y1,
        X2,
        Y2
    }
}
