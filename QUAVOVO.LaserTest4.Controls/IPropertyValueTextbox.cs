/*
 * Contract for a control that exposes its editable text as a string.
 */
namespace QUAVOVO.LaserTest4.Controls {
    public interface IPropertyValueTextbox {
        string Text { get; set; }
    }
}
