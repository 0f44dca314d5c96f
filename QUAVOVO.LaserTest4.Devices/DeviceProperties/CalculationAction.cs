/*
 * Names the four arithmetic operations a calculation can apply.
 */
namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    public enum CalculationAction
    {
        Subtract,Add,Multiply,Divide
    }
}
