/*
 * Slider presenter that adds the property's name, format, unit and formatted text to the base
 * binding. It allows setpoint edits only when the device has a setpoint property, and resets the
 * slider to zero on disconnect.
 */
using System;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.RemoteLaserControl.Presentation.UserControls
{
    public class PropertyValueSliderPresenter : PropertyControlPresenterBase
    {
         public PropertyValueSliderPresenter(IPropertyValueSlider view)
            : base(view)
        {
        }

         public override void UpdateView()
         {
             // Value must unbox as a float, otherwise the cast throws.
             if (property != null)
             {
                 ((IPropertyValueSlider)view).Value = (float)property.Value;
                 ((IPropertyValueSlider)view).ValueText = property.GetValueAsString(true, true);

             }

         }

         protected override void device_Disconnected(object sender, EventArgs e)
         {
             base.device_Disconnected(sender, e);
             // After disabling, the slider is set back to zero so no stale reading stays visible.
             view.Value = 0;
             
         }

         /// <summary>
         /// Also runs from the base constructor, before this class's constructor body.
         /// </summary>
         protected override void Initialise()
         {
             base.Initialise();
             if (property != null)
             {
                 IPropertyValueSlider sliderView = (IPropertyValueSlider)view;
                 sliderView.PropertyName = property.Info.Name;
                 sliderView.ValueFormat = property.Info.Format;
                 sliderView.ValueUnit = property.Info.Unit;
                 // Setpoint editing is offered only when the setpoint lookup found a property.
                 sliderView.AllowChangesToSetpoint = setpointProperty != null;
             }
         }

         protected override void PropertyControlPresenterBase_Updated(object sender, EventArgs e)
         {
             base.PropertyControlPresenterBase_Updated(sender, e);
             ((IPropertyValueSlider)view).ValueText = property.GetValueAsString(true, true);
         }

         public override void SetNewPropertyValue(string propertyValue)
         {
             if (setpointProperty != null)
             {
                 // The raw text is passed on unparsed; with no setpoint the edit is dropped.
                 setpointProperty.Value = propertyValue;
             }
         }
    }
}
