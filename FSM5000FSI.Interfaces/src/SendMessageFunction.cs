namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// Symbolizes the result of a intermediate datagram transfer.
    /// </summary>
    public enum IntResult : byte
    {
        /// <summary>Transfer succesfull.</summary>
        SUCCESS = 0,
        /// <summary>Transfer failed.</summary>
        FAILED = 1,
        /// <summary>The transfer process has not yet been completed.</summary>
        INCOMPLETE = 2, 
        /// <summary>The checksums don't match, so there are items missing.</summary>
        MISSING = 3
    }

    /// <summary>
    /// Represents an transfer function.
    /// </summary>
    /// <param name="devmsg">A pointer to the device message.</param>
    /// <returns>Return code.</returns>
    public delegate IntResult SendMessageFunction(DeviceMessage devmsg);
}
