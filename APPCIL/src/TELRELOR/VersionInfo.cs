using System;
using System.Collections.Generic;

namespace APPCIL.TELRELOR
{
    /// <summary>
    /// Kind of node on the panel network, as the software version handshake names it.
    /// </summary>
    public enum NodeType : byte
    {
        PCTRL4,
        FSI_BASED
    }

    /// <summary>
    /// A software version major.minor.patch, ordered by its parts.
    /// </summary>
    public class VersionNumber : IComparable<VersionNumber>
    {
        private byte major;
        private byte minor;
        private byte patch;

        public VersionNumber(byte major, byte minor, byte patch)
        {
            this.major = major;
            this.minor = minor;
            this.patch = patch;
        }

        public byte Major { get { return major; } }
        public byte Minor { get { return minor; } }
        public byte Patch { get { return patch; } }

        public int CompareTo(VersionNumber other)
        {
            return ((major << 16) | (minor << 8) | patch).CompareTo((other.major << 16) | (other.minor << 8) | other.patch);
        }
    }

    /// <summary>
    /// The versions from First to Last, both included.
    /// </summary>
    public class VersionRange
    {
        private VersionNumber first;
        private VersionNumber last;

        public VersionRange(VersionNumber first, VersionNumber last)
        {
            this.first = first;
            this.last = last;
        }

        public VersionNumber First { get { return first; } }
        public VersionNumber Last { get { return last; } }

        public bool Contains(VersionNumber version)
        {
            return first.CompareTo(version) <= 0 && version.CompareTo(last) <= 0;
        }
    }

    /// <summary>
    /// The versions of one node type, less the listed exceptions.
    /// </summary>
    public class VersionRecord
    {
        private NodeType nodeType;
        private VersionRange range;
        private List<VersionNumber> exceptions;

        public VersionRecord(NodeType nodeType, VersionRange range, List<VersionNumber> exceptions)
        {
            this.nodeType = nodeType;
            this.range = range;
            this.exceptions = exceptions;
        }

        public NodeType NodeType { get { return nodeType; } }
        public VersionRange Range { get { return range; } }
        public List<VersionNumber> Exceptions { get { return exceptions; } }
    }

    /// <summary>
    /// What a node tells its partners: its own node type and, per node type, the versions it
    /// works with. The record of its own node type gives its own version.
    /// </summary>
    public class VersionInfo
    {
        private NodeType nodeType;
        private List<VersionRecord> records;

        public VersionInfo(NodeType nodeType, List<VersionRecord> records)
        {
            this.nodeType = nodeType;
            this.records = records;
        }

        public NodeType NodeType { get { return nodeType; } }
        public List<VersionRecord> Records { get { return records; } }

        public VersionRecord Find(NodeType type)
        {
            return records.Find(record => record.NodeType == type);
        }
    }
}
