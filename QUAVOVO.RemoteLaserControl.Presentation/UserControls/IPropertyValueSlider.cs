/*
 * Slider variant that also shows the property's name, unit, format and value text.
 */
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.RemoteLaserControl.Presentation.UserControls
{
    public interface IPropertyValueSlider : IPropertyValueControl
    {
        string ValueUnit { set; }
        string ValueFormat { set; }
        string ValueText { set; }
        string PropertyName { get; set; }
    }
}
