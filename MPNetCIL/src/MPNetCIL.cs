/*
 * Pairs each enum from the native MPNETAPI and LOG4MP layers with a managed enum that has the same
 * member names, and wraps native message and state-change report structs in managed objects. Each
 * enum has a Table class and a Converter class. The Table class holds static lookup and round-trip
 * test logic. The Converter's static constructor builds the fixed entry array that its test
 * methods hand to the Table. The Convert methods in both classes cast by underlying number and
 * never consult the table. TestLoopNumber checks, value by value, whether that numeric pairing
 * agrees with the table, and TestLoop checks that table lookups return to where they started.
 * ConnectionlessMessage and the two report classes read their native pointer once in the
 * constructor and afterwards expose their fields through getters only.
 */
using System;
using System.Runtime.InteropServices;
using MPNETAPI;
using LOG4MP;

namespace MPNetCIL
{
    /// <summary>
    /// Lookup logic for Priority. Every method is static and takes the entry array as a parameter,
    /// so it keeps no state of its own and works on whatever array the caller passes, normally
    /// PriorityConverter's.
    /// </summary>
    public class PriorityTable
    {
        /// <summary>
        /// One row pairing a native value with its managed counterpart. Rows are matched by a
        /// linear search from index 0, so if two rows shared a value the earlier row would always
        /// win.
        /// </summary>
        public class Entry
        {
            public MPNETAPI.PriorityT NativeValue;
            public Priority ManagedValue;

            public Entry(MPNETAPI.PriorityT nativeValue, Priority managedValue)
            {
                this.NativeValue = nativeValue;
                this.ManagedValue = managedValue;
            }
        }
        /// <summary>
        /// Converts by integer cast alone, without the table. A managed value becomes whichever
        /// native member has the same underlying number, and a number with no named member passes
        /// through unchanged.
        /// </summary>
        public static PriorityT Convert(Priority value) => (PriorityT)value;
        public static Priority Convert(PriorityT value) => (Priority)value;
        /// <summary>
        /// Sends a managed value through the table and back, returning true only if the same value
        /// comes out. A value missing from the table becomes entries[0].NativeValue, which is
        /// MPNET_PRIO_LIFE_SAFETY with PriorityConverter's table, and that comes back as
        /// MPNET_PRIO_LIFE_SAFETY. The result is therefore false unless the input was that value.
        /// The U1 attribute returns the bool to native callers as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(Priority value, Entry[] entries)
        {
            PriorityT nativeValue = ConvertWithTable(value, entries);
            return (value == ConvertWithTable(nativeValue, entries)) ? true : false;
        }

