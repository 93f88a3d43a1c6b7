/*
 * Gives typed access to raw native memory that holds one-pointer handles, pointer pairs, storage
 * slots and element cursors for datagram objects, plus a few allocation, copy and comparison
 * helpers. Most accessors work on the first 8 bytes of the struct they are handed. Get methods
 * reinterpret that word as the held pointer. Take methods read it and then null it. Move methods
 * pass it from a typed handle into a DatagramBaseHandle and clear the source. Reset methods zero
 * it, and Advance methods step it by one 8-byte element. ReadDatagram hands a buffer to a fixed
 * chain of readers and returns the first object any of them yields. OPC commands always go through
 * DestroyOpcCommand before their 72-byte block is released with delete.
 */
using System.Runtime.CompilerServices;

    internal partial class Module1
    {
        /// <summary>
        /// Placement form: no memory is allocated and _Size is not consulted, so the address
        /// returned is exactly _Where. The caller must already own a block at _Where large enough
        /// for whatever is built there.
        /// </summary>
        internal static unsafe void* @new(ulong _Size, void* _Where)
        {
            return _Where;
        }

        /// <summary>
        /// Returns 2^63 − 1, the same value as long.MaxValue, as a fixed upper bound independent of
        /// any object.
        /// </summary>
        internal static unsafe long GetMaxLong()
        {
            return 9223372036854775807L;
        }

        /// <summary>
        /// Passes self straight to __ExceptionPtrDestroy with no null check of its own. Null
        /// handling, if any, is left entirely to that routine.
        /// </summary>
        internal static unsafe void DestroyExceptionPointer(std.exception_ptr* self)
        {
            Module1.__ExceptionPtrDestroy(self);
        }

        /// <summary>
        /// SpecialName comes from System.Runtime.CompilerServices and sets the special-name flag in
        /// the method's metadata. The method stays an ordinary static method to C# callers.
        /// </summary>
        [SpecialName]
        internal static unsafe std.exception_ptr* MoveExceptionPointer(std.exception_ptr* self, std.exception_ptr* _Rhs)
        {
            // The contents of _Rhs go into self through __ExceptionPtrCopy. This method does not
            // clear _Rhs itself, so after return both objects are handled only as
            // __ExceptionPtrCopy leaves them.
            Module1.__ExceptionPtrCopy(self, _Rhs);
            // Returning the destination pointer lets a caller chain the assignment, as an
            // assignment operator would.
            return self;
        }

        /// <summary>
        /// Copies exactly one signed byte from _Right to _Left. Both pointers must be valid, since
        /// neither is checked.
        /// </summary>
        internal static unsafe void CopyByte(sbyte* _Left, sbyte* _Right)
        {
            *_Left = *_Right;
        }

        internal static unsafe void DisposeEmptyContainer(std._Container_base0* self)
        {
        }

        /// <summary>
        /// Zeros the first 8 bytes of self and returns self. Whatever address that word held is
        /// dropped without being released here.
        /// </summary>
        [SpecialName]
        internal static unsafe std._Container_base12* ResetContainerBase(std._Container_base12* self, std._Container_base12* other)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// A null parent returns early and leaves self exactly as it was, so self must already hold
        /// a meaningful value when this can be called with null.
        /// </summary>
        internal static unsafe void InitIteratorFromContainer(std._Iterator_base12* self, std._Container_base12* _Parent)
        {
            // When the parent is present, its first 8-byte word is copied into self's first word.
            // For example, a parent whose first word is 0x5000 leaves self's first word at 0x5000.
            if (_Parent == null)
                return;
            *(long*)self = (long)*(ulong*)_Parent;
        }

        /// <summary>
        /// The element size is taken as one byte, so the byte count equals the count. For example,
        /// 10 gives 10, and no multiplication can overflow.
        /// </summary>
        internal static unsafe ulong CountToBytes(ulong _Count)
        {
            return _Count;
        }

        /// <summary>
        /// Goes straight to AllocateMemory for every size. AllocateAligned and AllocateCharBuffer
        /// instead send requests of 4096 bytes or more to AllocateLargeBlock.
        /// </summary>
        internal static unsafe void* AllocateBytes(ulong _Bytes)
        {
            return Module1.AllocateMemory(_Bytes);
        }

        /// <summary>
        /// Returns self so the call can be chained like an assignment. Nothing is written through
        /// either pointer here.
        /// </summary>
        [SpecialName]
        internal static unsafe std.ValueHolder* AssignValueHolder(std.ValueHolder* self, std.ValueHolder* other)
        {
            return self;
        }

        /// <summary>
        /// Zeros the first 8 bytes of the seed sequence in place and returns the same pointer for
        /// chaining.
        /// </summary>
        internal static unsafe LORLAFEN.SeedSequenceNumberC* ResetSeedSequence(LORLAFEN.SeedSequenceNumberC* seed)
        {
            *(long*)seed = 0L;
            return seed;
        }

        /// <summary>
        /// Adds a fixed 28590 to the enum's value in unchecked uint arithmetic. For example, a
        /// value of 1 gives 28591 and a value of 15 gives 28605.
        /// </summary>
        internal static unsafe uint IsoTypeToCode(ISO_TextBaseC.ISO_TypeE iValue)
        {
            return (uint) iValue + 28590U;
        }

        /// <summary>
        /// Reads the first 4 bytes of the text object as a signed int and casts it to the enum with
        /// no range check. A stored value that matches no named member is returned as is.
        /// </summary>
        internal static unsafe ISO_TextBaseC.ISO_TypeE ReadIsoType(APP.ISO_TextC* text)
        {
            return (ISO_TextBaseC.ISO_TypeE) *(int*)text;
        }

        /// <summary>
        /// Writes the enum into the same first 4 bytes that ReadIsoType reads. Storing it as uint
        /// and reading it back as int keeps the bit pattern, so a write followed by a read returns
        /// the same enum value.
        /// </summary>
        internal static unsafe void WriteIsoType(APP.ISO_TextC* text, ISO_TextBaseC.ISO_TypeE iValue)
        {
            *(uint*)text = (uint) iValue;
        }

        /// <summary>
        /// Tries ten readers in a fixed order, each given the same buffer and type, and returns the
        /// first non-null result. When more than one reader could produce an object for a type, the
        /// earlier one in this chain decides which object the caller gets.
        /// </summary>
        internal static unsafe APPCIL.Datagram ReadDatagram(DatagramType type, LORLAFEN.SerializerBufferReaderIFC* buffer)
        {
            // First attempt. A null result means this reader produced nothing for the type, and
            // control falls through to the next reader.
            APPCIL.Datagram dtg = Module1.bry(buffer, type);
            if (dtg != null)
                return dtg;
            // Second attempt, reached only when the first reader returned null.
            APPCIL.Datagram opcConfigItemDtg = Module1.brz(buffer, type);
            if (opcConfigItemDtg != null)
                return opcConfigItemDtg;
            // Third attempt, reached only when both earlier readers returned null.
            APPCIL.Datagram configCheckSumDtg = Module1.bsa(buffer, type);
            if (configCheckSumDtg != null)
                return configCheckSumDtg;
            // Fourth attempt in the chain. It runs only if every reader before it returned null.
            APPCIL.Datagram configCheckSumReplyDtg = Module1.bsb(buffer, type);
            if (configCheckSumReplyDtg != null)
                return configCheckSumReplyDtg;
            // Fifth attempt in the chain. It runs only if every reader before it returned null.
            APPCIL.Datagram configRequestDtg = Module1.bsc(buffer, type);
            if (configRequestDtg != null)
                return configRequestDtg;
            // Sixth attempt in the chain. It runs only if every reader before it returned null.
            APPCIL.Datagram versionIDRequestDtg = Module1.bsd(buffer, type);
            if (versionIDRequestDtg != null)
                return versionIDRequestDtg;
            // Seventh attempt in the chain. It runs only if every reader before it returned null.
            APPCIL.Datagram versionIDDtg = Module1.bse(buffer, type);
            if (versionIDDtg != null)
                return versionIDDtg;
            // Eighth attempt in the chain. It runs only if every reader before it returned null.
            APPCIL.Datagram networkConfigDtg = Module1.bsf(buffer, type);
            if (networkConfigDtg != null)
                return networkConfigDtg;
            // Ninth attempt in the chain. It runs only if every reader before it returned null.
            APPCIL.Datagram nameAddrRequestDtg = Module1.bsg(buffer, type);
            if (nameAddrRequestDtg != null)
                return nameAddrRequestDtg;
            // Last reader call. Only if it also returns null does the explicit type check below
            // get a chance.
            APPCIL.Datagram userConfigDtg = Module1.bsh(buffer, type);
            if (userConfigDtg != null)
                return userConfigDtg;
            // NetworkConfigID is handled last, by a freshly constructed NetworkConfigIDDtg. This
            // method reads nothing from the buffer for it.
            if (type == DatagramType.NetworkConfigID)
                return new APPCIL.NetworkConfigIDDtg();
            // Any type that no reader and no explicit branch accepted yields null, so callers must
            // test the result before using it.
            return null;
        }

        /// <summary>
        /// Reads the held pointer without changing the handle, so ownership stays with the handle.
        /// The result may be null if the handle is empty.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateDtgC* GetFsiItemStateDtg(std.FsiItemStateDtgHandle* self)
        {
            return *(APP.APP_FSIItemStateDtgC**)self;
        }

        /// <summary>
        /// Same read as GetFsiItemStateDtg: both return the first word of the handle, so the two
        /// are interchangeable.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateDtgC* GetFsiItemStateDtgRef(std.FsiItemStateDtgHandle* self)
        {
            return *(APP.APP_FSIItemStateDtgC**)self;
        }

        /// <summary>
        /// True when the first words of the two collection cursors differ. For example, 0x1000
        /// against 0x1008 gives true and 0x1000 against 0x1000 gives false. This is the loop
        /// condition for walking from a start cursor to an end cursor.
        /// </summary>
        internal static unsafe bool FsiItemStateCollectionDiffers(std.FsiItemStateCollection* self, std.FsiItemStateCollection* _Right)
        {
            return (int) (*(long*)self == *(long*)_Right ? (byte) 1 : (byte) 0) == 0;
        }

        /// <summary>
        /// The first word is treated as a pointer into an array of element pointers. Each element
        /// slot is 8 bytes, which is why the Advance methods add 8.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateC** GetFsiItemStateList(std.FsiItemStateListHandle* self)
        {
            return *(APP.APP_FSIItemStateC***)self;
        }

        /// <summary>
        /// Sets the cursor to null and returns it for chaining. Nothing the cursor pointed at is
        /// released.
        /// </summary>
        internal static unsafe std.FsiItemStateListHandle* ResetFsiItemStateList(std.FsiItemStateListHandle* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// Reads the handle's pointer without taking it. A later Take or Move on the same handle is
        /// still needed to pass on ownership.
        /// </summary>
        internal static unsafe APP.APP_MonitoringDtgC* GetMonitoringDtg(std.MonitoringDtgHandle* self)
        {
            return *(APP.APP_MonitoringDtgC**)self;
        }

        internal static unsafe APP.APP_MonitoringDtgC* GetMonitoringDtgRef(std.MonitoringDtgHandle* self)
        {
            return *(APP.APP_MonitoringDtgC**)self;
        }

        /// <summary>
        /// Returns the held time datagram pointer, leaving the handle unchanged.
        /// </summary>
        internal static unsafe APP.TimeDtgC* GetTimeDtg(std.TimeDtgHandle* self)
        {
            return *(APP.TimeDtgC**)self;
        }

        internal static unsafe APP.TimeDtgC* GetTimeDtgRef(std.TimeDtgHandle* self)
        {
            return *(APP.TimeDtgC**)self;
        }

        /// <summary>
        /// Reads without transferring ownership, so the handle still holds the command.
        /// ReleaseOpcCommandHandle would still destroy and free it.
        /// </summary>
        internal static unsafe APP.OPCCommandC* GetOpcCommand(std.OpcCommandHandle* self)
        {
            return *(APP.OPCCommandC**)self;
        }

        /// <summary>
        /// A null handle is a no-op. Otherwise the command is torn down with DestroyOpcCommand and
        /// then its 72 bytes are freed. The handle itself is not cleared, so it must not be
        /// released twice.
        /// </summary>
        internal static unsafe void ReleaseOpcCommandHandle(std.OpcCommandHandle* self)
        {
            // The pointer is read once into a local, so the null check and both release steps act
            // on the same value.
            APP.OPCCommandC* ptr = *(APP.OPCCommandC**)self;
            if (ptr == null)
                return;
            // Teardown runs first, while the 72-byte block is still allocated, and only then is
            // the block handed back with delete.
            Module1.DestroyOpcCommand(ptr);
            // The size given to delete is 72, the same figure DeleteOpcCommand and
            // DeleteOpcCommandPointer use, so all three release paths free the command the same
            // way.
            Module1.delete(ptr, 72UL);
        }

        internal static unsafe APP.OPCCommandDtgC* GetOpcCommandDtg(std.OpcCommandDtgHandle* self)
        {
            return *(APP.OPCCommandDtgC**)self;
        }

        internal static unsafe APP.OPCCommandDtgC* GetOpcCommandDtgRef(std.OpcCommandDtgHandle* self)
        {
            return *(APP.OPCCommandDtgC**)self;
        }

        /// <summary>
        /// Reads the held checksum datagram pointer; the handle keeps ownership.
        /// </summary>
        internal static unsafe APP.OPCCfgChecksumDtgC* GetOpcCfgChecksumDtg(std.OpcCfgChecksumHandle* self)
        {
            return *(APP.OPCCfgChecksumDtgC**)self;
        }

        internal static unsafe APP.OPCCfgChecksumDtgC* GetOpcCfgChecksumDtgRef(std.OpcCfgChecksumHandle* self)
        {
            return *(APP.OPCCfgChecksumDtgC**)self;
        }

        internal static unsafe APP.OPCControlDtgC* GetOpcControlDtg(std.OpcControlDtgHandle* self)
        {
            return *(APP.OPCControlDtgC**)self;
        }

        internal static unsafe APP.OPCControlDtgC* GetOpcControlDtgRef(std.OpcControlDtgHandle* self)
        {
            return *(APP.OPCControlDtgC**)self;
        }

        internal static unsafe APP.OPCItemTypeDtgC* GetOpcItemTypeDtg(std.OpcItemTypeDtgHandle* self)
        {
            return *(APP.OPCItemTypeDtgC**)self;
        }

        internal static unsafe APP.OPCItemTypeDtgC* GetOpcItemTypeDtgRef(std.OpcItemTypeDtgHandle* self)
        {
            return *(APP.OPCItemTypeDtgC**)self;
        }

        /// <summary>
        /// Same first-word comparison as FsiItemStateCollectionDiffers, here for OPC item type
        /// cursors. It is the exact negation of OpcItemTypeCollectionEquals.
        /// </summary>
        internal static unsafe bool OpcItemTypeCollectionDiffers(std.OpcItemTypeCollection* self, std.OpcItemTypeCollection* _Right)
        {
            return (int) (*(long*)self == *(long*)_Right ? (byte) 1 : (byte) 0) == 0;
        }

        internal static unsafe APP.OPCItemTypeC** GetOpcItemTypeList(std.OpcItemTypeListHandle* self)
        {
            return *(APP.OPCItemTypeC***)self;
        }

        internal static unsafe std.OpcItemTypeListHandle* ResetOpcItemTypeList(std.OpcItemTypeListHandle* self)
        {
            *(long*)self = 0L;
            return self;
        }

        internal static unsafe APP.OPCItemDtgC* GetOpcItemDtg(std.OpcItemDtgHandle* self)
        {
            return *(APP.OPCItemDtgC**)self;
        }

        internal static unsafe APP.OPCItemDtgC* GetOpcItemDtgRef(std.OpcItemDtgHandle* self)
        {
            return *(APP.OPCItemDtgC**)self;
        }

        /// <summary>
        /// Negation of OpcItemCollectionEquals: cursors at different addresses report true.
        /// </summary>
        internal static unsafe bool OpcItemCollectionDiffers(std.OpcItemCollection* self, std.OpcItemCollection* _Right)
        {
            return (int) (*(long*)self == *(long*)_Right ? (byte) 1 : (byte) 0) == 0;
        }

        internal static unsafe APP.OPCItemC** GetOpcItemList(std.OpcItemListHandle* self)
        {
            return *(APP.OPCItemC***)self;
        }

        internal static unsafe std.OpcItemListHandle* ResetOpcItemList(std.OpcItemListHandle* self)
        {
            *(long*)self = 0L;
            return self;
        }

        internal static unsafe APP.RemoteCounterDtgC* GetRemoteCounterDtg(std.RemoteCounterDtgHandle* self)
        {
            return *(APP.RemoteCounterDtgC**)self;
        }

        internal static unsafe APP.RemoteCounterDtgC* GetRemoteCounterDtgRef(std.RemoteCounterDtgHandle* self)
        {
            return *(APP.RemoteCounterDtgC**)self;
        }

        /// <summary>
        /// First-word inequality test for state data cursors, used to decide whether a walk has
        /// reached its end cursor.
        /// </summary>
        internal static unsafe bool StateDataCollectionDiffers(std.StateDataCollection* self, std.StateDataCollection* _Right)
        {
            return (int) (*(long*)self == *(long*)_Right ? (byte) 1 : (byte) 0) == 0;
        }

        internal static unsafe APP.StateDataC** GetStateDataList(std.StateDataListHandle* self)
        {
            return *(APP.StateDataC***)self;
        }

        internal static unsafe std.StateDataListHandle* ResetStateDataList(std.StateDataListHandle* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// First-word inequality test for counter data cursors.
        /// </summary>
        internal static unsafe bool CounterDataCollectionDiffers(std.CounterDataCollection* self, std.CounterDataCollection* _Right)
        {
            return (int) (*(long*)self == *(long*)_Right ? (byte) 1 : (byte) 0) == 0;
        }

        internal static unsafe APP.CounterDataC** GetCounterDataList(std.CounterDataListHandle* self)
        {
            return *(APP.CounterDataC***)self;
        }

        internal static unsafe std.CounterDataListHandle* ResetCounterDataList(std.CounterDataListHandle* self)
        {
            *(long*)self = 0L;
            return self;
        }

        internal static unsafe APP.RemoteReportDtgC* GetRemoteReportDtg(std.RemoteReportDtgHandle* self)
        {
            return *(APP.RemoteReportDtgC**)self;
        }

        internal static unsafe APP.RemoteReportDtgC* GetRemoteReportDtgRef(std.RemoteReportDtgHandle* self)
        {
            return *(APP.RemoteReportDtgC**)self;
        }

        /// <summary>
        /// First-word inequality test for report data cursors.
        /// </summary>
        internal static unsafe bool ReportDataCollectionDiffers(std.ReportDataCollection* self, std.ReportDataCollection* _Right)
        {
            return (int) (*(long*)self == *(long*)_Right ? (byte) 1 : (byte) 0) == 0;
        }

        internal static unsafe APP.ReportDataC** GetReportDataList(std.ReportDataListHandle* self)
        {
            return *(APP.ReportDataC***)self;
        }

        internal static unsafe std.ReportDataListHandle* ResetReportDataList(std.ReportDataListHandle* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// Returns the base-typed pointer stored by one of the Move…IntoHandle methods, without
        /// clearing it.
        /// </summary>
        internal static unsafe APP.DatagramBaseC* GetDatagramBase(std.DatagramBaseHandle* self)
        {
            return *(APP.DatagramBaseC**)self;
        }

        internal static unsafe void DisposeString(std.fi* self)
        {
        }

        internal static unsafe void DisposeSecondString(std.fm* self)
        {
        }

        internal static unsafe void DisposeStringValue(std.StringValue* self)
        {
        }

        /// <summary>
        /// Reinterprets the same address as a DatagramHeaderC, so the header is read from offset 0
        /// of the passed struct.
        /// </summary>
        internal static unsafe APP.DatagramHeaderC* GetDatagramHeader(std.fr* self)
        {
            return (APP.DatagramHeaderC*) self;
        }

        /// <summary>
        /// The stored datagram pointer sits at offset 0 of the pair, so the value view is the
        /// pair's own address.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateDtgC** GetFsiItemStatePairValue(std.FsiItemStateDtgPair* self)
        {
            return (APP.APP_FSIItemStateDtgC**) self;
        }

        /// <summary>
        /// Returns the same address as GetFsiItemStatePairValue. The deleter view and the value
        /// view overlap at offset 0.
        /// </summary>
        internal static unsafe std.FsiItemStateDtgDeleter* GetFsiItemStatePairDeleter(std.FsiItemStateDtgPair* self)
        {
            return (std.FsiItemStateDtgDeleter*) self;
        }

        /// <summary>
        /// True only when both cursors hold the same address in their first word. The result is
        /// always the opposite of FsiItemStateCollectionDiffers for the same pair.
        /// </summary>
        internal static unsafe bool FsiItemStateCollectionEquals(std.FsiItemStateCollection* self, std.FsiItemStateCollection* _Right)
        {
            return *(long*)self == *(long*)_Right ? (byte) 1 != 0 : (byte) 0 != 0;
        }

        /// <summary>
        /// Exposes the cursor's current position as a pointer to an element slot; dereferencing it
        /// yields one element pointer.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateC** GetFsiItemStateCollectionPointer(std.FsiItemStateCollection* self)
        {
            return *(APP.APP_FSIItemStateC***)self;
        }

        /// <summary>
        /// Clears the cursor to null without releasing anything it pointed at.
        /// </summary>
        internal static unsafe std.FsiItemStateCollection* ResetFsiItemStateCollection(std.FsiItemStateCollection* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// Adds 8 bytes, one pointer slot, to the cursor, for example 0x2000 to 0x2008. No end
        /// check is made, so the caller must compare against the end cursor before dereferencing.
        /// </summary>
        internal static unsafe std.FsiItemStateListHandle* AdvanceFsiItemStateList(std.FsiItemStateListHandle* self)
        {
            *(long*)self += 8L;
            return self;
        }

        /// <summary>
        /// Offset-0 view of the monitoring pair as a pointer to its stored datagram pointer.
        /// </summary>
        internal static unsafe APP.APP_MonitoringDtgC** GetMonitoringPairValue(std.MonitoringDtgPair* self)
        {
            return (APP.APP_MonitoringDtgC**) self;
        }

        /// <summary>
        /// Same address as GetMonitoringPairValue, viewed as the deleter.
        /// </summary>
        internal static unsafe std.MonitoringDtgDeleter* GetMonitoringPairDeleter(std.MonitoringDtgPair* self)
        {
            return (std.MonitoringDtgDeleter*) self;
        }

        internal static unsafe APP.TimeDtgC** GetTimePairValue(std.TimeDtgPair* self)
        {
            return (APP.TimeDtgC**) self;
        }

        internal static unsafe std.TimeDtgDeleter* GetTimePairDeleter(std.TimeDtgPair* self)
        {
            return (std.TimeDtgDeleter*) self;
        }

        /// <summary>
        /// The deleter view of the command pair is the pair's own address.
        /// </summary>
        internal static unsafe std.OpcCommandDeleter* GetOpcCommandPairDeleter(std.OpcCommandPair* self)
        {
            return (std.OpcCommandDeleter*) self;
        }

        /// <summary>
        /// Same read as GetOpcCommand. The handle keeps the command.
        /// </summary>
        internal static unsafe APP.OPCCommandC* GetOpcCommandRef(std.OpcCommandHandle* self)
        {
            return *(APP.OPCCommandC**)self;
        }

        /// <summary>
        /// Releases the pointer passed in rather than anything read from self. A null pointer
        /// returns at once, so an empty slot can be passed safely.
        /// </summary>
        internal static unsafe void DeleteOpcCommandPointer(std.OpcCommandDeleter* self, APP.OPCCommandC* _Ptr)
        {
            if (_Ptr == null)
                return;
            // Same destroy-then-free order as ReleaseOpcCommandHandle, so the object's teardown
            // runs before its 72 bytes are returned.
            Module1.DestroyOpcCommand(_Ptr);
            Module1.delete(_Ptr, 72UL);
        }

        internal static unsafe APP.OPCCommandDtgC** GetOpcCommandDtgPairValue(std.OpcCommandDtgPair* self)
        {
            return (APP.OPCCommandDtgC**) self;
        }

        internal static unsafe std.OpcCommandDtgDeleter* GetOpcCommandDtgPairDeleter(std.OpcCommandDtgPair* self)
        {
            return (std.OpcCommandDtgDeleter*) self;
        }

        internal static unsafe APP.OPCCfgChecksumDtgC** GetOpcCfgChecksumPairValue(std.OpcCfgChecksumPair* self)
        {
            return (APP.OPCCfgChecksumDtgC**) self;
        }

        internal static unsafe std.OpcCfgChecksumDeleter* GetOpcCfgChecksumPairDeleter(std.OpcCfgChecksumPair* self)
        {
            return (std.OpcCfgChecksumDeleter*) self;
        }

        internal static unsafe APP.OPCControlDtgC** GetOpcControlPairValue(std.OpcControlDtgPair* self)
        {
            return (APP.OPCControlDtgC**) self;
        }

        internal static unsafe std.OpcControlDtgDeleter* GetOpcControlPairDeleter(std.OpcControlDtgPair* self)
        {
            return (std.OpcControlDtgDeleter*) self;
        }

        internal static unsafe APP.OPCItemTypeDtgC** GetOpcItemTypePairValue(std.OpcItemTypeDtgPair* self)
        {
            return (APP.OPCItemTypeDtgC**) self;
        }

        internal static unsafe std.OpcItemTypeDtgDeleter* GetOpcItemTypePairDeleter(std.OpcItemTypeDtgPair* self)
        {
            return (std.OpcItemTypeDtgDeleter*) self;
        }

        /// <summary>
        /// Equality of the two cursors' first words, the inverse of OpcItemTypeCollectionDiffers.
        /// </summary>
        internal static unsafe bool OpcItemTypeCollectionEquals(std.OpcItemTypeCollection* self, std.OpcItemTypeCollection* _Right)
        {
            return *(long*)self == *(long*)_Right ? (byte) 1 != 0 : (byte) 0 != 0;
        }

        internal static unsafe APP.OPCItemTypeC** GetOpcItemTypeCollectionPointer(std.OpcItemTypeCollection* self)
        {
            return *(APP.OPCItemTypeC***)self;
        }

        internal static unsafe std.OpcItemTypeCollection* ResetOpcItemTypeCollection(std.OpcItemTypeCollection* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// Steps the list cursor by one 8-byte element pointer. The caller must stop at the end
        /// cursor.
        /// </summary>
        internal static unsafe std.OpcItemTypeListHandle* AdvanceOpcItemTypeList(std.OpcItemTypeListHandle* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe APP.OPCItemDtgC** GetOpcItemPairValue(std.OpcItemDtgPair* self)
        {
            return (APP.OPCItemDtgC**) self;
        }

        internal static unsafe std.OpcItemDtgDeleter* GetOpcItemPairDeleter(std.OpcItemDtgPair* self)
        {
            return (std.OpcItemDtgDeleter*) self;
        }

        /// <summary>
        /// Equality of two OPC item cursors by address.
        /// </summary>
        internal static unsafe bool OpcItemCollectionEquals(std.OpcItemCollection* self, std.OpcItemCollection* _Right)
        {
            return *(long*)self == *(long*)_Right ? (byte) 1 != 0 : (byte) 0 != 0;
        }

        internal static unsafe APP.OPCItemC** GetOpcItemCollectionPointer(std.OpcItemCollection* self)
        {
            return *(APP.OPCItemC***)self;
        }

        internal static unsafe std.OpcItemCollection* ResetOpcItemCollection(std.OpcItemCollection* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// Moves the OPC item list cursor on by one 8-byte slot with no bound check.
        /// </summary>
        internal static unsafe std.OpcItemListHandle* AdvanceOpcItemList(std.OpcItemListHandle* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe APP.RemoteCounterDtgC** GetRemoteCounterPairValue(std.RemoteCounterDtgPair* self)
        {
            return (APP.RemoteCounterDtgC**) self;
        }

        internal static unsafe std.RemoteCounterDtgDeleter* GetRemoteCounterPairDeleter(std.RemoteCounterDtgPair* self)
        {
            return (std.RemoteCounterDtgDeleter*) self;
        }

        /// <summary>
        /// Address equality for state data cursors.
        /// </summary>
        internal static unsafe bool StateDataCollectionEquals(std.StateDataCollection* self, std.StateDataCollection* _Right)
        {
            return *(long*)self == *(long*)_Right ? (byte) 1 != 0 : (byte) 0 != 0;
        }

        internal static unsafe APP.StateDataC** GetStateDataCollectionPointer(std.StateDataCollection* self)
        {
            return *(APP.StateDataC***)self;
        }

        internal static unsafe std.StateDataCollection* ResetStateDataCollection(std.StateDataCollection* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// One-slot step for the state data list cursor.
        /// </summary>
        internal static unsafe std.StateDataListHandle* AdvanceStateDataList(std.StateDataListHandle* self)
        {
            *(long*)self += 8L;
            return self;
        }

        /// <summary>
        /// Address equality for counter data cursors.
        /// </summary>
        internal static unsafe bool CounterDataCollectionEquals(std.CounterDataCollection* self, std.CounterDataCollection* _Right)
        {
            return *(long*)self == *(long*)_Right ? (byte) 1 != 0 : (byte) 0 != 0;
        }

        internal static unsafe APP.CounterDataC** GetCounterDataCollectionPointer(std.CounterDataCollection* self)
        {
            return *(APP.CounterDataC***)self;
        }

        internal static unsafe std.CounterDataCollection* ResetCounterDataCollection(std.CounterDataCollection* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// One-slot step for the counter data list cursor.
        /// </summary>
        internal static unsafe std.CounterDataListHandle* AdvanceCounterDataList(std.CounterDataListHandle* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe APP.RemoteReportDtgC** GetRemoteReportPairValue(std.RemoteReportDtgPair* self)
        {
            return (APP.RemoteReportDtgC**) self;
        }

        internal static unsafe std.RemoteReportDtgDeleter* GetRemoteReportPairDeleter(std.RemoteReportDtgPair* self)
        {
            return (std.RemoteReportDtgDeleter*) self;
        }

        internal static unsafe std.DatagramBaseDeleter* GetDatagramBasePairDeleter(std.DatagramBasePair* self)
        {
            return (std.DatagramBaseDeleter*) self;
        }

        /// <summary>
        /// Address equality for report data cursors.
        /// </summary>
        internal static unsafe bool ReportDataCollectionEquals(std.ReportDataCollection* self, std.ReportDataCollection* _Right)
        {
            return *(long*)self == *(long*)_Right ? (byte) 1 != 0 : (byte) 0 != 0;
        }

        internal static unsafe APP.ReportDataC** GetReportDataCollectionPointer(std.ReportDataCollection* self)
        {
            return *(APP.ReportDataC***)self;
        }

        internal static unsafe std.ReportDataCollection* ResetReportDataCollection(std.ReportDataCollection* self)
        {
            *(long*)self = 0L;
            return self;
        }

        /// <summary>
        /// One-slot step for the report data list cursor.
        /// </summary>
        internal static unsafe std.ReportDataListHandle* AdvanceReportDataList(std.ReportDataListHandle* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe void DisposeStringBuffer(std.StringValue._Bxty* self)
        {
        }

        /// <summary>
        /// Returns self after the copy-style call. No bytes are written, so the allocator has no
        /// copied state.
        /// </summary>
        internal static unsafe std.CharAllocator* CopyCharAllocator(std.CharAllocator* self, std.CharAllocator* _Al)
        {
            return self;
        }

        /// <summary>
        /// Same address viewed as a StringValue, meaning the string value starts at offset 0.
        /// </summary>
        internal static unsafe std.StringValue* GetStringValue(std.fi* self)
        {
            return (std.StringValue*) self;
        }

        internal static unsafe std.StringValue* GetStringValueConst(std.fi* self)
        {
            return (std.StringValue*) self;
        }

        /// <summary>
        /// The allocator view is also the object's own address, so it overlaps the StringValue view
        /// from GetStringValue.
        /// </summary>
        internal static unsafe std.CharAllocator* GetStringAllocator(std.fi* self)
        {
            return (std.CharAllocator*) self;
        }

        internal static unsafe std.CharAllocator* GetStringAllocatorConst(std.fi* self)
        {
            return (std.CharAllocator*) self;
        }

        internal static unsafe void FreeStringProxy(std.fi* self)
        {
        }

        /// <summary>
        /// A fixed bound of 2^63 − 1, whatever self points at. It is half of GetMaxAllocCount's
        /// ulong.MaxValue.
        /// </summary>
        internal static unsafe ulong GetMaxSize(std.cy* self)
        {
            return 9223372036854775807UL;
        }

        /// <summary>
        /// Returns the pointer to the larger value, and on a tie returns _Left. For example, 5 and
        /// 5 give _Left, and 3 and 9 give _Right.
        /// </summary>
        internal static unsafe ulong* MaxUlongPtr(ulong* _Left, ulong* _Right)
        {
            return *_Left < *_Right ? _Right : _Left;
        }

        /// <summary>
        /// Same read as GetDatagramBase; the handle keeps its pointer.
        /// </summary>
        internal static unsafe APP.DatagramBaseC* GetDatagramBaseRef(std.DatagramBaseHandle* self)
        {
            return *(APP.DatagramBaseC**)self;
        }

        /// <summary>
        /// Requests of 4096 bytes or more go through AllocateLargeBlock. Smaller requests go to
        /// AllocateMemory. A count of zero allocates nothing and returns null, so callers must not
        /// dereference the result for an empty request.
        /// </summary>
        internal static unsafe sbyte* AllocateCharBuffer(std.CharAllocator* self, ulong _Count)
        {
            // The comparison is inclusive, so a request of exactly 4096 bytes already takes the
            // large-block path. A request of 4095 bytes goes to AllocateMemory.
            if (_Count >= 4096UL)
            {
                return (sbyte*) Module1.AllocateLargeBlock(_Count);
            }

            if (_Count != 0UL)
            {
                return (sbyte*) Module1.AllocateMemory(_Count);
            }

            return null;
        }

        /// <summary>
        /// Always runs DestroyOpcCommand on the command. Bit 0 of flags decides whether the 72-byte
        /// block is also freed. With flags 0 the object is only torn down, so its storage can be
        /// reused or freed by its owner. With flags 1 the pointer must not be used after return.
        /// </summary>
        internal static unsafe void* DeleteOpcCommand(APP.OPCCommandC* command, uint flags)
        {
            Module1.DestroyOpcCommand(command);
            if ((flags & 1) != 0)
                Module1.delete(command, 72UL);
            // The returned address always equals the argument, including after the block has been
            // freed with flags 1.
            return command;
        }

        /// <summary>
        /// Offset-0 view of the storage slot as a pointer to the stored datagram pointer, matching
        /// the pair accessors.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateDtgC** GetFsiItemStateStorageValue(std.FsiItemStateDtgStorage* self)
        {
            return (APP.APP_FSIItemStateDtgC**) self;
        }

        internal static unsafe std.FsiItemStateDtgDeleter* GetFsiItemStateStorageDeleter(std.FsiItemStateDtgStorage* self)
        {
            return (std.FsiItemStateDtgDeleter*) self;
        }

        internal static unsafe void CheckFsiItemStateCollectionCompat(std.FsiItemStateCollection* self, std.FsiItemStateCollection* _Right)
        {
        }

        /// <summary>
        /// Advances the collection cursor by one 8-byte element. It mirrors AdvanceFsiItemStateList
        /// for the collection type.
        /// </summary>
        internal static unsafe std.FsiItemStateCollection* AdvanceFsiItemStateCollection(std.FsiItemStateCollection* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe APP.APP_MonitoringDtgC** GetMonitoringStorageValue(std.MonitoringDtgStorage* self)
        {
            return (APP.APP_MonitoringDtgC**) self;
        }

        internal static unsafe std.MonitoringDtgDeleter* GetMonitoringStorageDeleter(std.MonitoringDtgStorage* self)
        {
            return (std.MonitoringDtgDeleter*) self;
        }

        /// <summary>
        /// The time storage's value sits at its own address.
        /// </summary>
        internal static unsafe APP.TimeDtgC** GetTimeStorageValue(std.TimeDtgStorage* self)
        {
            return (APP.TimeDtgC**) self;
        }

        internal static unsafe std.TimeDtgDeleter* GetTimeStorageDeleter(std.TimeDtgStorage* self)
        {
            return (std.TimeDtgDeleter*) self;
        }

        /// <summary>
        /// Deleter view of the command storage, overlapping GetOpcCommandStorageValue at offset 0.
        /// </summary>
        internal static unsafe std.OpcCommandDeleter* GetOpcCommandStorageDeleter(std.OpcCommandStorage* self)
        {
            return (std.OpcCommandDeleter*) self;
        }

        internal static unsafe APP.OPCCommandC** GetOpcCommandPairValue(std.OpcCommandPair* self)
        {
            return (APP.OPCCommandC**) self;
        }

        internal static unsafe APP.OPCCommandDtgC** GetOpcCommandDtgStorageValue(std.OpcCommandDtgStorage* self)
        {
            return (APP.OPCCommandDtgC**) self;
        }

        internal static unsafe std.OpcCommandDtgDeleter* GetOpcCommandDtgStorageDeleter(std.OpcCommandDtgStorage* self)
        {
            return (std.OpcCommandDtgDeleter*) self;
        }

        internal static unsafe APP.OPCCfgChecksumDtgC** GetOpcCfgChecksumStorageValue(std.OpcCfgChecksumStorage* self)
        {
            return (APP.OPCCfgChecksumDtgC**) self;
        }

        internal static unsafe std.OpcCfgChecksumDeleter* GetOpcCfgChecksumStorageDeleter(std.OpcCfgChecksumStorage* self)
        {
            return (std.OpcCfgChecksumDeleter*) self;
        }

        internal static unsafe APP.OPCControlDtgC** GetOpcControlStorageValue(std.OpcControlDtgStorage* self)
        {
            return (APP.OPCControlDtgC**) self;
        }

        internal static unsafe std.OpcControlDtgDeleter* GetOpcControlStorageDeleter(std.OpcControlDtgStorage* self)
        {
            return (std.OpcControlDtgDeleter*) self;
        }

        internal static unsafe APP.OPCItemTypeDtgC** GetOpcItemTypeStorageValue(std.OpcItemTypeDtgStorage* self)
        {
            return (APP.OPCItemTypeDtgC**) self;
        }

        internal static unsafe std.OpcItemTypeDtgDeleter* GetOpcItemTypeStorageDeleter(std.OpcItemTypeDtgStorage* self)
        {
            return (std.OpcItemTypeDtgDeleter*) self;
        }

        internal static unsafe void CheckOpcItemTypeCollectionCompat(std.OpcItemTypeCollection* self, std.OpcItemTypeCollection* _Right)
        {
        }

        /// <summary>
        /// One 8-byte step of the OPC item type collection cursor.
        /// </summary>
        internal static unsafe std.OpcItemTypeCollection* AdvanceOpcItemTypeCollection(std.OpcItemTypeCollection* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe APP.OPCItemDtgC** GetOpcItemStorageValue(std.OpcItemDtgStorage* self)
        {
            return (APP.OPCItemDtgC**) self;
        }

        internal static unsafe std.OpcItemDtgDeleter* GetOpcItemStorageDeleter(std.OpcItemDtgStorage* self)
        {
            return (std.OpcItemDtgDeleter*) self;
        }

        internal static unsafe void CheckOpcItemCollectionCompat(std.OpcItemCollection* self, std.OpcItemCollection* _Right)
        {
        }

        /// <summary>
        /// One 8-byte step of the OPC item collection cursor.
        /// </summary>
        internal static unsafe std.OpcItemCollection* AdvanceOpcItemCollection(std.OpcItemCollection* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe APP.RemoteCounterDtgC** GetRemoteCounterStorageValue(std.RemoteCounterDtgStorage* self)
        {
            return (APP.RemoteCounterDtgC**) self;
        }

        internal static unsafe std.RemoteCounterDtgDeleter* GetRemoteCounterStorageDeleter(std.RemoteCounterDtgStorage* self)
        {
            return (std.RemoteCounterDtgDeleter*) self;
        }

        internal static unsafe void CheckStateDataCollectionCompat(std.StateDataCollection* self, std.StateDataCollection* _Right)
        {
        }

        /// <summary>
        /// One 8-byte step of the state data collection cursor.
        /// </summary>
        internal static unsafe std.StateDataCollection* AdvanceStateDataCollection(std.StateDataCollection* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe void CheckCounterDataCollectionCompat(std.CounterDataCollection* self, std.CounterDataCollection* _Right)
        {
        }

        /// <summary>
        /// One 8-byte step of the counter data collection cursor.
        /// </summary>
        internal static unsafe std.CounterDataCollection* AdvanceCounterDataCollection(std.CounterDataCollection* self)
        {
            *(long*)self += 8L;
            return self;
        }

        internal static unsafe APP.RemoteReportDtgC** GetRemoteReportStorageValue(std.RemoteReportDtgStorage* self)
        {
            return (APP.RemoteReportDtgC**) self;
        }

        internal static unsafe std.RemoteReportDtgDeleter* GetRemoteReportStorageDeleter(std.RemoteReportDtgStorage* self)
        {
            return (std.RemoteReportDtgDeleter*) self;
        }

        internal static unsafe std.DatagramBaseDeleter* GetDatagramBaseStorageDeleter(std.DatagramBaseStorage* self)
        {
            return (std.DatagramBaseDeleter*) self;
        }

        /// <summary>
        /// The base datagram pointer is stored at offset 0 of the pair. This is the same word the
        /// InitDatagramBaseFrom… methods write.
        /// </summary>
        internal static unsafe APP.DatagramBaseC** GetDatagramBasePairValue(std.DatagramBasePair* self)
        {
            return (APP.DatagramBaseC**) self;
        }

        internal static unsafe void CheckReportDataCollectionCompat(std.ReportDataCollection* self, std.ReportDataCollection* _Right)
        {
        }

        /// <summary>
        /// One 8-byte step of the report data collection cursor.
        /// </summary>
        internal static unsafe std.ReportDataCollection* AdvanceReportDataCollection(std.ReportDataCollection* self)
        {
            *(long*)self += 8L;
            return self;
        }

        /// <summary>
        /// Same reinterpretation as GetStringValue, for the second string type.
        /// </summary>
        internal static unsafe std.StringValue* GetSecondStringValue(std.fm* self)
        {
            return (std.StringValue*) self;
        }

        internal static unsafe std.StringValue* GetSecondStringValueConst(std.fm* self)
        {
            return (std.StringValue*) self;
        }

        internal static unsafe std.CharAllocator* GetSecondStringAllocator(std.fm* self)
        {
            return (std.CharAllocator*) self;
        }

        internal static unsafe std.CharAllocator* GetSecondStringAllocatorConst(std.fm* self)
        {
            return (std.CharAllocator*) self;
        }

        /// <summary>
        /// Reports ulong.MaxValue as the element limit for any allocator.
        /// </summary>
        internal static unsafe ulong GetMaxAllocCount(std.CharAllocator* allocator)
        {
            return ulong.MaxValue;
        }

        /// <summary>
        /// Offset-0 view of the command storage as a pointer to its command pointer.
        /// </summary>
        internal static unsafe APP.OPCCommandC** GetOpcCommandStorageValue(std.OpcCommandStorage* self)
        {
            return (APP.OPCCommandC**) self;
        }

        internal static unsafe APP.DatagramBaseC** GetDatagramBaseStorageValue(std.DatagramBaseStorage* self)
        {
            return (APP.DatagramBaseC**) self;
        }

        /// <summary>
        /// Ownership passes from the typed handle to the base handle. The source is nulled, and
        /// whatever self held before is overwritten without being released, so self should be empty
        /// first.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveRemoteReportDtgIntoHandle(std.DatagramBaseHandle* self, std.RemoteReportDtgHandle* _Right)
        {
            // The pointer is saved before the source is cleared. If self and _Right are the same
            // word, the final store writes the pointer back, so the handle keeps it.
            APP.RemoteReportDtgC* ptr = *(APP.RemoteReportDtgC**)_Right;
            *(APP.RemoteReportDtgC**)_Right = null;
            *(APP.RemoteReportDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Same take-then-store transfer for a counter datagram. _Right ends up null and self holds
        /// the pointer.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveRemoteCounterDtgIntoHandle(std.DatagramBaseHandle* self, std.RemoteCounterDtgHandle* _Right)
        {
            APP.RemoteCounterDtgC* ptr = *(APP.RemoteCounterDtgC**)_Right;
            *(APP.RemoteCounterDtgC**)_Right = null;
            *(APP.RemoteCounterDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Transfers an OPC item datagram pointer into the base handle and empties the source
        /// handle.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveOpcItemDtgIntoHandle(std.DatagramBaseHandle* self, std.OpcItemDtgHandle* _Right)
        {
            APP.OPCItemDtgC* ptr = *(APP.OPCItemDtgC**)_Right;
            *(APP.OPCItemDtgC**)_Right = null;
            *(APP.OPCItemDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Returns the pointer to the smaller value, and on a tie returns _Left. For example, 7 and
        /// 3 give _Right, and 4 and 4 give _Left.
        /// </summary>
        internal static unsafe ulong* MinUlongPtr(ulong* _Left, ulong* _Right)
        {
            return *_Right < *_Left ? _Right : _Left;
        }

        /// <summary>
        /// Transfers an OPC item type datagram pointer into the base handle and empties the source.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveOpcItemTypeDtgIntoHandle(std.DatagramBaseHandle* self, std.OpcItemTypeDtgHandle* _Right)
        {
            APP.OPCItemTypeDtgC* ptr = *(APP.OPCItemTypeDtgC**)_Right;
            *(APP.OPCItemTypeDtgC**)_Right = null;
            *(APP.OPCItemTypeDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Transfers an OPC control datagram pointer into the base handle and empties the source.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveOpcControlDtgIntoHandle(std.DatagramBaseHandle* self, std.OpcControlDtgHandle* _Right)
        {
            APP.OPCControlDtgC* ptr = *(APP.OPCControlDtgC**)_Right;
            *(APP.OPCControlDtgC**)_Right = null;
            *(APP.OPCControlDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Transfers a checksum datagram pointer into the base handle and empties the source.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveOpcCfgChecksumDtgIntoHandle(std.DatagramBaseHandle* self, std.OpcCfgChecksumHandle* _Right)
        {
            APP.OPCCfgChecksumDtgC* ptr = *(APP.OPCCfgChecksumDtgC**)_Right;
            *(APP.OPCCfgChecksumDtgC**)_Right = null;
            *(APP.OPCCfgChecksumDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Stores _Ptr directly. A command already held is overwritten without DestroyOpcCommand or
        /// delete, so the handle should be empty or already released first.
        /// </summary>
        internal static unsafe std.OpcCommandHandle* SetOpcCommandHandle(std.OpcCommandHandle* self, APP.OPCCommandC* _Ptr)
        {
            *(APP.OPCCommandC**)self = _Ptr;
            return self;
        }

        /// <summary>
        /// Transfers an OPC command datagram pointer into the base handle and empties the source.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveOpcCommandDtgIntoHandle(std.DatagramBaseHandle* self, std.OpcCommandDtgHandle* _Right)
        {
            APP.OPCCommandDtgC* ptr = *(APP.OPCCommandDtgC**)_Right;
            *(APP.OPCCommandDtgC**)_Right = null;
            *(APP.OPCCommandDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Transfers a time datagram pointer into the base handle and empties the source.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveTimeDtgIntoHandle(std.DatagramBaseHandle* self, std.TimeDtgHandle* _Right)
        {
            APP.TimeDtgC* ptr = *(APP.TimeDtgC**)_Right;
            *(APP.TimeDtgC**)_Right = null;
            *(APP.TimeDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Transfers a monitoring datagram pointer into the base handle and empties the source.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveMonitoringDtgIntoHandle(std.DatagramBaseHandle* self, std.MonitoringDtgHandle* _Right)
        {
            APP.APP_MonitoringDtgC* ptr = *(APP.APP_MonitoringDtgC**)_Right;
            *(APP.APP_MonitoringDtgC**)_Right = null;
            *(APP.APP_MonitoringDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Transfers an FSI item state datagram pointer into the base handle and empties the
        /// source.
        /// </summary>
        internal static unsafe std.DatagramBaseHandle* MoveFsiItemStateDtgIntoHandle(std.DatagramBaseHandle* self, std.FsiItemStateDtgHandle* _Right)
        {
            APP.APP_FSIItemStateDtgC* ptr = *(APP.APP_FSIItemStateDtgC**)_Right;
            *(APP.APP_FSIItemStateDtgC**)_Right = null;
            *(APP.APP_FSIItemStateDtgC**)self = ptr;
            return self;
        }

        /// <summary>
        /// Identity: returns the same byte pointer unchanged.
        /// </summary>
        internal static unsafe sbyte* ToSbytePtr(sbyte* _Ptr)
        {
            return _Ptr;
        }

        internal static unsafe sbyte** ToSbytePtrPtr(sbyte** _Val)
        {
            return _Val;
        }

        internal static unsafe void DestroyCharPointer(std.CharAllocator* allocator, sbyte** _Ptr)
        {
        }

        /// <summary>
        /// Copies the pointer value, not the characters it points to, so both slots then refer to
        /// the same buffer.
        /// </summary>
        internal static unsafe void ConstructCharPointer(std.CharAllocator* allocator, sbyte** _Ptr, sbyte** value)
        {
            *_Ptr = *value;
        }

        /// <summary>
        /// Same size rule as AllocateCharBuffer. Zero bytes give null with no allocator call, 1 to
        /// 4095 bytes use AllocateMemory, and 4096 or more use AllocateLargeBlock.
        /// </summary>
        internal static unsafe void* AllocateAligned(ulong _Bytes)
        {
            if (_Bytes >= 4096UL)
            {
                return Module1.AllocateLargeBlock(_Bytes);
            }

            return _Bytes != 0UL ? Module1.AllocateMemory(_Bytes) : null;
        }

        /// <summary>
        /// The caller receives the only copy of the pointer held by this handle, and the handle is
        /// left null.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateDtgC* TakeFsiItemStateDtg(std.FsiItemStateDtgHandle* self)
        {
            APP.APP_FSIItemStateDtgC* ptr = *(APP.APP_FSIItemStateDtgC**)self;
            *(APP.APP_FSIItemStateDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the monitoring datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.APP_MonitoringDtgC* TakeMonitoringDtg(std.MonitoringDtgHandle* self)
        {
            APP.APP_MonitoringDtgC* ptr = *(APP.APP_MonitoringDtgC**)self;
            *(APP.APP_MonitoringDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the time datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.TimeDtgC* TakeTimeDtg(std.TimeDtgHandle* self)
        {
            APP.TimeDtgC* ptr = *(APP.TimeDtgC**)self;
            *(APP.TimeDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the OPC command datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.OPCCommandDtgC* TakeOpcCommandDtg(std.OpcCommandDtgHandle* self)
        {
            APP.OPCCommandDtgC* ptr = *(APP.OPCCommandDtgC**)self;
            *(APP.OPCCommandDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the checksum datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.OPCCfgChecksumDtgC* TakeOpcCfgChecksumDtg(std.OpcCfgChecksumHandle* self)
        {
            APP.OPCCfgChecksumDtgC* ptr = *(APP.OPCCfgChecksumDtgC**)self;
            *(APP.OPCCfgChecksumDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the OPC control datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.OPCControlDtgC* TakeOpcControlDtg(std.OpcControlDtgHandle* self)
        {
            APP.OPCControlDtgC* ptr = *(APP.OPCControlDtgC**)self;
            *(APP.OPCControlDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the OPC item type datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.OPCItemTypeDtgC* TakeOpcItemTypeDtg(std.OpcItemTypeDtgHandle* self)
        {
            APP.OPCItemTypeDtgC* ptr = *(APP.OPCItemTypeDtgC**)self;
            *(APP.OPCItemTypeDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the OPC item datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.OPCItemDtgC* TakeOpcItemDtg(std.OpcItemDtgHandle* self)
        {
            APP.OPCItemDtgC* ptr = *(APP.OPCItemDtgC**)self;
            *(APP.OPCItemDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the counter datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.RemoteCounterDtgC* TakeRemoteCounterDtg(std.RemoteCounterDtgHandle* self)
        {
            APP.RemoteCounterDtgC* ptr = *(APP.RemoteCounterDtgC**)self;
            *(APP.RemoteCounterDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Hands the report datagram to the caller and leaves the handle empty.
        /// </summary>
        internal static unsafe APP.RemoteReportDtgC* TakeRemoteReportDtg(std.RemoteReportDtgHandle* self)
        {
            APP.RemoteReportDtgC* ptr = *(APP.RemoteReportDtgC**)self;
            *(APP.RemoteReportDtgC**)self = null;
            return ptr;
        }

        /// <summary>
        /// Same offset-0 view as GetFsiItemStatePairValue. The two differ only in name.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateDtgC** GetFsiItemStatePairValueConst(std.FsiItemStateDtgPair* self)
        {
            return (APP.APP_FSIItemStateDtgC**) self;
        }

        internal static unsafe APP.APP_MonitoringDtgC** GetMonitoringPairValueConst(std.MonitoringDtgPair* self)
        {
            return (APP.APP_MonitoringDtgC**) self;
        }

        internal static unsafe APP.TimeDtgC** GetTimePairValueConst(std.TimeDtgPair* self)
        {
            return (APP.TimeDtgC**) self;
        }

        internal static unsafe APP.OPCCommandDtgC** GetOpcCommandDtgPairValueConst(std.OpcCommandDtgPair* self)
        {
            return (APP.OPCCommandDtgC**) self;
        }

        internal static unsafe APP.OPCCfgChecksumDtgC** GetOpcCfgChecksumPairValueConst(std.OpcCfgChecksumPair* self)
        {
            return (APP.OPCCfgChecksumDtgC**) self;
        }

        internal static unsafe APP.OPCControlDtgC** GetOpcControlPairValueConst(std.OpcControlDtgPair* self)
        {
            return (APP.OPCControlDtgC**) self;
        }

        internal static unsafe APP.OPCItemTypeDtgC** GetOpcItemTypePairValueConst(std.OpcItemTypeDtgPair* self)
        {
            return (APP.OPCItemTypeDtgC**) self;
        }

        internal static unsafe APP.OPCItemDtgC** GetOpcItemPairValueConst(std.OpcItemDtgPair* self)
        {
            return (APP.OPCItemDtgC**) self;
        }

        internal static unsafe APP.RemoteCounterDtgC** GetRemoteCounterPairValueConst(std.RemoteCounterDtgPair* self)
        {
            return (APP.RemoteCounterDtgC**) self;
        }

        internal static unsafe APP.RemoteReportDtgC** GetRemoteReportPairValueConst(std.RemoteReportDtgPair* self)
        {
            return (APP.RemoteReportDtgC**) self;
        }

        /// <summary>
        /// Identity: the buffer pointer is returned as given.
        /// </summary>
        internal static unsafe std.StringValue._Bxty* GetStringBuffer(std.StringValue._Bxty* self)
        {
            return self;
        }

        /// <summary>
        /// Offset-0 view identical to GetFsiItemStateStorageValue.
        /// </summary>
        internal static unsafe APP.APP_FSIItemStateDtgC** GetFsiItemStateStorageValueConst(std.FsiItemStateDtgStorage* self)
        {
            return (APP.APP_FSIItemStateDtgC**) self;
        }

        internal static unsafe APP.APP_MonitoringDtgC** GetMonitoringStorageValueConst(std.MonitoringDtgStorage* self)
        {
            return (APP.APP_MonitoringDtgC**) self;
        }

        internal static unsafe APP.TimeDtgC** GetTimeStorageValueConst(std.TimeDtgStorage* self)
        {
            return (APP.TimeDtgC**) self;
        }

        internal static unsafe APP.OPCCommandDtgC** GetOpcCommandDtgStorageValueConst(std.OpcCommandDtgStorage* self)
        {
            return (APP.OPCCommandDtgC**) self;
        }

        internal static unsafe APP.OPCCfgChecksumDtgC** GetOpcCfgChecksumStorageValueConst(std.OpcCfgChecksumStorage* self)
        {
            return (APP.OPCCfgChecksumDtgC**) self;
        }

        internal static unsafe APP.OPCControlDtgC** GetOpcControlStorageValueConst(std.OpcControlDtgStorage* self)
        {
            return (APP.OPCControlDtgC**) self;
        }

        internal static unsafe APP.OPCItemTypeDtgC** GetOpcItemTypeStorageValueConst(std.OpcItemTypeDtgStorage* self)
        {
            return (APP.OPCItemTypeDtgC**) self;
        }

        internal static unsafe APP.OPCItemDtgC** GetOpcItemStorageValueConst(std.OpcItemDtgStorage* self)
        {
            return (APP.OPCItemDtgC**) self;
        }

        internal static unsafe APP.RemoteCounterDtgC** GetRemoteCounterStorageValueConst(std.RemoteCounterDtgStorage* self)
        {
            return (APP.RemoteCounterDtgC**) self;
        }

        internal static unsafe APP.RemoteReportDtgC** GetRemoteReportStorageValueConst(std.RemoteReportDtgStorage* self)
        {
            return (APP.RemoteReportDtgC**) self;
        }

        /// <summary>
        /// Stores _Ptr as the handle's pointer, overwriting any previous one without releasing it,
        /// and returns the handle for chaining.
        /// </summary>
        internal static unsafe std.RemoteReportDtgHandle* SetRemoteReportHandle(std.RemoteReportDtgHandle* self, APP.RemoteReportDtgC* _Ptr)
        {
            *(APP.RemoteReportDtgC**)self = _Ptr;
            return self;
        }

        /// <summary>
        /// Identity: returns the deleter pointer unchanged.
        /// </summary>
        internal static unsafe std.RemoteReportDtgDeleter* Forward(std.RemoteReportDtgDeleter* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Writes _Ptr into the pair's first word, the same word GetDatagramBasePairValue reads.
        /// Nothing is read through _Dt.
        /// </summary>
        internal static unsafe std.DatagramBasePair* InitDatagramBaseFromRemoteReport(std.DatagramBasePair* self, APP.RemoteReportDtgC* _Ptr, std.RemoteReportDtgDeleter* _Dt)
        {
            *(APP.RemoteReportDtgC**)self = _Ptr;
            return self;
        }

        /// <summary>
        /// Stores _Ptr as the counter handle's pointer without releasing any earlier one.
        /// </summary>
        internal static unsafe std.RemoteCounterDtgHandle* SetRemoteCounterHandle(std.RemoteCounterDtgHandle* self, APP.RemoteCounterDtgC* _Ptr)
        {
            *(APP.RemoteCounterDtgC**)self = _Ptr;
            return self;
        }

        internal static unsafe std.RemoteCounterDtgDeleter* Forward(std.RemoteCounterDtgDeleter* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Writes the counter datagram pointer into the base pair's first word. Nothing is read
        /// through _Dt.
        /// </summary>
        internal static unsafe std.DatagramBasePair* InitDatagramBaseFromRemoteCounter(std.DatagramBasePair* self, APP.RemoteCounterDtgC* _Ptr, std.RemoteCounterDtgDeleter* _Dt)
        {
            *(APP.RemoteCounterDtgC**)self = _Ptr;
            return self;
        }

        /// <summary>
        /// Stores _Ptr as the OPC item handle's pointer, replacing any earlier value without
        /// releasing it.
        /// </summary>
        internal static unsafe std.OpcItemDtgHandle* SetOpcItemHandle(std.OpcItemDtgHandle* self, APP.OPCItemDtgC* _Ptr)
        {
            *(APP.OPCItemDtgC**)self = _Ptr;
            return self;
        }

        /// <summary>
        /// Identity: returns the deleter pointer unchanged.
        /// </summary>
        internal static unsafe std.OpcItemDtgDeleter* Forward(std.OpcItemDtgDeleter* _Arg)
        {
            return _Arg;
        }
    }
