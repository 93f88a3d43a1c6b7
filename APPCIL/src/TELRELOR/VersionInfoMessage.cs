using System;
using System.IO;

namespace APPCIL.TELRELOR
{
    /// <summary>
    /// The software version message of port 55: a node's VersionInfo as bytes, and the check of a
    /// partner's message against it. The layout is the node type and the record count, then per
    /// record the node type, first and last version (three bytes each), the exception count and
    /// the exceptions.
    /// </summary>
    public class VersionInfoMessage
    {
        public VersionInfoMessage(VersionInfo versionInfo)
        {
            mVersionInfo = versionInfo;
        }

        public byte[] Buffer
        {
            get 
            {
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write((byte)mVersionInfo.NodeType);
                writer.Write((byte)mVersionInfo.Records.Count);
                foreach (VersionRecord record in mVersionInfo.Records)
                {
                    writer.Write((byte)record.NodeType);
                    Write(writer, record.Range.First);
                    Write(writer, record.Range.Last);
                    writer.Write((byte)record.Exceptions.Count);
                    record.Exceptions.ForEach(exception => Write(writer, exception));
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// True when this node works with the partner's node type at the partner's own version
        /// range, which is not one of the exceptions. Data that is no version message gives false.
        /// </summary>
        public bool IsCompatible(byte[] partnerBuffer)
        {
            try
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(partnerBuffer));
                NodeType partnerType = (NodeType)reader.ReadByte();
                VersionRange partnerRange = null;
                for (int count = reader.ReadByte(); count > 0; count--)
                {
                    NodeType type = (NodeType)reader.ReadByte();
                    VersionRange range = new VersionRange(Read(reader), Read(reader));
                    for (int exceptions = reader.ReadByte(); exceptions > 0; exceptions--)
                    {
                        Read(reader);
                    }
                    if (type == partnerType)
                    {
                        partnerRange = range;
                    }
                }
                VersionRecord accepted = mVersionInfo.Find(partnerType);
                return partnerRange != null && accepted != null
                    && accepted.Range.Contains(partnerRange.First) && accepted.Range.Contains(partnerRange.Last)
                    && !accepted.Exceptions.Exists(exception => exception.CompareTo(partnerRange.First) == 0);
            }
            catch (EndOfStreamException)
            {
                return false;
            }
        }

        private static void Write(BinaryWriter writer, VersionNumber version)
        {
            writer.Write(version.Major);
            writer.Write(version.Minor);
            writer.Write(version.Patch);
        }

        private static VersionNumber Read(BinaryReader reader)
        {
            return new VersionNumber(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
        }

        private VersionInfo mVersionInfo = null;
    }
}
