using System;
using System.Collections.Generic;

namespace VeltaRio.OPCServer
{
    /// <summary>
    /// The address space the OPC host serves: the presentation adds, removes and publishes its
    /// device items by path.
    /// </summary>
    public interface IOPCServer
    {
        /// <summary>
        /// Adding a path that is there already replaces its item.
        /// </summary>
        bool AddDeviceItem(string path, IDeviceItem item);

        bool RemoveDeviceItem(string path);

        /// <summary>
        /// Publishes the item's current Value and TimeStamp to the clients.
        /// </summary>
        bool UpdateDeviceItem(string path);
    }

    /// <summary>
    /// An item of the address space. A client's write sets Value.
    /// </summary>
    public interface IDeviceItem
    {
        string Path { get; set; }

        string Value { get; set; }

        bool Invalid { get; set; }

        bool Synchronized { get; set; }

        DateTime TimeStamp { get; set; }

        IEnumerable<DeviceItemProperty> Properties { get; }
    }

    /// <summary>
    /// A property of a device item; Name holds its OPC property id.
    /// </summary>
    public class DeviceItemProperty
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Value { get; set; }
    }
}
