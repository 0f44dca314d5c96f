using System;

namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// a class to hold the static information about a property - type, format, alias(value column name), 
    /// default value etc.
    /// </summary>
    public interface IPropertyInfo
    {
        string Alias { get; set; }
        string Description { get; set; }
        string Name { get; set; }
        PropertyId Id { get; set; }
        string Format { get; set; }
        string Unit { get; set; }
        Type DataType { get; }
        
        /// <summary>
        /// Creates an empty property bound to this info, used as a prototype when rebuilding
        /// samples.
        /// </summary>
        IProperty CreateProperty();

        /// <summary>
        /// May be null when no limits were configured.
        /// </summary>
        PropertyLimits Limits { get; }

    }
}
