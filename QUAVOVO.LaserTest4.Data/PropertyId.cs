/*
 * Identifies a property, optionally scoped to a device, by one text form: the device id, a dot and
 * the id, or the id alone when there is no device id. Equality, both operators and the implicit
 * string conversion all use that form.
 */
using System;
using System.Linq;
using System.Text;

namespace QUAVOVO.LaserTest4.Data
{
    public struct PropertyId
    {
        string id;
        string deviceId;
        public PropertyId(string id) : this(id, null) { }
        /// <summary>
        /// The id is lowercased once here, so comparisons need no case folding. A null id throws,
        /// and the device id keeps its case.
        /// </summary>
        public PropertyId(string id,string deviceId)
        {
            //for performance 
            this.id = id.ToLower();
            this.deviceId = deviceId;
        }
        public string DeviceId
        {
            get { return deviceId; }
            set
            {
                deviceId = value;
            }
        }
         public string Id
        {
            get { return id; }
            set
            {
                id = value;
            }
        }
        /// <summary>
        /// For device "Laser1" and id "Power", this gives "Laser1.power".
        /// </summary>
        public override string ToString()
        {
            if(!string.IsNullOrEmpty(deviceId))
            {
                var builder = new StringBuilder();
                builder.Append(deviceId);
                builder.Append(".");
                builder.Append(this.Id);
                return builder.ToString();
            }
            return Id;
        }
        /// <summary>
        /// Any object whose ToString text matches counts as equal, so the plain string
        /// "Laser1.power" matches that instance too.
        /// </summary>
        public override bool Equals(object obj)
        {
            //need to be case insenstive
            //case fixed on constructor.
            return obj != null && this.ToString() == obj.ToString();
        }
        public static bool operator ==(PropertyId pId1, PropertyId pId2)
        {
            return pId1.Equals(pId2);
        }
        public static bool operator !=(PropertyId pId1, PropertyId pId2)
        {
            return !pId1.Equals(pId2);
        }
        public static implicit operator string(PropertyId propId)
        {
            return propId.ToString();
        }
    }
}
