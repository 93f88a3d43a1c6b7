using System.Linq;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// Symbolizes the result from a datagram transfer session. 
    /// </summary>
    public enum TransferResult : byte
    {
        /// <summary>Unknown.</summary>
        UNKNOWN = 0,
        /// <summary>Transfer succesful.</summary>
        SUCCESS = 1,
        /// <summary>Transferring.</summary>
        TRANSFERRING = 2,
        /// <summary>Failed.</summary>
        FAILED = 3,
        /// <summary>Waiting to start transfer.</summary>
        WAITING = 4
    };

    /// <summary>
    /// Represents a function used to notify datagram transfer result.
    /// </summary>
    /// <param name="pna">Device PNA address.</param>
    /// <param name="txres">Transfer session result.</param>
    public delegate void SetTransferResultFunction(byte pna, TransferResult txres);
}
