using System;
using System.Collections.Generic;

using FSM5000FSIAPI.Version4;
using VeltaRio.OPCServer;

namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Generic class for managing input and output items
    /// </summary>
    public class DeviceItem : IDeviceItem 
    {
        #region Parameter

        private SIID siid;
        private string path;
        private string value;
        private DateTime timeStamp;
        private bool invalid;
        private bool synchronized;
        private List<DeviceItemProperty> properties;
        /// <summary>
        /// Starts at the null sequence value until the first state update sets a real number.
        /// </summary>
        private SeedSequenceNumber lastSequenceNumber = SeedSequenceNumber.NullValue();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceItem()
        {
            path = "";
            value = "";
            timeStamp = DateTime.Now;
            invalid = false;
            synchronized = false;
            this.properties = new List<DeviceItemProperty>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceItem"></param>
        public DeviceItem(DeviceItem deviceItem)
        {
            path = deviceItem.path;
            value = deviceItem.value;
            timeStamp = deviceItem.timeStamp;
            invalid = deviceItem.invalid;
            synchronized = deviceItem.synchronized;
            // The copy shares the property list with the source, so adding or removing properties
            // on one affects both.
            this.properties = deviceItem.properties;
        }
        #endregion

        #region SIID

        /// <summary>
        /// Get or set Siid
        /// </summary>
        public SIID SIID
        {
            get
            {
                return siid;
            }
            set
            {
                siid = value;
            }
        }

        /// <summary>
        /// Hold the sequence number to match set and get operations
        /// </summary>
        public SeedSequenceNumber LastSequenceNumber
        {
            get
            {
                return this.lastSequenceNumber;
            }
            set
            {
                this.lastSequenceNumber = value;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Add properties to an item
        /// </summary>
        /// <param name="property"></param>
        public void AddProperty(DeviceItemProperty property)
        {
            DeviceItemProperty existingProperty = FindProperty(property.Name);
            if (existingProperty != null)
            {
                // Keeps the existing object and copies only Value and Description, so references
                // to it stay valid.
                existingProperty.Value = property.Value;
                existingProperty.Description = property.Description;
            }
            else
            {
                properties.Add(property);
            }
        }

        /// <summary>
        /// Remove property
        /// </summary>
        /// <param name="propertyName">name of the property to remove</param>
        public void RemoveProperty(string propertyName)
        {
            DeviceItemProperty property = FindProperty(propertyName);
            if (property != null)
            {
                properties.Remove(property);
            }
        }

        /// <summary>
        /// Find property with specific name
        /// </summary>
        /// <param name="propertyName">name of the property to find</param>
        public DeviceItemProperty FindProperty(string propertyName)
        {
            DeviceItemProperty result = null;
            foreach (DeviceItemProperty property in properties)
            {
                // The search is linear and returns the first match; AddProperty keeps names unique
                // so the first match is the only one.
                if (property.Name == propertyName)
                {
                    result = property;
                    break;
                }
            }
            return result;
        }

        #endregion

        #region IDeviceItem Members

        /// <summary>
        /// Get or set path of the item
        /// </summary>
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        /// <summary>
        /// Get or set value of the item
        /// </summary>
        public virtual string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Get or set the invalid flag saying the item is no longer there
        /// </summary>
        public bool Invalid
        {
            get
            {
                return invalid;
            }
            set
            {
                invalid = value;
            }
        }

        /// <summary>
        /// Get or set the invalid flag synchronized
        /// </summary>
        public virtual bool Synchronized
        {
            get
            {
                return this.synchronized;
            }
            set
            {
                this.synchronized = value;
            }
        }

        /// <summary>
        /// Get or set the time of last value change
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        /// <summary>
        /// Get properties of a device item.
        /// </summary>
        public IEnumerable<DeviceItemProperty> Properties
        {
            get
            {
                return this.properties;
            }
        }
        #endregion
    }
}
