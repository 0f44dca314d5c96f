/*
 * Presenter that writes text values from a textbox view into an IProperty's Value.
 */
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Controls
{
    public class PropertyValueTextBoxPresenter
    {
        IPropertyValueTextbox view;
        IProperty property;

        public PropertyValueTextBoxPresenter(IPropertyValueTextbox view) 
        {
            this.view = view;
        }

        private void SetNewValue(string newValue)
        {
            property.Value = newValue;
        }
    }
}
