using System;
using System.Collections.Generic;
using System.Linq;

namespace VeltaRio.OPCServer
{
    /// <summary>
    /// The device items by path, with the value and time stamp last published for each, as the
    /// host's clients read them; a client's write goes to the item's Value.
    /// </summary>
    public class OPCServer : IOPCServer
    {
        private readonly SortedDictionary<string, IDeviceItem> items = new SortedDictionary<string, IDeviceItem>();
        private readonly Dictionary<string, Tuple<string, DateTime>> published = new Dictionary<string, Tuple<string, DateTime>>();

        public bool AddDeviceItem(string path, IDeviceItem item)
        {
            lock (items)
            {
                items[path] = item;
                published[path] = Tuple.Create(item.Value, item.TimeStamp);
            }
            return true;
        }

        public bool RemoveDeviceItem(string path)
        {
            lock (items)
            {
                published.Remove(path);
                return items.Remove(path);
            }
        }

        public bool UpdateDeviceItem(string path)
        {
            lock (items)
            {
                IDeviceItem item;
                if (!items.TryGetValue(path, out item))
                {
                    return false;
                }
                published[path] = Tuple.Create(item.Value, item.TimeStamp);
                return true;
            }
        }

        /// <summary>
        /// The paths in order.
        /// </summary>
        public IList<string> Paths
        {
            get
            {
                lock (items)
                {
                    return items.Keys.ToList();
                }
            }
        }

        public IDeviceItem GetDeviceItem(string path)
        {
            lock (items)
            {
                IDeviceItem item;
                items.TryGetValue(path, out item);
                return item;
            }
        }

        /// <summary>
        /// The value and time stamp a client reads: those last published. Null for an unknown path.
        /// </summary>
        public Tuple<string, DateTime> Read(string path)
        {
            lock (items)
            {
                Tuple<string, DateTime> value;
                published.TryGetValue(path, out value);
                return value;
            }
        }

        /// <summary>
        /// A client's write; false for an unknown path.
        /// </summary>
        public bool Write(string path, string value)
        {
            IDeviceItem item = GetDeviceItem(path);
            if (item == null)
            {
                return false;
            }
            item.Value = value;
            return true;
        }
    }
}
