/*
 * Keeps a sample's properties in a dictionary keyed by their id string, enumerates the values and
 * renders them as {id,value} pairs.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// Represents a sample of properties
    /// </summary>
    public class Sample : IEnumerable<IProperty>
    {
        private Dictionary<string, IProperty> properties = new Dictionary<string, IProperty>();
        
        
        public Sample()
        {
        }

        public Sample(params  IProperty[] args)
        {
            foreach (IProperty p in args)
            {
                // Dictionary.Add throws ArgumentException on a repeated id, so each id appears at
                // most once per sample.
                properties.Add(p.Info.Id, p);
            }
        }

        public Dictionary<string, IProperty> Properties
        {
            get { return properties; }
        }


        #region IEnumerable<IProperty> Members

        public IEnumerator<IProperty> GetEnumerator()
        {
            // Values come in the dictionary's own order, which is not guaranteed to match
            // insertion order.
            return properties.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion


        public void AddProperty(IProperty propertyToAdd)
        {
            properties.Add(propertyToAdd.Info.Id, propertyToAdd);
        }


        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (IProperty p in properties.Values)
            {
                sb.Append("{");
                sb.Append(p.Info.Id);
                sb.Append(",");
                // The unformatted string without units is used; a Property<int> with id count and
                // value 7 gives {count,7}.
                sb.Append(p.GetValueAsString());
                sb.Append("}");
            }
            return sb.ToString();
        }
    }
}
