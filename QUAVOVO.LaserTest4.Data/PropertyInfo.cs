/*
 * Holds the fixed description of a property of type T, which is its id, names, display format,
 * unit and optional limits, set by hand or read from XML. It also makes Property<T> values that
 * keep a reference back to this info, so they format with its settings.
 */
using System;
using System.Xml;
using System.Reflection;

namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// a class to hold the static information about a property - type, format, alias(value column name), 
    /// default value etc.
    /// </summary>
    public class PropertyInfo<T> : IPropertyInfo
    {
        private PropertyId id;
        private string name;
        private string description;
        private string alias;
        private PropertyLimits limits;

        /// <summary>
        /// Format and unit start empty, so a default-constructed info formats values plainly with
        /// no unit.
        /// </summary>
        private string format = string.Empty;
        private string unit = string.Empty;


        public PropertyInfo()
        {
        }

        public PropertyInfo(PropertyId propertyId, string alias, string name, string description, string valueFormat, string unit)
        {
            this.id = propertyId;
            this.alias = alias;
            this.name = name;
            this.description = description;
            this.format = valueFormat;
            this.unit = unit;
        }

       

        public PropertyInfo(XmlNode propertyInfoNode)
        {
            // Any exception is swallowed and the fields read so far are kept; for example, limits
            // missing a max child throw inside PropertyLimits, so format and unit stay empty.
            try
            {
                this.id = new PropertyId(propertyInfoNode.Attributes["id"].Value);
                this.name = propertyInfoNode.SelectSingleNode("./name").InnerText;
                this.description = propertyInfoNode.SelectSingleNode("./description").InnerText;
                this.limits = propertyInfoNode.SelectSingleNode("./limits") == null ? null : new PropertyLimits(propertyInfoNode.SelectSingleNode("./limits"));
                if (propertyInfoNode.SelectSingleNode("./format") != null)
                {
                    this.format = propertyInfoNode.SelectSingleNode("./format").InnerText;
                }
                else
                {
                    format = string.Empty;
                }

                if (propertyInfoNode.SelectSingleNode("./unit") != null)
                {
                    this.unit = propertyInfoNode.SelectSingleNode("./unit").InnerText;
                }
                else
                {
                    unit = string.Empty;
                }


            }
            catch
            {
            }

        }

       

       

        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }


        public string Description
        {
            get { return description; }
            set { description = value; }
        }


        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        public PropertyId Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public Type DataType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Virtual so a derived info can return its own property type; the other two overloads both
        /// go through it.
        /// </summary>
        public virtual IProperty CreateProperty(T value)
        {
            return new Property<T>(this, value);
        }

        public IProperty CreateProperty()
        {
            // The new property holds default(T), such as 0 for int or null for string; SampleSet
            // creates blank properties this way before filling them from a row.
            return CreateProperty(default(T));
        }

        public IProperty CreateProperty(object value)
        {
            // Unboxes, so the object must be exactly T; a boxed int passed to a PropertyInfo<long>
            // throws InvalidCastException.
            return CreateProperty((T)value);
        }


        public PropertyLimits Limits
        {
            get { return limits; }
        }
    }
}
