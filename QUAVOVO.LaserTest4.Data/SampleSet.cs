using System;
using System.Collections.Generic;
using System.Data;

namespace QUAVOVO.LaserTest4.Data
{
    /// <summary>
    /// Represents a collection of Samples that have at least one common property - generally defined as datetime.
    /// A sample itself can appear multiple times in a sampleset - each sample may have a date time included 
    /// in its property values. Note that a sample is capable of holding a variety of properties - they don't 
    /// all have to be valid for all instances.
    /// </summary>
    public class SampleSet
    {

        #region Declarations
        private Dictionary<string, IPropertyInfo> columnPropertyInfos = null;
        private DataTable data = new DataTable();
        private IPropertyInfo xProperty;
        #endregion

        #region Constructors
        public SampleSet()
        {
            this.initialise();
        }
        #endregion

        #region Public members

        public IPropertyInfo XProperty
        {
            get { return xProperty; }
            set { xProperty = value; }
        }

        /// <summary>
        /// Columns are added before the row is created, because NewRow only has the columns that
        /// exist at that time.
        /// </summary>
        public void AddSample(Sample sampleToAdd)
        {
            foreach (IProperty p in sampleToAdd)
            {
                if (!this.checkColumnExists(p.Info))
                {
                    this.addNewColumn(p.Info);
                }
            }
            DataRow r = data.NewRow();
            // The timestamp is set by the set at the time of insertion; a timestamp property of
            // the sample overwrites it. sampleId is filled in by AutoIncrement, never from the sample.
            r["timestamp"] = DateTime.Now;
            foreach (IProperty p in sampleToAdd)
            {
                if (data.Columns[p.Info.Id].AutoIncrement) continue;
                // The value must be convertible to the type of the column created from the first
                // property seen with this id; otherwise the assignment throws.
                r[p.Info.Id] = p.Value;
            }
            data.Rows.Add(r);
        }

        public Sample GetSampleById(int id)
        {
            try
            {
                // Ids are 1-based, so id 1 is row 0. This is a position, not a sampleId key
                // lookup, so it diverges if rows are ever removed.
                var row = data.Rows[id - 1];
                if (row != null)
                {
                    return this.createSampleFromRow(row);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                // Out-of-range ids, including 0 and a set with no samples, return null rather than
                // throwing.
                return null;
            }
        }

        public Sample GetLastSample()
        {
            // Returns null when the set is empty, because GetSampleById(0) fails.
            return GetSampleById(data.Rows.Count);
        }

        public Sample GetFirstSample()
        {
            return GetSampleById(1);
        }

        /// <summary>
        /// The number of samples held by the sampleset
        /// </summary>
        public int SampleCount()
        {
            return data.Rows.Count;
        }

        #endregion

        #region Private methods
        private void initialise()
        {
            //Create a columns dictionary to hold possible column types before they are added to the dataset
            this.columnPropertyInfos = new Dictionary<string, IPropertyInfo>();

            // The seed and step of 1 make sampleId match the 1-based position used by
            // GetSampleById as long as rows are only appended.
            DataColumn sampleIdColumn = new DataColumn("sampleid", typeof(int));
            sampleIdColumn.AutoIncrement = true;
            sampleIdColumn.AutoIncrementSeed = 1;
            sampleIdColumn.AutoIncrementStep = 1;
            data.Columns.Add(sampleIdColumn);

            //Create the sampleId column 
            PropertyInfo<int> sampleIdPropertyInfo = new PropertyInfo<int>();
            sampleIdPropertyInfo.Id = new PropertyId("sampleId");
            sampleIdPropertyInfo.Name = "Sample Id";
            sampleIdPropertyInfo.Description = "The unique id of the sample";
            // Registers the built-in columns so that createSampleFromRow can find a prototype for
            // each column.
            this.columnPropertyInfos.Add(sampleIdPropertyInfo.Id, sampleIdPropertyInfo);

            //create a timestamp column
            DataColumn timestampColumn = new DataColumn("timestamp", typeof(DateTime));
            data.Columns.Add(timestampColumn);

            //Create the timestamp column 
            PropertyInfo<DateTime> timestampPropertyInfo = new PropertyInfo<DateTime>();
            timestampPropertyInfo.Id = new PropertyId("timestamp");
            timestampPropertyInfo.Name = "Timestamp";
            timestampPropertyInfo.Description = "The date/time when this sample was taken";
            this.columnPropertyInfos.Add(timestampPropertyInfo.Id, timestampPropertyInfo);

            //Do the final setup of the dataset that will hold the data
            data.TableName = "Data";
            // The sampleId key also forbids duplicate ids.
            data.PrimaryKey = new DataColumn[] { data.Columns["sampleId"] };
        }

        private Sample createSampleFromRow(DataRow sampleRow)
        {
            Sample s = new Sample();
            foreach (DataColumn column in data.Columns)
            {
                //Create a property from a prototype
                IProperty property = this.columnPropertyInfos[column.ColumnName].CreateProperty();
                var v = sampleRow[column];
                // DBNull marks a column this row never set; the property keeps its default value
                // instead.
                if (v.GetType() != typeof(System.DBNull))
                {
                    property.Value = v;
                }
                s.AddProperty(property);
            }
            return s;
        }

        private bool checkColumnExists(IPropertyInfo pi)
        {
            // Checked by id only; a second property with the same id but a different type reuses
            // the existing column.
            return this.columnPropertyInfos.ContainsKey(pi.Id);
        }

        private void addNewColumn(IPropertyInfo pi)
        {
            //first add it to the dataset
            var id = (string)pi.Id;
            // Column and dictionary must be added together; createSampleFromRow looks up every
            // column name in the dictionary.
            data.Columns.Add(new DataColumn(id, pi.DataType));
            columnPropertyInfos.Add(id, pi);
        }
        #endregion


    }
}
