namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// Represents a dummy FSI device message.
    /// </summary>
    public class DummyMessage : DeviceMessage
    {
        /// <summary>
        /// To be used as a substitute for null if needed.
        /// </summary>
        public const byte dummiesFavouriteNumber = 255;

        /// <summary>
        /// Creates an instance of a dummy device message with default field values. The next peer
        /// in the chain should replace this dummy message with a suitable device message.
        /// </summary>
        public DummyMessage()
        {
            // Every address field is set to 255 so a dummy can be told apart from a message whose
            // fields were left at zero.
            SourceNetGroup = dummiesFavouriteNumber;
            SourceNetNode = dummiesFavouriteNumber;
            SourcePNA = dummiesFavouriteNumber;

            DestNetGroup = dummiesFavouriteNumber;
            DestNetNode = dummiesFavouriteNumber;
            DestPNA = dummiesFavouriteNumber;
        }
    }
}
