namespace APPCIL
{
    /// <summary>
    /// Turns datagrams into the bytes that cross the panel network and back. The layout is one
    /// byte for the datagram type, then the header (source and destination port, net group and
    /// node) and the body, little-endian, at most 2039 bytes in all. Strings are UTF-8 behind
    /// their length. Deserialize gives null for data it does not know.
    /// </summary>
    public static class DatagramSerializer
    {
        public static byte[] Serialize(Datagram datagram)
        {
            return new Serializer().Serialize(datagram);
        }

        public static Datagram Deserialize(byte[] data)
        {
            return new Deserializer().Deserialize(data);
        }
    }

    /// <summary>
    /// The first byte of a serialized datagram.
    /// </summary>
    internal enum DatagramType : byte
    {
        OPCControl = 1,
        OPCCommand,
        OPCItemType,
        OPCItem,
        OPCCfgChecksum,
        Time,
        RemoteCounter,
        FSIItemState,
        NetworkConfigID
    }
}
