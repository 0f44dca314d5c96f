/*
 * Event data carrying a single float setpoint, given at construction and writable afterwards.
 */
using System;

namespace QUAVOVO.LaserTest4.Controls.PowerSlider
{
    public class NewSetpointEventArgs : EventArgs
    {
        private float newValue;
        
        public float NewValue
        {
            get { return newValue; }
            set { newValue = value; }
        }

        public NewSetpointEventArgs(float newValue)
        {
            this.newValue = newValue;
        }
    }
}
