using System.Collections;
using System.Collections.Generic;

namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// Represents a sample of properties
    /// </summary>
    public interface ISample : IEnumerable<IProperty>
    {
        void AddProperty(IProperty propertyToAdd);
        /// <summary>
        /// Keyed by the string form of each property id.
        /// </summary>
        Dictionary<string, IProperty> Properties { get; }
    }
}
