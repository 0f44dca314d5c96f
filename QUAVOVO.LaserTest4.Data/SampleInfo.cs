namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// A class to hold information about a sample.
    /// </summary>
    public class SampleInfo
    {
        /// <summary>
        /// No members; this class holds no sample information yet.
        /// </summary>
        public SampleInfo()
        { 
        }
    }
}
