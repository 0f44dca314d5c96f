/*
 * Wraps a typed value with its property info; every GetValueAsString overload ends in the two-flag
 * version, which takes the format string and unit from that info.
 */
namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// property values are named values that a generic object has. 
    /// each property is capaple of displaying itself as a string in both unformatted and formatted style.
    /// </summary>
    public class Property<T> : IProperty
    {
        private IPropertyInfo info;
        protected T value;

        public Property(IPropertyInfo info)
            : this(info, default(T))
        {
        }

        public Property(IPropertyInfo info, T value)
        {
            this.info = info;
            this.value = value;
        }

        public virtual object Value
        {
            get { return value; }
            // The cast is an unboxing, so the object must be exactly T: a boxed int assigned to a
            // Property<double> throws InvalidCastException.
            set { this.value = (T)value; }
        }

        public IPropertyInfo Info
        {
            get { return info; }
            set { info = value; }
        }

        public PropertyId Id
        {
            get { return info.Id; }
            // Id lives on the info, so setting it here changes it for every property holding the
            // same info object.
            set { info.Id = value; }
        }

        public virtual string GetValueAsFormattedString()
        {
            return string.Format("{0:" + info.Format + "}{1}", value, info.Unit);
        }

        public virtual string GetValueAsString()
        {
            return GetValueAsString(false, false);
        }

        public virtual string GetValueAsString(bool formatted)
        {
            return GetValueAsString(formatted, false);
        }

        public virtual string GetValueAsString(bool formatted, bool units)
        {

            string s = string.Empty;
            // For a non-nullable value type T this is always true, so "n/a" appears only for null
            // references or nullables with no value.
            if (value != null)
            {
                if (formatted)
                {
                    s = string.Format("{0:" + info.Format + "}", value);
                }
                else
                {
                    s = string.Format("{0}", value);
                }

                // A null Unit also passes this test and appends nothing.
                if (units && info.Unit != "")
                {
                    s = string.Format("{0}{1}", s, info.Unit);
                }
            }
            else
            {
                s = "n/a";
            }
            return s;
        }

        public override string ToString()
        {
            // Relies on PropertyId converting implicitly to string; this throws if Info is
            // null.
            return info.Id;
        } 
    }
}
