using System.Globalization;
using System.Xml;


namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// Holds the limits of a property value. A value is compared against 
    /// the limits and classed as ok, low, high, below the minimum or above 
    /// the maximum depending on where it lies.
    /// </summary>  
    public class PropertyLimits
    {
        public enum LimitCheck
        {
            Ok,
            BelowMinimum,
            AboveMaximum,
            High,
            Low
        }

        private float max;
        private float min;
        private float highWarning;
        private float lowWarning;
        private float high;
        private float low;

        /// <summary>
        /// All six elements are required; a missing one throws NullReferenceException. The values
        /// are read with a point as the decimal separator, whatever the machine's culture.
        /// </summary>
        public PropertyLimits(XmlNode limitXml)
        {
            this.min = float.Parse(limitXml.SelectSingleNode("./min").InnerText, CultureInfo.InvariantCulture);
            this.max = float.Parse(limitXml.SelectSingleNode("./max").InnerText, CultureInfo.InvariantCulture);
            this.lowWarning = float.Parse(limitXml.SelectSingleNode("./lowWarning").InnerText, CultureInfo.InvariantCulture);
            this.highWarning = float.Parse(limitXml.SelectSingleNode("./highWarning").InnerText, CultureInfo.InvariantCulture);
            this.high = float.Parse(limitXml.SelectSingleNode("./high").InnerText, CultureInfo.InvariantCulture);
            this.low = float.Parse(limitXml.SelectSingleNode("./low").InnerText, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Low and high are taken from the warning values here.
        /// </summary>
        public PropertyLimits(float min, float max, float highWarning, float lowWarning)
        {
            this.min = min;
            this.max = max;
            this.highWarning = highWarning;
            this.lowWarning = lowWarning;
            this.high = highWarning;
            this.low = lowWarning;
        }

        public float LowWarning
        {
            get { return lowWarning; }
            set { lowWarning = value; }
        }

        public float HighWarning
        {
            get { return highWarning; }
            set { highWarning = value; }
        }

        public float Min
        {
            get { return min; }
            set { min = value; }
        }

        public float Max
        {
            get { return max; }
            set { max = value; }
        }

        public float Low
        {
            get { return low; }
            set { low = value; }
        }

        public float High
        {
            get { return high; }
            set { high = value; }
        }

        /// <summary>
        /// The warning values are not used here. With min 0, low 2, high 8, max 10: -1 is
        /// BelowMinimum, 2 is Low, 5 is Ok, 8 is High and 11 is AboveMaximum.
        /// </summary>
        public LimitCheck CheckValueAgainstLimits(float valueToCheck)
        {
            if (valueToCheck < min)
            {
                return LimitCheck.BelowMinimum;
            }
            else if (valueToCheck > max)
            {
                return LimitCheck.AboveMaximum;
            }
            else if (valueToCheck >= min && valueToCheck <= low)
            {
                return LimitCheck.Low;
            }
            else if (valueToCheck > low && valueToCheck < high)
            {
                return LimitCheck.Ok;
            }
            else if (valueToCheck >= high && valueToCheck <= max)
            {
                return LimitCheck.High;
            }
            else
            {
                // Reached only when no earlier comparison holds, such as with NaN or when low is
                // not below high.
                return LimitCheck.Ok;
            }
        }
    }
}