        /// <summary>
        /// Compares the integer of the managed value with the integer of the native value that the
        /// table pairs it with. True means the plain casts in Convert give the same pairing as the
        /// table for this value. A value missing from the table is compared against the number of
        /// entries[0]'s native value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(Priority value, Entry[] entries)
        {
            return ((int)value == (int)ConvertWithTable(value, entries)) ? true : false;
        }
        /// <summary>
        /// Scans from the first row to the last and returns the native half of the first row whose
        /// managed half matches. When nothing matches it falls back to row 0, so a miss cannot be
        /// told apart from a real match on that row. An empty array makes the fallback throw
        /// IndexOutOfRangeException, and a null array throws NullReferenceException at
        /// entries.Length.
        /// </summary>
        private static PriorityT ConvertWithTable(Priority value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].ManagedValue == value)
                    return entries[i].NativeValue;
            }
            return entries[0].NativeValue;
        }
        /// <summary>
        /// Mirror of the lookup above: matches on the native half, returns the managed half, and
        /// uses the same row-0 fallback.
        /// </summary>
        private static Priority ConvertWithTable(PriorityT value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].NativeValue == value)
                    return entries[i].ManagedValue;
            }
            return entries[0].ManagedValue;
        }
    }
    /// <summary>
    /// Public entry point for Priority conversions and tests, and owner of the one entry array
    /// those tests use.
    /// </summary>
    public class PriorityConverter
    {
        /// <summary>
        /// Set by the static constructor, which the runtime runs before any static member of this
        /// class is first used. The test methods below therefore never pass a null array.
        /// </summary>
        private static PriorityTable.Entry[] mEntries;
        /// <summary>
        /// Gives the same result as PriorityTable.Convert, a numeric cast; mEntries plays no part
        /// in the value returned.
        /// </summary>
        public static PriorityT Convert(Priority value)
        {
            new PriorityTable();
            return (PriorityT)value;
        }

        public static Priority Convert(PriorityT value)
        {
            new PriorityTable();
            return (Priority)value;
        }

        /// <summary>
        /// Runs the round-trip check against the five-row table built below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(Priority value)
        {
            new PriorityTable();
            return PriorityTable.TestLoop(value, mEntries);
        }

        /// <summary>
        /// Runs the numeric check against the same five-row table. For example, it is true for
        /// MPNET_PRIO_URGENT only if both enums give URGENT the same integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(Priority value)
        {
            new PriorityTable();
            return PriorityTable.TestLoopNumber(value, mEntries);
        }

        /// <summary>
        /// True only when count equals 5, the number of rows the static constructor creates. The
        /// literal has to be changed together with the array length whenever rows are added or
        /// removed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestEnumCount(int count)
        {
            return ((5) == count) ? true : false;
        }
        /// <summary>
        /// Builds the rows in the order LIFE_SAFETY, URGENT, NORMAL, BELOW_NORMAL, INVALID. Row 0
        /// is the fallback for lookups that miss, so moving a different member to the front changes
        /// what unknown values map to in the tests.
        /// </summary>
        static PriorityConverter()
        {
            PriorityTable.Entry[] entries = new PriorityTable.Entry[5];
            entries[0] = new PriorityTable.Entry(MPNETAPI.PriorityT.MPNET_PRIO_LIFE_SAFETY, Priority.MPNET_PRIO_LIFE_SAFETY);
            entries[1] = new PriorityTable.Entry(MPNETAPI.PriorityT.MPNET_PRIO_URGENT, Priority.MPNET_PRIO_URGENT);
            entries[2] = new PriorityTable.Entry(MPNETAPI.PriorityT.MPNET_PRIO_NORMAL, Priority.MPNET_PRIO_NORMAL);
            entries[3] = new PriorityTable.Entry(MPNETAPI.PriorityT.MPNET_PRIO_BELOW_NORMAL, Priority.MPNET_PRIO_BELOW_NORMAL);
            entries[4] = new PriorityTable.Entry(MPNETAPI.PriorityT.MPNET_PRIO_INVALID, Priority.MPNET_PRIO_INVALID);
            mEntries = entries;
        }
    }
    /// <summary>
    /// Same static lookup and round-trip logic as PriorityTable, typed for TransmissionType and its
    /// native counterpart.
    /// </summary>
    public class TransmissionTypeTable
    {
        public class Entry
        {
            public MPNETAPI.TransmissionTypeT NativeValue;
            public TransmissionType ManagedValue;

            public Entry(MPNETAPI.TransmissionTypeT nativeValue, TransmissionType managedValue)
            {
                this.NativeValue = nativeValue;
                this.ManagedValue = managedValue;
            }
        }
        /// <summary>
        /// Numeric cast: any TransmissionType whose integer matches a TransmissionTypeT member
        /// becomes that member, regardless of its name.
        /// </summary>
        public static TransmissionTypeT Convert(TransmissionType value) => (TransmissionTypeT)value;
        public static TransmissionType Convert(TransmissionTypeT value) => (TransmissionType)value;
        /// <summary>
        /// With the three-row table, MPNET_TT_MULTICAST goes to the native MULTICAST and back to
        /// itself, giving true. A value outside the table falls to row 0 and returns as
        /// MPNET_TT_UNICAST, giving false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(TransmissionType value, Entry[] entries)
        {
            TransmissionTypeT nativeValue = ConvertWithTable(value, entries);
            return (value == ConvertWithTable(nativeValue, entries)) ? true : false;
        }

        /// <summary>
        /// True when the managed value and its table partner share an integer. For an unknown
        /// value, the comparison is against UNICAST's native number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(TransmissionType value, Entry[] entries)
        {
            return ((int)value == (int)ConvertWithTable(value, entries)) ? true : false;
        }
        /// <summary>
        /// Linear scan: with three rows there are at most three comparisons before the row-0
        /// fallback.
        /// </summary>
        private static TransmissionTypeT ConvertWithTable(TransmissionType value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].ManagedValue == value)
                    return entries[i].NativeValue;
            }
            return entries[0].NativeValue;
        }
        /// <summary>
        /// Reverse lookup with the same first-match rule and the same row-0 fallback.
        /// </summary>
        private static TransmissionType ConvertWithTable(TransmissionTypeT value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].NativeValue == value)
                    return entries[i].ManagedValue;
            }
            return entries[0].ManagedValue;
        }
    }
    /// <summary>
    /// Converter for TransmissionType; its mEntries is built once by the static constructor below.
    /// </summary>
    public class TransmissionTypeConverter
    {
        /// <summary>
        /// Three-row table shared by every call to TestLoop and TestLoopNumber in this class.
        /// </summary>
        private static TransmissionTypeTable.Entry[] mEntries;
        /// <summary>
        /// Numeric cast only; the table is not consulted.
        /// </summary>
        public static TransmissionTypeT Convert(TransmissionType value)
        {
            new TransmissionTypeTable();
            return (TransmissionTypeT)value;
        }

        public static TransmissionType Convert(TransmissionTypeT value)
        {
            new TransmissionTypeTable();
            return (TransmissionType)value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(TransmissionType value)
        {
            new TransmissionTypeTable();
            return TransmissionTypeTable.TestLoop(value, mEntries);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(TransmissionType value)
        {
            new TransmissionTypeTable();
            return TransmissionTypeTable.TestLoopNumber(value, mEntries);
        }

        /// <summary>
        /// True only for 3, matching the array length in the static constructor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestEnumCount(int count)
        {
            return ((3) == count) ? true : false;
        }
        /// <summary>
        /// Row 0, UNICAST, is the value that both lookups fall back to when nothing matches.
        /// </summary>
        static TransmissionTypeConverter()
        {
            TransmissionTypeTable.Entry[] entries = new TransmissionTypeTable.Entry[3];
            entries[0] = new TransmissionTypeTable.Entry(MPNETAPI.TransmissionTypeT.MPNET_TT_UNICAST, TransmissionType.MPNET_TT_UNICAST);
            entries[1] = new TransmissionTypeTable.Entry(MPNETAPI.TransmissionTypeT.MPNET_TT_MULTICAST, TransmissionType.MPNET_TT_MULTICAST);
            entries[2] = new TransmissionTypeTable.Entry(MPNETAPI.TransmissionTypeT.MPNET_TT_INVALID, TransmissionType.MPNET_TT_INVALID);
            mEntries = entries;
        }
    }
    /// <summary>
    /// Same static lookup and round-trip logic, typed for DataType.
    /// </summary>
    public class DataTypeTable
    {
        public class Entry
        {
            public MPNETAPI.DataTypeT NativeValue;
            public DataType ManagedValue;

            public Entry(MPNETAPI.DataTypeT nativeValue, DataType managedValue)
            {
                this.NativeValue = nativeValue;
                this.ManagedValue = managedValue;
            }
        }
        /// <summary>
        /// Numeric cast in each direction; numbers with no named member are kept as they are.
        /// </summary>
        public static DataTypeT Convert(DataType value) => (DataTypeT)value;
        public static DataType Convert(DataTypeT value) => (DataType)value;
        /// <summary>
        /// For example, MPNET_DT_BUFFER maps to row 2's native value and back to MPNET_DT_BUFFER,
        /// giving true. An unmatched value returns as MPNET_DT_TOBECOPIED from row 0, giving false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(DataType value, Entry[] entries)
        {
            DataTypeT nativeValue = ConvertWithTable(value, entries);
            return (value == ConvertWithTable(nativeValue, entries)) ? true : false;
        }

        /// <summary>
        /// Checks that the managed and native members of the same row share one integer, which is
        /// what the plain casts in Convert rely on.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(DataType value, Entry[] entries)
        {
            return ((int)value == (int)ConvertWithTable(value, entries)) ? true : false;
        }
        /// <summary>
        /// First match wins; if nothing matches, the result is row 0's native value.
        /// </summary>
        private static DataTypeT ConvertWithTable(DataType value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].ManagedValue == value)
                    return entries[i].NativeValue;
            }
            return entries[0].NativeValue;
        }
        /// <summary>
        /// Reverse direction of the lookup above, with the same fallback to row 0.
        /// </summary>
        private static DataType ConvertWithTable(DataTypeT value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].NativeValue == value)
                    return entries[i].ManagedValue;
            }
            return entries[0].ManagedValue;
        }
    }
    /// <summary>
    /// Converter for DataType, owning the four-row table.
    /// </summary>
    public class DataTypeConverter
    {
        /// <summary>
        /// Built once by the static constructor before any static member here is first used.
        /// </summary>
        private static DataTypeTable.Entry[] mEntries;
        public static DataTypeT Convert(DataType value)
        {
            new DataTypeTable();
            return (DataTypeT)value;
        }

        public static DataType Convert(DataTypeT value)
        {
            new DataTypeTable();
            return (DataType)value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(DataType value)
        {
            new DataTypeTable();
            return DataTypeTable.TestLoop(value, mEntries);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(DataType value)
        {
            new DataTypeTable();
            return DataTypeTable.TestLoopNumber(value, mEntries);
        }

        /// <summary>
        /// True only for 4, the number of rows created below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestEnumCount(int count)
        {
            return ((4) == count) ? true : false;
        }
        /// <summary>
        /// Row order puts TOBECOPIED first, so it is the fallback result of every lookup that
        /// misses.
        /// </summary>
        static DataTypeConverter()
        {
            DataTypeTable.Entry[] entries = new DataTypeTable.Entry[4];
            entries[0] = new DataTypeTable.Entry(MPNETAPI.DataTypeT.MPNET_DT_TOBECOPIED, DataType.MPNET_DT_TOBECOPIED);
            entries[1] = new DataTypeTable.Entry(MPNETAPI.DataTypeT.MPNET_DT_CONSTANT, DataType.MPNET_DT_CONSTANT);
            entries[2] = new DataTypeTable.Entry(MPNETAPI.DataTypeT.MPNET_DT_BUFFER, DataType.MPNET_DT_BUFFER);
            entries[3] = new DataTypeTable.Entry(MPNETAPI.DataTypeT.MPNET_DT_INVALID, DataType.MPNET_DT_INVALID);
            mEntries = entries;
        }
    }
    /// <summary>
    /// Managed copy of a connectionless message. It is either read field by field from a native
    /// struct through the Module1 getters or assembled from explicit values.
    /// </summary>
    public class ConnectionlessMessage
    {
        private byte mDestination;
        private TransmissionType mTransmissionType;
        private byte mSource;
        private byte mPort;
        private Priority mPriority;
        private DataType mDataType;
        /// <summary>
        /// When built from a native struct this is a new array owned by this object. The managed
        /// constructor stores the caller's array reference as it is, so later changes to that array
        /// show through Data.
        /// </summary>
        private byte[] mpData;
        /// <summary>
        /// Copies the payload into a new managed array before reading the header fields, so the
        /// object no longer needs the native buffer once the constructor returns. If the data
        /// pointer is null while size is positive, the array is filled with zeros instead of being
        /// read.
        /// </summary>
        public unsafe ConnectionlessMessage(MPNETAPI.ConnectionlessMessageC* iMessage)
        {
            ushort size = Module1.GetDataSize(iMessage);
            byte* iData = Module1.GetData(iMessage);
            var oData = new byte[size];
            ushort i = 0;
            byte data;
            // The do-while body runs at least once, so this check keeps a size of 0 from touching
            // index 0. With size 0 the result is an empty array.
            if (0 < size)
            {
                do
                {
                    // The null test sits inside the loop, so a null pointer yields size zero bytes
                    // rather than an exception.
                    if (iData != null)
                    {
                        data = iData[i];
                    }
                    else
                    {
                        data = 0;
                    }
                    oData[i] = data;
                    // i is a ushort and size is at most 65535. The loop stops when i reaches size,
                    // for example at i = 65535 when size = 65535, so the increment never wraps
                    // back to 0.
                    i = (ushort)unchecked(i + 1);
                }
                while (i < size);
            }

            mDestination = Module1.GetDestination(iMessage);
            // The enum fields go through the converters' numeric casts, so a native value with no
            // named managed member is kept by its number.
            mTransmissionType = TransmissionTypeConverter.Convert(Module1.GetTransmissionType(iMessage));
            mSource = Module1.GetSource(iMessage);
            mPort = Module1.GetPort(iMessage);
            mPriority = PriorityConverter.Convert(Module1.GetPriority(iMessage));
            mDataType = DataTypeConverter.Convert(Module1.GetDataType(iMessage));
            mpData = oData;
        }
        /// <summary>
        /// Stores the values as given, with no checks; if ipData is null, Data later returns null.
        /// </summary>
        public ConnectionlessMessage(byte iDestination, TransmissionType iTransmissionType, byte iSource, byte iPort, Priority iPriority, DataType iDataType, byte[] ipData)
        {
            mDestination = iDestination;
            mTransmissionType = iTransmissionType;
            mSource = iSource;
            mPort = iPort;
            mPriority = iPriority;
            mDataType = iDataType;
            mpData = ipData;
        }
        public byte Destination
        {
            get
            {
                return mDestination;
            }
        }
        public TransmissionType TransmissionTypeValue
        {
            get
            {
                return mTransmissionType;
            }
        }
        public byte Source
        {
            get
            {
                return mSource;
            }
        }
        public byte Port
        {
            get
            {
                return mPort;
            }
        }
        public Priority PriorityValue
        {
            get
            {
                return mPriority;
            }
        }
        public DataType DataTypeValue
        {
            get
            {
                return mDataType;
            }
        }
        /// <summary>
        /// Returns the stored array itself, not a copy, so callers can change the message's bytes.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return mpData;
            }
        }
    }
    /// <summary>
    /// Same static lookup and round-trip logic, typed for SendResult.
    /// </summary>
    public class SendResultTable
    {
        public class Entry
        {
            public MPNETAPI.SendResultT NativeValue;
            public SendResult ManagedValue;

            public Entry(MPNETAPI.SendResultT nativeValue, SendResult managedValue)
            {
                this.NativeValue = nativeValue;
                this.ManagedValue = managedValue;
            }
        }
        /// <summary>
        /// Numeric cast in each direction; the twelve-row table does not affect the result.
        /// </summary>
        public static SendResultT Convert(SendResult value) => (SendResultT)value;
        public static SendResult Convert(SendResultT value) => (SendResult)value;
        /// <summary>
        /// MPNET_SR_TIMEOUT goes to the native TIMEOUT in row 2 and back, giving true. A value
        /// outside the table comes back as MPNET_SR_SUCCESS from row 0, giving false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(SendResult value, Entry[] entries)
        {
            SendResultT nativeValue = ConvertWithTable(value, entries);
            return (value == ConvertWithTable(nativeValue, entries)) ? true : false;
        }

        /// <summary>
        /// True when the managed result and its native partner share an integer, so the direct
        /// casts agree with the table for this value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(SendResult value, Entry[] entries)
        {
            return ((int)value == (int)ConvertWithTable(value, entries)) ? true : false;
        }
        /// <summary>
        /// Linear scan over up to twelve rows, falling back to row 0's native value when nothing
        /// matches.
        /// </summary>
        private static SendResultT ConvertWithTable(SendResult value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].ManagedValue == value)
                    return entries[i].NativeValue;
            }
            return entries[0].NativeValue;
        }
        /// <summary>
        /// Reverse lookup with the same first-match rule and row-0 fallback.
        /// </summary>
        private static SendResult ConvertWithTable(SendResultT value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].NativeValue == value)
                    return entries[i].ManagedValue;
            }
            return entries[0].ManagedValue;
        }
    }
    /// <summary>
    /// Converter for SendResult, owning the twelve-row table.
    /// </summary>
    public class SendResultConverter
    {
        /// <summary>
        /// Built by the static constructor before the first use of any static member.
        /// </summary>
        private static SendResultTable.Entry[] mEntries;
        public static SendResultT Convert(SendResult value)
        {
            new SendResultTable();
            return (SendResultT)value;
        }

        public static SendResult Convert(SendResultT value)
        {
            new SendResultTable();
            return (SendResult)value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(SendResult value)
        {
            new SendResultTable();
            return SendResultTable.TestLoop(value, mEntries);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(SendResult value)
        {
            new SendResultTable();
            return SendResultTable.TestLoopNumber(value, mEntries);
        }

        /// <summary>
        /// True only for 12, the array length used in the static constructor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestEnumCount(int count)
        {
            return ((12) == count) ? true : false;
        }
        /// <summary>
        /// SUCCESS sits in row 0, so every unmatched lookup reports success; the remaining rows can
        /// be reordered without changing that fallback.
        /// </summary>
        static SendResultConverter()
        {
            SendResultTable.Entry[] entries = new SendResultTable.Entry[12];
            entries[0] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_SUCCESS, SendResult.MPNET_SR_SUCCESS);
            entries[1] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_STACKISFULL, SendResult.MPNET_SR_STACKISFULL);
            entries[2] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_TIMEOUT, SendResult.MPNET_SR_TIMEOUT);
            entries[3] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_DISPLACED, SendResult.MPNET_SR_DISPLACED);
            entries[4] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_OUTOFMEMORY, SendResult.MPNET_SR_OUTOFMEMORY);
            entries[5] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_NO_ROUTE, SendResult.MPNET_SR_NO_ROUTE);
            entries[6] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_RCV_REJECT, SendResult.MPNET_SR_RCV_REJECT);
            entries[7] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_FAILED, SendResult.MPNET_SR_FAILED);
            entries[8] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_BADINTERFACE, SendResult.MPNET_SR_BADINTERFACE);
            entries[9] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_RESET, SendResult.MPNET_SR_RESET);
            entries[10] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_CLOSED, SendResult.MPNET_SR_CLOSED);
            entries[11] = new SendResultTable.Entry(MPNETAPI.SendResultT.MPNET_SR_INVALID, SendResult.MPNET_SR_INVALID);
            mEntries = entries;
        }
    }
    /// <summary>
    /// Same static lookup logic, pairing the managed LogLevel with the native LOG4MP enum.
    /// </summary>
    public class LogLevelTable
    {
        public class Entry
        {
            public LOG4MP.LogLevelT NativeValue;
            public LogLevel ManagedValue;

            public Entry(LOG4MP.LogLevelT nativeValue, LogLevel managedValue)
            {
                this.NativeValue = nativeValue;
                this.ManagedValue = managedValue;
            }
        }
        /// <summary>
        /// Numeric cast in each direction, without the table.
        /// </summary>
        public static LogLevelT Convert(LogLevel value) => (LogLevelT)value;
        public static LogLevel Convert(LogLevelT value) => (LogLevel)value;
        /// <summary>
        /// With the eight-row table, LOGLEVEL_WARN goes to row 3 and back, giving true. An
        /// unmatched level returns as LOGLEVEL_NONE from row 0, giving false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(LogLevel value, Entry[] entries)
        {
            LogLevelT nativeValue = ConvertWithTable(value, entries);
            return (value == ConvertWithTable(nativeValue, entries)) ? true : false;
        }

        /// <summary>
        /// Compares the integers of a managed level and its native partner from the table.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(LogLevel value, Entry[] entries)
        {
            return ((int)value == (int)ConvertWithTable(value, entries)) ? true : false;
        }
        /// <summary>
        /// First match wins; if nothing matches, the result is row 0's native value.
        /// </summary>
        private static LogLevelT ConvertWithTable(LogLevel value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].ManagedValue == value)
                    return entries[i].NativeValue;
            }
            return entries[0].NativeValue;
        }
        /// <summary>
        /// Reverse lookup with the same row-0 fallback.
        /// </summary>
        private static LogLevel ConvertWithTable(LogLevelT value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].NativeValue == value)
                    return entries[i].ManagedValue;
            }
            return entries[0].ManagedValue;
        }
    }
    /// <summary>
    /// Converter for LogLevel; its table has eight rows.
    /// </summary>
    public class LogLevelConverter
    {
        /// <summary>
        /// Set by the static constructor below before the first use of any static member.
        /// </summary>
        private static LogLevelTable.Entry[] mEntries;
        public static LogLevelT Convert(LogLevel value)
        {
            new LogLevelTable();
            return (LogLevelT)value;
        }

        public static LogLevel Convert(LogLevelT value)
        {
            new LogLevelTable();
            return (LogLevel)value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(LogLevel value)
        {
            new LogLevelTable();
            return LogLevelTable.TestLoop(value, mEntries);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(LogLevel value)
        {
            new LogLevelTable();
            return LogLevelTable.TestLoopNumber(value, mEntries);
        }
        /// <summary>
        /// Rows run from NONE through FATAL, ERROR, WARN, INFO, DEBUG and TRACE to ALL, and NONE in
        /// row 0 is the fallback value.
        /// </summary>
        static LogLevelConverter()
        {
            LogLevelTable.Entry[] entries = new LogLevelTable.Entry[8];
            entries[0] = new LogLevelTable.Entry(LOG4MP.LogLevelT.LOGLEVEL_NONE, LogLevel.LOGLEVEL_NONE);
            entries[1] = new LogLevelTable.Entry(LOG4MP.LogLevelT.LOGLEVEL_FATAL, LogLevel.LOGLEVEL_FATAL);
            entries[2] = new LogLevelTable.Entry(LOG4MP.LogLevelT.LOGLEVEL_ERROR, LogLevel.LOGLEVEL_ERROR);
            entries[3] = new LogLevelTable.Entry(LOG4MP.LogLevelT.LOGLEVEL_WARN, LogLevel.LOGLEVEL_WARN);
            entries[4] = new LogLevelTable.Entry(LOG4MP.LogLevelT.LOGLEVEL_INFO, LogLevel.LOGLEVEL_INFO);
            entries[5] = new LogLevelTable.Entry(LOG4MP.LogLevelT.LOGLEVEL_DEBUG, LogLevel.LOGLEVEL_DEBUG);
            entries[6] = new LogLevelTable.Entry(LOG4MP.LogLevelT.LOGLEVEL_TRACE, LogLevel.LOGLEVEL_TRACE);
            entries[7] = new LogLevelTable.Entry(LOG4MP.LogLevelT.LOGLEVEL_ALL, LogLevel.LOGLEVEL_ALL);
            mEntries = entries;
        }
    }
    /// <summary>
    /// Same static lookup logic, typed for NSVNodeState.
    /// </summary>
    public class NsvNodeStateTable
    {
        public class Entry
        {
            public MPNETAPI.NSVNodeStateT NativeValue;
            public NSVNodeState ManagedValue;

            public Entry(MPNETAPI.NSVNodeStateT nativeValue, NSVNodeState managedValue)
            {
                this.NativeValue = nativeValue;
                this.ManagedValue = managedValue;
            }
        }
        /// <summary>
        /// Numeric cast in each direction; numbers with no named member pass through unchanged.
        /// </summary>
        public static NSVNodeStateT Convert(NSVNodeState value) => (NSVNodeStateT)value;
        public static NSVNodeState Convert(NSVNodeStateT value) => (NSVNodeState)value;
        /// <summary>
        /// NSV_STATE_DETECTED goes to row 2 and back, giving true. An unmatched state returns as
        /// NSV_STATE_UNDEFINED from row 0, giving false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(NSVNodeState value, Entry[] entries)
        {
            NSVNodeStateT nativeValue = ConvertWithTable(value, entries);
            return (value == ConvertWithTable(nativeValue, entries)) ? true : false;
        }

        /// <summary>
        /// True when the managed state and its native partner share an integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(NSVNodeState value, Entry[] entries)
        {
            return ((int)value == (int)ConvertWithTable(value, entries)) ? true : false;
        }
        /// <summary>
        /// Linear scan over up to four rows, falling back to row 0's native value when nothing
        /// matches.
        /// </summary>
        private static NSVNodeStateT ConvertWithTable(NSVNodeState value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].ManagedValue == value)
                    return entries[i].NativeValue;
            }
            return entries[0].NativeValue;
        }
        /// <summary>
        /// Reverse lookup with the same first-match rule.
        /// </summary>
        private static NSVNodeState ConvertWithTable(NSVNodeStateT value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].NativeValue == value)
                    return entries[i].ManagedValue;
            }
            return entries[0].ManagedValue;
        }
    }
    /// <summary>
    /// Converter for NSVNodeState; the report constructors below use its Convert.
    /// </summary>
    public class NSVNodeStateConverter
    {
        /// <summary>
        /// Four-row table built by the static constructor.
        /// </summary>
        private static NsvNodeStateTable.Entry[] mEntries;
        public static NSVNodeStateT Convert(NSVNodeState value)
        {
            new NsvNodeStateTable();
            return (NSVNodeStateT)value;
        }

        public static NSVNodeState Convert(NSVNodeStateT value)
        {
            new NsvNodeStateTable();
            return (NSVNodeState)value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(NSVNodeState value)
        {
            new NsvNodeStateTable();
            return NsvNodeStateTable.TestLoop(value, mEntries);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(NSVNodeState value)
        {
            new NsvNodeStateTable();
            return NsvNodeStateTable.TestLoopNumber(value, mEntries);
        }

        /// <summary>
        /// True only for 4, the number of rows created below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestEnumCount(int count)
        {
            return ((4) == count) ? true : false;
        }
        /// <summary>
        /// UNDEFINED in row 0 is what unmatched lookups return.
        /// </summary>
        static NSVNodeStateConverter()
        {
            NsvNodeStateTable.Entry[] entries = new NsvNodeStateTable.Entry[4];
            entries[0] = new NsvNodeStateTable.Entry(MPNETAPI.NSVNodeStateT.NSV_STATE_UNDEFINED, NSVNodeState.NSV_STATE_UNDEFINED);
            entries[1] = new NsvNodeStateTable.Entry(MPNETAPI.NSVNodeStateT.NSV_STATE_MISSED, NSVNodeState.NSV_STATE_MISSED);
            entries[2] = new NsvNodeStateTable.Entry(MPNETAPI.NSVNodeStateT.NSV_STATE_DETECTED, NSVNodeState.NSV_STATE_DETECTED);
            entries[3] = new NsvNodeStateTable.Entry(MPNETAPI.NSVNodeStateT.NSV_STATE_INVALID, NSVNodeState.NSV_STATE_INVALID);
            mEntries = entries;
        }
    }
    /// <summary>
    /// Holds the PNA byte together with the old and new NSVNodeState of one state change. Its
    /// fields are set once in a constructor and read only through getters.
    /// </summary>
    public class NSVChangedStateReport
    {
        private byte mPNA;
        private NSVNodeState mStateOld;
        private NSVNodeState mStateNew;
        public NSVChangedStateReport(byte PNA, NSVNodeState stateOld, NSVNodeState stateNew)
        {
            mPNA = PNA;
            mStateOld = stateOld;
            mStateNew = stateNew;
        }
        /// <summary>
        /// Reads the native struct by raw byte offsets rather than by field names: one byte at
        /// offset 0, then 32-bit integers at offsets 4 and 8. The native layout must keep those
        /// positions for these reads to stay correct. Each integer is cast to NSVNodeStateT and
        /// passed through the converter's numeric cast, so values with no named member are kept by
        /// number.
        /// </summary>
        public unsafe NSVChangedStateReport(MPNETAPI.NSVChangedStateReportT* iReport)
        {
            mPNA = *(byte*)iReport;
            mStateOld = NSVNodeStateConverter.Convert((MPNETAPI.NSVNodeStateT)(*(int*)((byte*)iReport + 4)));
            mStateNew = NSVNodeStateConverter.Convert((MPNETAPI.NSVNodeStateT)(*(int*)((byte*)iReport + 8)));
        }
        public byte PNA
        {
            get
            {
                return mPNA;
            }
        }
        public NSVNodeState StateOld
        {
            get
            {
                return mStateOld;
            }
        }
        public NSVNodeState StateNew
        {
            get
            {
                return mStateNew;
            }
        }
    }
    /// <summary>
    /// Same static lookup logic, typed for LSVState.
    /// </summary>
    public class LsvStateTable
    {
        public class Entry
        {
            public MPNETAPI.LSVStateT NativeValue;
            public LSVState ManagedValue;

            public Entry(MPNETAPI.LSVStateT nativeValue, LSVState managedValue)
            {
                this.NativeValue = nativeValue;
                this.ManagedValue = managedValue;
            }
        }
        /// <summary>
        /// Numeric cast in each direction, without the table.
        /// </summary>
        public static LSVStateT Convert(LSVState value) => (LSVStateT)value;
        public static LSVState Convert(LSVStateT value) => (LSVState)value;
        /// <summary>
        /// LSV_STATE_BROKEN goes to row 2 and back, giving true. An unmatched state returns as
        /// LSV_STATE_UNDEFINED from row 0, giving false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(LSVState value, Entry[] entries)
        {
            LSVStateT nativeValue = ConvertWithTable(value, entries);
            return (value == ConvertWithTable(nativeValue, entries)) ? true : false;
        }

        /// <summary>
        /// True when the managed state and its native partner share an integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(LSVState value, Entry[] entries)
        {
            return ((int)value == (int)ConvertWithTable(value, entries)) ? true : false;
        }
        /// <summary>
        /// First match wins; if nothing matches, the result is row 0's native value.
        /// </summary>
        private static LSVStateT ConvertWithTable(LSVState value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].ManagedValue == value)
                    return entries[i].NativeValue;
            }
            return entries[0].NativeValue;
        }
        /// <summary>
        /// Reverse lookup with the same row-0 fallback.
        /// </summary>
        private static LSVState ConvertWithTable(LSVStateT value, Entry[] entries)
        {
            for (int i = 0, loopTo = entries.Length - 1; i <= loopTo; i++)
            {
                if (entries[i].NativeValue == value)
                    return entries[i].ManagedValue;
            }
            return entries[0].ManagedValue;
        }
    }
    /// <summary>
    /// Converter for LSVState; the LSV report constructor uses its Convert.
    /// </summary>
    public class LSVStateConverter
    {
        /// <summary>
        /// Four-row table built by the static constructor before the first use of any static
        /// member.
        /// </summary>
        private static LsvStateTable.Entry[] mEntries;
        public static LSVStateT Convert(LSVState value)
        {
            new LsvStateTable();
            return (LSVStateT)value;
        }

        public static LSVState Convert(LSVStateT value)
        {
            new LsvStateTable();
            return (LSVState)value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoop(LSVState value)
        {
            new LsvStateTable();
            return LsvStateTable.TestLoop(value, mEntries);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestLoopNumber(LSVState value)
        {
            new LsvStateTable();
            return LsvStateTable.TestLoopNumber(value, mEntries);
        }

        /// <summary>
        /// True only for 4, matching the array length below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TestEnumCount(int count)
        {
            return ((4) == count) ? true : false;
        }
        /// <summary>
        /// UNDEFINED in row 0 is the fallback for lookups that miss.
        /// </summary>
        static LSVStateConverter()
        {
            LsvStateTable.Entry[] entries = new LsvStateTable.Entry[4];
            entries[0] = new LsvStateTable.Entry(MPNETAPI.LSVStateT.LSV_STATE_UNDEFINED, LSVState.LSV_STATE_UNDEFINED);
            entries[1] = new LsvStateTable.Entry(MPNETAPI.LSVStateT.LSV_STATE_OK, LSVState.LSV_STATE_OK);
            entries[2] = new LsvStateTable.Entry(MPNETAPI.LSVStateT.LSV_STATE_BROKEN, LSVState.LSV_STATE_BROKEN);
            entries[3] = new LsvStateTable.Entry(MPNETAPI.LSVStateT.LSV_STATE_INVALID, LSVState.LSV_STATE_INVALID);
            mEntries = entries;
        }
    }
    /// <summary>
    /// Holds a line byte together with the old and new LSVState of one state change.
    /// </summary>
    public class LSVChangedStateReport
    {
        private byte mLine;
        private LSVState mStateOld;
        private LSVState mStateNew;
        public LSVChangedStateReport(byte line, LSVState stateOld, LSVState stateNew)
        {
            mLine = line;
            mStateOld = stateOld;
            mStateNew = stateNew;
        }
        /// <summary>
        /// Uses the same raw layout as the NSV report: one byte at offset 0 and 32-bit state
        /// integers at offsets 4 and 8. Each integer is cast to LSVStateT and then numerically cast
        /// to LSVState.
        /// </summary>
        public unsafe LSVChangedStateReport(MPNETAPI.LSVChangedStateReportT* iReport)
        {
            mLine = *(byte*)iReport;
            mStateOld = LSVStateConverter.Convert((MPNETAPI.LSVStateT)(*(int*)((byte*)iReport + 4)));
            mStateNew = LSVStateConverter.Convert((MPNETAPI.LSVStateT)(*(int*)((byte*)iReport + 8)));
        }
        public byte Line
        {
            get
            {
                return mLine;
            }
        }
        public LSVState StateOld
        {
            get
            {
                return mStateOld;
            }
        }
        public LSVState StateNew
        {
            get
            {
                return mStateNew;
            }
        }
    }
}
