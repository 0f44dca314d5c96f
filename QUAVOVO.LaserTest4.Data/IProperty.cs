namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// represents a value that has been packaged with a PropertyInfo object
    /// </summary>
    public interface IProperty
    {
        /// <summary>
        /// Implementations forward this to Info, so setting it renames the shared info object.
        /// </summary>
        PropertyId Id { get; set; }
        IPropertyInfo Info { get; set; }

        string GetValueAsString();
        string GetValueAsString(bool formatted);
        string GetValueAsString(bool formatted, bool includeUnits);


        /// <summary>
        /// Setters may throw if the object does not match the stored type.
        /// </summary>
        object Value { get; set; }

    }
}
