/*
 * Contract for a control bound to one device property, with an optional setpoint property for
 * writes.
 */
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.RemoteLaserControl.Presentation.UserControls
{
    public interface IPropertyValueControl
    {
        bool Enabled{get;set;}
        object Value { get; set; }
        bool AllowChangesToSetpoint { set; }

        string PropertyId{ get; }
        string SetpointPropertyId { get; }


    }
}
