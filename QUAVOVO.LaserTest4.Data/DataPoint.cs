/*
 * Defines a point of x, y and z floats with a filtered flag and a reference to its series, and a
 * series that keeps a list of such points along with the sample set and the x and y property infos
 * it was created from.
 */
using System.Collections.Generic;

namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// A single point of a series holding an x, y and z value
    /// </summary>
    public struct DataPoint
    {
        /// <summary>
        /// DataPoint is a struct, so a point read from a list is a copy; changing X, Y, Z or
        /// IsFiltered on it leaves the stored point as it was until the copy is written back.
        /// </summary>
        private float x;
        private float y;
        private float z;
        private Series series;
        private bool isFiltered;

        public DataPoint(Series series)
            : this(series, 0f, 0f)
        {
        }

        public DataPoint(Series series, float x, float y)
            : this(series, x, y, 0f)
        {
        }

        public DataPoint(Series series, float x, float y, float z)
        {
            this.series = series;
            this.x = x;
            this.y = y;
            this.z = z;
            this.isFiltered = false;
        }

        public Series Series
        {
            get { return series; }
            set { series = value; }
        }

        public float Z
        {
            get { return z; }
            set { z = value; }
        }

        public float Y
        {
            get { return y; }
            set { y = value; }
        }

        public float X
        {
            get { return x; }
            set { x = value; }
        }

        public bool IsFiltered
        {
            get { return isFiltered; }
            set { isFiltered = value; }
        }
    }

    /// <summary>
    /// Series of datapoints holding an x and a y value
    /// </summary>
    public class Series
    {
        /// <summary>
        /// Stays null until assigned through DataPoints, since the constructor does not create a
        /// list.
        /// </summary>
        private List<DataPoint> dataPoints = null;     
        private ISampleSet parentSampleSet = null;
        private IPropertyInfo xPropertyInfo;
        private IPropertyInfo yPropertyInfo;

        
        public Series(ISampleSet parentSampleSet, IPropertyInfo xPropertyInfo, IPropertyInfo yPropertyInfo)
        {
            this.parentSampleSet = parentSampleSet;
            this.xPropertyInfo = xPropertyInfo;
            this.yPropertyInfo = yPropertyInfo;
        }

        public List<DataPoint> DataPoints
        {
            get { return dataPoints; }
            set { dataPoints = value; }
        }
    }
}
