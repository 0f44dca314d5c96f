/*
 * Declares a set of samples that can be added, looked up by id, position or x value, read back as
 * series and counted.
 */
using System.Collections.Generic;

namespace QUAVOVO.LaserTest4.Data
{
    public interface ISampleSet
    {
        void AddSample(ISample sampleToAdd);

        ISample GetSampleById(int id);
        ISample GetLastSample();
        ISample GetFirstSample();
        ISample GetSampleByXValue(float xValue);
        IList<Series> GetSeries();
        Series GetSeriesByName(string seriesName);

        IPropertyInfo XProperty { get; set; }

        int SampleCount();
    }
}
