using System;
using System.Drawing;
using System.Windows.Forms;
using QUAVOVO.LaserTest4.Controls.PowerSlider;

namespace QUAVOVO.LaserTest4.Controls
{
    public class LQSlider : Control
    {
        private const float paddingBottom = 10f;
        private const float paddingTop = 10f;

        private float minValue = 0f;
        private float maxValue = 100f;

        private float value = 100f;
        private float setValue = 0f;
        
        private Ticks ticks;
        private Bar bar;

        private string valueFormat = "0.0";
        private string valueUnit = "";

        private ColourProfile colourProfile = new ColourProfile();

        private float yScale;

        public event EventHandler<NewSetpointEventArgs> NewValueSet;
        
        private bool allowChangesToSetpoint=false;
        private bool useColourProfile=false;
        private bool isActiveControl = false;
        private bool raiseNewValueSet = true; //! False while a drag moves the setpoint, so NewValueSet is not raised.
        
        public bool IsActiveControl
        {
            get { return isActiveControl; }
            set { isActiveControl = value; }
        }
	
        internal bool RaiseNewValueSet
        {
            set { raiseNewValueSet = value; }
        }

	internal bool HasNewValueBeenReached
        {
            get
            {
                var deadBand = Math.Abs(setValue* 0.01f);

                return (value >= setValue - deadBand && value <= setValue + deadBand);
            }
        }
        
        #region Properties Displayed on the designer

        public bool AutoScale
        {
            get { return ticks.AutoScale; }
            set { ticks.AutoScale = value; }
        }
        
        public float BarWidth
        {
            get { return bar.Width; }
            set { bar.Width = value; Invalidate(); }
        }
        
        public bool UseColourProfile
        {
            get { return useColourProfile; }
            set { useColourProfile = value; }
        }
        
        public bool AllowChangesToSetpoint
        {
            get { return allowChangesToSetpoint; }
            set { allowChangesToSetpoint = value; }
        }
        
        public Color BarColour
        {
            get { return bar.BarColour; }
            set { bar.BarColour = value; Invalidate(); }

        }

        public Color BarBackgroundColour
        {
            get { return bar.BackgroundColour; }
            set { bar.BackgroundColour = value; Invalidate(); }
        }

        public Color BarValueColour
        {
            get { return bar.ValueColour; }
            set { bar.ValueColour = value; Invalidate(); }
        }

        internal float YScale
        {
            get { return yScale; }
        }

        public string ValueFormat
        {
            get { return valueFormat; }
            set 
            {
                if (value != valueFormat)
                {
                    valueFormat = value;
                    ticks.Update();
                    Invalidate();
                }
            }
        }

        public string ValueUnit
        {
            get { return valueUnit; }
            set 
            {
                if (value != valueUnit)
                {
                    valueUnit = value;
                    ticks.Update();
                    Invalidate();
                }
            }
        }
        
        public float MinValue
        {
            get { return minValue; }
            set 
            {
                if (value != minValue)
                {
                    if (value < maxValue)
                    {
                        minValue = value;
                        ticks.Update();
                    }

                    Invalidate();
                }
            }
        }

        public float MaxValue
        {
            get { return maxValue; }
            set 
            {
                if (value != maxValue)
                {
                    if (value > minValue)
                    {
                        maxValue = value;
                        ticks.Update();
                    }

                    Invalidate();
                }
            }
        }

        public float Value
        {
            get { return value; }
            set 
            {
                if (value != this.value)
                {
                    this.value = value;

                    if (useColourProfile == true)
                    {
                        bar.BarColour = colourProfile.GetColourBasedOnValue(this.value);
                    }

                    Invalidate();
                }
            }
        }

        public float SetValue
        {
            get
            {
                return setValue;
            }
            set
            {
                if (allowChangesToSetpoint == true)
                {
                    if (value > MaxValue)
                    {
                        setValue = MaxValue;
                    }
                    else if (value < MinValue)
                    {
                        setValue = MinValue;
                    }
                    else
                    {
                        setValue = value;
                    }

                    Invalidate();

                    if (NewValueSet != null && raiseNewValueSet)
                    {
                        NewValueSet(this, new NewSetpointEventArgs(setValue));
                    }
                }
            }
        }

        public float MinorTickInterval
        {
            get { return ticks.MinorInterval; }
            set { ticks.MinorInterval = value; Invalidate(); }
        }

        public float MajorTickInterval
        {
            get { return ticks.MajorInterval; }
            set { ticks.MajorInterval = value; Invalidate(); }
        }

        public ColourProfile ColourProfile
        {
            set
            {
                colourProfile = value;
            }
        }
        
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LQSlider"/> class.
        /// </summary>
        public LQSlider()
        {
            ticks = new Ticks(this);
            bar = new Bar(this);

            DoubleBuffered = true;

            positionElements();
            ticks.Update(); 
        }
     
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Draw(e.Graphics);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            positionElements();
        }
        
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            
            ticks.Update();

            Invalidate();
        }
        
        public void Draw(Graphics g)
        {
            yScale = (Height - paddingTop - paddingBottom) / (maxValue - minValue);

            ticks.Draw(g, yScale);
            bar.Draw(g, yScale);
        }

        private void positionElements()
        {
            bar.Top = paddingTop;
            bar.Height = Height - paddingTop - paddingBottom;
            bar.Left = Width / 2 - bar.Width / 2f;

            ticks.Top = paddingTop;
            ticks.Height = Height - paddingTop - paddingBottom;
            ticks.Left = 0f;
            ticks.Width = Width / 2 - bar.Width / 2f;

            ticks.Update();
            Invalidate();
        }

        public void AddHighlightedTick(string id, float value, string labelText, Color colour) 
        {
            ticks.AddHighlightedTick(id, value, labelText, colour);
        }
    }
}
