/*
 * Helpers that let managed code build and inspect native datagram and version objects held as raw
 * memory. Ownership handles and compressed-pair storages are filled by writing one object address
 * into their first 8 bytes. Deleter conversions, Forward, Move, Unfancy and Self hand back the
 * pointer they were given. The vector helpers reinterpret addresses and pass the work on to the
 * Tidy, PushBack, Copy and UninitializedMove routines. The element allocators clamp oversized byte
 * counts and choose a memory routine at a 4096-byte threshold. Nothing here keeps state of its
 * own; every read and write goes through pointers that the caller supplies and must keep valid.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 
{
    /// <summary>
    /// The handle's first 8 bytes hold the raw datagram pointer. The deleter _Dt adds no state, so
    /// nothing beyond that slot is written.
    /// </summary>
    internal static unsafe std.DatagramBasePair* InitDatagramPointer(std.DatagramBasePair* self, APP.OPCItemDtgC* _Ptr, std.OpcItemDtgDeleter* _Dt)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// The handle takes the raw pointer as its only field, so the handle now owns that object.
    /// </summary>
    internal static unsafe std.OpcItemTypeDtgHandle* InitUniquePointer(std.OpcItemTypeDtgHandle* self, APP.OPCItemTypeDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// Forward returns the pointer it is given, so the caller gets back the same deleter address
    /// and nothing is copied or dereferenced. Every Forward, Move, Unfancy and Self overload below
    /// follows this same identity pattern, whatever the pointee type.
    /// </summary>
    internal static unsafe std.OpcItemTypeDtgDeleter* Forward(std.OpcItemTypeDtgDeleter* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// This overload writes exactly like the OPCItemDtgC one above: only the pointee type differs.
    /// The typed address goes into the handle's first 8 bytes and _Dt is never read.
    /// </summary>
    internal static unsafe std.DatagramBasePair* InitDatagramPointer(std.DatagramBasePair* self, APP.OPCItemTypeDtgC* _Ptr, std.OpcItemTypeDtgDeleter* _Dt)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// The address is stored as a 64-bit integer, so self must point at 8 or more writable bytes. A
    /// null _Ptr stores 0, which leaves the handle owning nothing.
    /// </summary>
    internal static unsafe std.OpcControlDtgHandle* InitUniquePointer(std.OpcControlDtgHandle* self, APP.OPCControlDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.OpcControlDtgDeleter* Forward(std.OpcControlDtgDeleter* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.DatagramBasePair* InitDatagramPointer(std.DatagramBasePair* self, APP.OPCControlDtgC* _Ptr, std.OpcControlDtgDeleter* _Dt)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// This is the checksum counterpart of the handle initializers above. The handle's first 8
    /// bytes receive the address of the checksum datagram.
    /// </summary>
    internal static unsafe std.OpcCfgChecksumHandle* InitUniquePointer(std.OpcCfgChecksumHandle* self, APP.OPCCfgChecksumDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.OpcCfgChecksumDeleter* Forward(std.OpcCfgChecksumDeleter* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.DatagramBasePair* InitDatagramPointer(std.DatagramBasePair* self, APP.OPCCfgChecksumDtgC* _Ptr, std.OpcCfgChecksumDeleter* _Dt)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.OpcCommandDtgHandle* InitUniquePointer(std.OpcCommandDtgHandle* self, APP.OPCCommandDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// Unlike its neighbours, this overload takes an OPCCommandC rather than a datagram type, and
    /// it writes into an OpcCommandPair. The store is still a single 8-byte address.
    /// </summary>
    internal static unsafe std.OpcCommandPair* InitUniquePointer(std.OpcCommandPair* self, APP.OPCCommandC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.OpcCommandDtgDeleter* Forward(std.OpcCommandDtgDeleter* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Command datagrams get their own overload, with the same 8-byte write. The command-pair
    /// initializer above is a separate path and does not go through this one.
    /// </summary>
    internal static unsafe std.DatagramBasePair* InitDatagramPointer(std.DatagramBasePair* self, APP.OPCCommandDtgC* _Ptr, std.OpcCommandDtgDeleter* _Dt)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.TimeDtgHandle* InitUniquePointer(std.TimeDtgHandle* self, APP.TimeDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.TimeDtgDeleter* Forward(std.TimeDtgDeleter* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.DatagramBasePair* InitDatagramPointer(std.DatagramBasePair* self, APP.TimeDtgC* _Ptr, std.TimeDtgDeleter* _Dt)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.MonitoringDtgHandle* InitUniquePointer(std.MonitoringDtgHandle* self, APP.APP_MonitoringDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.MonitoringDtgDeleter* Forward(std.MonitoringDtgDeleter* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The monitoring datagram's address becomes the handle's first 8 bytes, and the deleter
    /// pointer is ignored, as in every InitDatagramPointer overload.
    /// </summary>
    internal static unsafe std.DatagramBasePair* InitDatagramPointer(std.DatagramBasePair* self, APP.APP_MonitoringDtgC* _Ptr, std.MonitoringDtgDeleter* _Dt)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.FsiItemStateDtgHandle* InitUniquePointer(std.FsiItemStateDtgHandle* self, APP.APP_FSIItemStateDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.FsiItemStateDtgDeleter* Forward(std.FsiItemStateDtgDeleter* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// This is the last InitDatagramPointer overload, and all of them share this two-statement
    /// body. A new datagram kind would need one more overload with the same store, or the handle
    /// would never be filled for it.
    /// </summary>
    internal static unsafe std.DatagramBasePair* InitDatagramPointer(std.DatagramBasePair* self, APP.APP_FSIItemStateDtgC* _Ptr, std.FsiItemStateDtgDeleter* _Dt)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// The U1 return marshals the result as a single byte for the native side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOpcDatagram(DatagramType type)
    {
        // The expressions 1 != 0 and 0 != 0 are the constants true and false, so this is a plain
        // equality test. It holds only for OPC_DG_TYPE and is false for any other member,
        // including OPC_FSI_ITEM_DG_TYPE.
        return DatagramType.OPC_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAppDatagram(DatagramType type)
    {
        return DatagramType.APP_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTimeDatagram(DatagramType type)
    {
        return DatagramType.TIME_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRemoteCounterDatagram(DatagramType type)
    {
        return DatagramType.REMOTE_COUNTER_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRemoteReportDatagram(DatagramType type)
    {
        // Remote reports and remote counters are tested separately, and each predicate compares
        // against one named member only.
        return DatagramType.REMOTE_REPORT_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOpcFsiItemDatagram(DatagramType type)
    {
        return DatagramType.OPC_FSI_ITEM_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMonitoringParamDatagram(DatagramType type)
    {
        return DatagramType.MONITORING_PARAM_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLocalMonitoringParamDatagram(DatagramType type)
    {
        return DatagramType.LOCAL_MONITORING_PARAM_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOpcCfgChecksumDatagram(DatagramType type)
    {
        // This checks for OPC_CFG_CHECKSUM_DG_TYPE alone. The bulk checksum member is recognised
        // only by IsOpcCfgChecksumBulkDatagram below.
        return DatagramType.OPC_CFG_CHECKSUM_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOpcCfgChecksumBulkDatagram(DatagramType type)
    {
        return DatagramType.OPC_CFG_CHECKSUM_BULK_DG_TYPE == type ? 1 != 0 : 0 != 0;
    }

    internal static unsafe std.CharAllocator* Forward(std.CharAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The slot of a char pointer is returned unchanged. The caller still reads the address through
    /// that slot.
    /// </summary>
    internal static unsafe sbyte** Forward(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The remote report object's address is written into the pair's first 8 bytes. The pair then
    /// holds that pointer as its one field.
    /// </summary>
    internal static unsafe std.RemoteReportDtgPair* InitUniquePointer(std.RemoteReportDtgPair* self, APP.RemoteReportDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// Only the raw pointer is copied into the handle. The deleter argument _Val1 is never read,
    /// which presumes a deleter with no state.
    /// </summary>
    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.RemoteReportDtgDeleter* _Val1, APP.RemoteReportDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        // This differs from InitUniquePointer in that pointer is a slot and not the address
        // itself. The slot is dereferenced, so it must be non-null even when the address it holds
        // is null, and the storage receives the held address, not the slot's own address.
        return self;
    }

    internal static unsafe std.RemoteCounterDtgPair* InitUniquePointer(std.RemoteCounterDtgPair* self, APP.RemoteCounterDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// This is the same one-level dereference for remote counters: the address held in *pointer is
    /// copied, and tag and _Val1 are not read.
    /// </summary>
    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.RemoteCounterDtgDeleter* _Val1, APP.RemoteCounterDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.OpcItemDtgPair* InitUniquePointer(std.OpcItemDtgPair* self, APP.OPCItemDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.OpcItemDtgDeleter* _Val1, APP.OPCItemDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.OpcItemTypeDtgPair* InitUniquePointer(std.OpcItemTypeDtgPair* self, APP.OPCItemTypeDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.OpcItemTypeDtgDeleter* _Val1, APP.OPCItemTypeDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.OpcControlDtgPair* InitUniquePointer(std.OpcControlDtgPair* self, APP.OPCControlDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.OpcControlDtgDeleter* _Val1, APP.OPCControlDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.OpcCfgChecksumPair* InitUniquePointer(std.OpcCfgChecksumPair* self, APP.OPCCfgChecksumDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.OpcCfgChecksumDeleter* _Val1, APP.OPCCfgChecksumDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.OpcCommandDtgPair* InitUniquePointer(std.OpcCommandDtgPair* self, APP.OPCCommandDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// With this tag form no deleter parameter exists at all. The storage receives the address held
    /// in the slot, and tag itself is not read.
    /// </summary>
    internal static unsafe std.OpcCommandStorage* InitCompressedPair(std.OpcCommandStorage* self, std._Zero_then_variadic_args_t tag, APP.OPCCommandC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.OpcCommandDtgDeleter* _Val1, APP.OPCCommandDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.TimeDtgPair* InitUniquePointer(std.TimeDtgPair* self, APP.TimeDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.TimeDtgDeleter* _Val1, APP.TimeDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.MonitoringDtgPair* InitUniquePointer(std.MonitoringDtgPair* self, APP.APP_MonitoringDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.MonitoringDtgDeleter* _Val1, APP.APP_MonitoringDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe std.FsiItemStateDtgPair* InitUniquePointer(std.FsiItemStateDtgPair* self, APP.APP_FSIItemStateDtgC* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe std.DatagramBaseStorage* InitCompressedPair(std.DatagramBaseStorage* self, std._One_then_variadic_args_t tag, std.FsiItemStateDtgDeleter* _Val1, APP.APP_FSIItemStateDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    /// <summary>
    /// The deleters carry no state, so converting one from another deleter kind copies nothing.
    /// </summary>
    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.RemoteReportDtgDeleter* other)
    {
        return self;
    }

    /// <summary>
    /// The body does not touch other or self. Whatever bytes self already held stay as they are,
    /// and the same address is returned for chaining.
    /// </summary>
    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.RemoteCounterDtgDeleter* other)
    {
        return self;
    }

    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.OpcItemDtgDeleter* other)
    {
        return self;
    }

    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.OpcItemTypeDtgDeleter* other)
    {
        return self;
    }

    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.OpcControlDtgDeleter* other)
    {
        return self;
    }

    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.OpcCfgChecksumDeleter* other)
    {
        return self;
    }

    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.OpcCommandDtgDeleter* other)
    {
        return self;
    }

    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.TimeDtgDeleter* other)
    {
        return self;
    }

    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.MonitoringDtgDeleter* other)
    {
        return self;
    }

    internal static unsafe std.DatagramBaseDeleter* InitDeleter(std.DatagramBaseDeleter* self, std.FsiItemStateDtgDeleter* other)
    {
        return self;
    }

    /// <summary>
    /// These typed storages fill their first 8 bytes from a slot, the same way the
    /// DatagramBaseStorage overloads above do.
    /// </summary>
    internal static unsafe std.RemoteReportDtgStorage* InitCompressedPair(std.RemoteReportDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.RemoteReportDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    /// <summary>
    /// The slot is handed back unchanged, so callers of InitCompressedPair can pass it straight on.
    /// </summary>
    internal static unsafe APP.RemoteReportDtgC** Forward(APP.RemoteReportDtgC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.RemoteCounterDtgStorage* InitCompressedPair(std.RemoteCounterDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.RemoteCounterDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.RemoteCounterDtgC** Forward(APP.RemoteCounterDtgC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.OpcItemDtgStorage* InitCompressedPair(std.OpcItemDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.OPCItemDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.OPCItemDtgC** Forward(APP.OPCItemDtgC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.OpcItemTypeDtgStorage* InitCompressedPair(std.OpcItemTypeDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.OPCItemTypeDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.OPCItemTypeDtgC** Forward(APP.OPCItemTypeDtgC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.OpcControlDtgStorage* InitCompressedPair(std.OpcControlDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.OPCControlDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.OPCControlDtgC** Forward(APP.OPCControlDtgC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.OpcCfgChecksumStorage* InitCompressedPair(std.OpcCfgChecksumStorage* self, std._Zero_then_variadic_args_t tag, APP.OPCCfgChecksumDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.OPCCfgChecksumDtgC** Forward(APP.OPCCfgChecksumDtgC** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The command-datagram storage is filled from a slot of OPCCommandDtgC, not OPCCommandC. The
    /// OPCCommandC slot is used by the OpcCommandStorage overload above.
    /// </summary>
    internal static unsafe std.OpcCommandDtgStorage* InitCompressedPair(std.OpcCommandDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.OPCCommandDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.OPCCommandC** Forward(APP.OPCCommandC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe APP.OPCCommandDtgC** Forward(APP.OPCCommandDtgC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.TimeDtgStorage* InitCompressedPair(std.TimeDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.TimeDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.TimeDtgC** Forward(APP.TimeDtgC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.MonitoringDtgStorage* InitCompressedPair(std.MonitoringDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.APP_MonitoringDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.APP_MonitoringDtgC** Forward(APP.APP_MonitoringDtgC** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.FsiItemStateDtgStorage* InitCompressedPair(std.FsiItemStateDtgStorage* self, std._Zero_then_variadic_args_t tag, APP.APP_FSIItemStateDtgC** pointer)
    {
        *(long*)self = *(long*)pointer;
        return self;
    }

    internal static unsafe APP.APP_FSIItemStateDtgC** Forward(APP.APP_FSIItemStateDtgC** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Each InitNodeTypeN wrapper fixes the argument to InitNodeType at N, from 0 to 7, and returns
    /// self so the call can be chained. InitNodeType does the actual filling in place.
    /// </summary>
    internal static unsafe APP.TELRELOR.NodeTypeC* InitNodeType0(APP.TELRELOR.NodeTypeC* self)
    {
        InitNodeType(self, 0);
        return self;
    }

    internal static unsafe APP.TELRELOR.NodeTypeC* InitNodeType1(APP.TELRELOR.NodeTypeC* self)
    {
        InitNodeType(self, 1);
        return self;
    }

    internal static unsafe APP.TELRELOR.NodeTypeC* InitNodeType2(APP.TELRELOR.NodeTypeC* self)
    {
        InitNodeType(self, 2);
        return self;
    }

    internal static unsafe APP.TELRELOR.NodeTypeC* InitNodeType3(APP.TELRELOR.NodeTypeC* self)
    {
        InitNodeType(self, 3);
        return self;
    }

    internal static unsafe APP.TELRELOR.NodeTypeC* InitNodeType4(APP.TELRELOR.NodeTypeC* self)
    {
        InitNodeType(self, 4);
        return self;
    }

    internal static unsafe APP.TELRELOR.NodeTypeC* InitNodeType5(APP.TELRELOR.NodeTypeC* self)
    {
        InitNodeType(self, 5);
        return self;
    }

    internal static unsafe APP.TELRELOR.NodeTypeC* InitNodeType6(APP.TELRELOR.NodeTypeC* self)
    {
        InitNodeType(self, 6);
        return self;
    }

    internal static unsafe APP.TELRELOR.NodeTypeC* InitNodeType7(APP.TELRELOR.NodeTypeC* self)
    {
        InitNodeType(self, 7);
        return self;
    }

    /// <summary>
    /// memmove copies _Count bytes from _First2 to _First1 and copes with overlapping ranges, which
    /// a plain forward copy would not. Because sbyte is one byte, _Count is both the char count and
    /// the byte count.
    /// </summary>
    internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        return (sbyte*)memmove(_First1, _First2, _Count);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharsEqual(sbyte* _Left, sbyte* _Right)
    {
        // Only the single chars the pointers refer to are compared, not whole strings.
        return *_Left == *_Right ? 1 != 0 : 0 != 0;
    }

    internal static unsafe sbyte ToCharType(int* _Meta)
    {
        // The cast keeps only the low 8 bits. For example 255 becomes -1 and 0x141 becomes 0x41,
        // so only values from 0 to 255 survive a round trip with ToIntType.
        return (sbyte)*_Meta;
    }

    /// <summary>
    /// The character is read through byte so it widens to 0–255. Without this, negative chars could
    /// collide with the -1 end-of-file marker.
    /// </summary>
    internal static unsafe int ToIntType(sbyte* _Ch)
    {
        return (byte)*_Ch;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IntTypesEqual(int* _Left, int* _Right)
    {
        // The comparison is on raw int values, so the -1 marker from Eof compares equal only to
        // another -1.
        return *_Left == *_Right ? 1 != 0 : 0 != 0;
    }

    /// <summary>
    /// NotEof returns the value unchanged unless it equals the end-of-file marker -1, which becomes
    /// 0. That way a caller can signal success without handing back the marker itself.
    /// </summary>
    internal static unsafe int NotEof(int* _Meta)
    {
        int value = *_Meta;
        int result;
        
        // Only -1 is remapped. Other negative values, such as -2, pass through unchanged.
        if (value == -1)
        {
            result = 0;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// This is the end-of-file marker. NotEof and the character/int conversions rely on it being
    /// outside the 0–255 range that ToIntType produces.
    /// </summary>
    internal static int Eof()
    {
        return -1;
    }

    /// <summary>
    /// The body is empty, so the two container bases exchange nothing and neither is modified.
    /// </summary>
    internal static unsafe void SwapProxy(std._Container_base0* self, std._Container_base0* other)
    {
        
    }

    internal static unsafe string ToManagedString(sbyte* value)
    {
        // The String(sbyte*) constructor reads bytes up to the first zero byte, so value must be
        // zero-terminated. The bytes are decoded into a new managed string.
        return new string(value);
    }

    /// <summary>
    /// The address is the first 8 bytes of the object, read as a raw pointer.
    /// </summary>
    internal static unsafe byte* GetAddressPointer(APP.TELRELOR.Memory.AddressC* self)
    {
        return (byte*)*(long*)self;
    }

    /// <summary>
    /// Major, minor and patch are passed to InitVersionNumber in that order to fill the native
    /// version number in place.
    /// </summary>
    internal static unsafe APP.TELRELOR.VersionNumberC* ToNative(APP.TELRELOR.VersionNumberC* self, APPCIL.TELRELOR.VersionNumber managed)
    {
        InitVersionNumber(self, managed.Major, managed.Minor, managed.Patch);
        return self;
    }

    internal static unsafe APP.TELRELOR.NodeTypeC* ToNative(APP.TELRELOR.NodeTypeC* self, APPCIL.TELRELOR.NodeType managed)
    {
        // The managed Value goes to the same InitNodeType routine that the fixed InitNodeType0 to
        // InitNodeType7 wrappers call.
        InitNodeType(self, managed.Value);
        return self;
    }

    internal static APPCIL.TELRELOR.NodeType ToManaged(APP.TELRELOR.NodeTypeC native)
    {
        // This is the reverse of ToNative. The native node type is passed by value, not through a
        // pointer, and the managed constructor builds the result from it.
        return new APPCIL.TELRELOR.NodeType(native);
    }

    internal static unsafe APPCIL.TELRELOR.VersionRange ToManaged(APP.TELRELOR.VersionRangeC* native)
    {
        // The two native version numbers from the range, fetched by GetFirstVersion and
        // GetLastVersion, are each converted by ToManaged. They become the first and second
        // arguments of the managed VersionRange.
        return new APPCIL.TELRELOR.VersionRange(ToManaged(*GetFirstVersion(native)), ToManaged(*GetLastVersion(native)));
    }

    internal static unsafe void DestroyVersionInfoVector(APP.TELRELOR.Builder.VersionInfoVectorC* self)
    {
        // The cast makes the version-info vector go through TidyByteVector, the same teardown that
        // DestroyVector(ByteVector*) uses. This depends on the object having a byte-vector layout
        // at offset 0.
        TidyByteVector((std.ByteVector*)self);
    }

    internal static unsafe APP.TELRELOR.Builder.VersionInfoVectorC* CopyVersionInfoVector(APP.TELRELOR.Builder.VersionInfoVectorC* self, APP.TELRELOR.Builder.VersionInfoVectorC* other)
    {
        // The copy follows byte-vector rules through the same cast. Self is returned so the call
        // can be used as an expression.
        CopyByteVector((std.ByteVector*)self, (std.ByteVector*)other);
        return self;
    }

    /// <summary>
    /// The vector's contents are always destroyed first. The 24-byte object itself is freed only
    /// when bit 0 of flags is set, so the same routine serves both in-place destruction and
    /// deleting destruction.
    /// </summary>
    internal static unsafe void* DeleteVersionInfoVector(APP.TELRELOR.Builder.VersionInfoVectorC* self, uint flags)
    {
        TidyByteVector((std.ByteVector*)self);
        if ((flags & 1U) != 0)
        {
            // The 24 passed to delete is the size of the vector object itself. It must match that
            // object's allocation size.
            delete(self, 24UL);
        }
        // When bit 0 of flags was set, the address returned here has already been passed to
        // delete. Callers may compare it but must not dereference it.
        return self;
    }

    internal static unsafe APP.TELRELOR.VersionRecordAddressC* ToVersionRecordAddress(APP.TELRELOR.Memory.kr.iterator* self)
    {
        // No conversion takes place: the iterator object's own address is reinterpreted as the
        // address record.
        return (APP.TELRELOR.VersionRecordAddressC*)self;
    }

    internal static unsafe APP.TELRELOR.VersionNumberAddressC* ToVersionNumberAddress(APP.TELRELOR.Memory.kq.iterator* self)
    {
        return (APP.TELRELOR.VersionNumberAddressC*)self;
    }

    internal static unsafe void PushBack(std.VersionRecordBuilderVector* self, APP.TELRELOR.Builder.VersionRecordBuilderC* _Val)
    {
        // This is a thin wrapper, so ownership and growth rules are whatever
        // PushBackVersionRecordBuilder applies.
        PushBackVersionRecordBuilder(self, _Val);
    }

    internal static unsafe void DestroyVector(std.VersionRecordBuilderVector* self)
    {
        TidyVersionRecordBuilderVector(self);
    }

    /// <summary>
    /// A vector's first 8 bytes are its data pointer. The const and non-const forms therefore
    /// return the same address.
    /// </summary>
    internal static unsafe byte* GetData(std.ByteVector* self)
    {
        return (byte*)*(long*)self;
    }

    internal static unsafe byte* GetDataConst(std.ByteVector* self)
    {
        return (byte*)*(long*)self;
    }

    internal static unsafe void DestroyVector(std.ByteVector* self)
    {
        TidyByteVector(self);
    }

    internal static unsafe std.ByteAllocator* GetAllocator(std.ByteAllocator* self)
    {
        // The allocator is returned as itself and nothing is read from it.
        return self;
    }

    internal static unsafe void PushBack(std.VersionNumberVector* self, APP.TELRELOR.VersionNumberC* _Val)
    {
        PushBackVersionNumber(self, _Val);
    }

    internal static unsafe void DestroyVector(std.VersionNumberVector* self)
    {
        TidyVersionNumberVector(self);
    }

    internal static unsafe APP.TELRELOR.VersionInfoAddressC* ToVersionInfoAddress(std.la* self)
    {
        // The address of self is returned under the version-info address type, unchanged.
        return (APP.TELRELOR.VersionInfoAddressC*)self;
    }

    internal static unsafe std.VersionRecordBuilderAllocator* CopyAllocator(std.VersionRecordBuilderAllocator* self, std.VersionRecordBuilderAllocator* _Al)
    {
        // Nothing is read from _Al and nothing is written to self. The copy leaves self as it was.
        return self;
    }

    internal static unsafe APP.TELRELOR.Builder.VersionRecordBuilderC** GetFirstSlot(std.ld* self)
    {
        // The slot for the first element pointer is taken to be at offset 0 of self, which is the
        // address returned here.
        return (APP.TELRELOR.Builder.VersionRecordBuilderC**)self;
    }

    internal static unsafe APP.TELRELOR.Builder.VersionRecordBuilderC** GetFirstSlotConst(std.ld* self)
    {
        return (APP.TELRELOR.Builder.VersionRecordBuilderC**)self;
    }

    internal static unsafe std.VersionRecordBuilderAllocator* GetAllocator(std.ld* self)
    {
        // GetAllocator and GetFirstSlot return the same address for the same self, so the
        // allocator view and the first slot start at one address.
        return (std.VersionRecordBuilderAllocator*)self;
    }

    internal static unsafe std.VersionRecordBuilderAllocator* GetAllocatorConst(std.ld* self)
    {
        return (std.VersionRecordBuilderAllocator*)self;
    }

    /// <summary>
    /// The body is empty, so the range [first, last) is not processed in any way.
    /// </summary>
    internal static unsafe void OrphanRange(std.VersionRecordBuilderVector* self, APP.TELRELOR.Builder.VersionRecordBuilderC* first, APP.TELRELOR.Builder.VersionRecordBuilderC* last)
    {
    }

    internal static unsafe std.ByteAllocator* CopyAllocator(std.ByteAllocator* self, std.ByteAllocator* _Al)
    {
        return self;
    }

    internal static unsafe byte** GetFirstSlot(std.lf* self)
    {
        return (byte**)self;
    }

    internal static unsafe byte** GetFirstSlotConst(std.lf* self)
    {
        return (byte**)self;
    }

    internal static unsafe std.ByteAllocator* GetAllocator(std.lf* self)
    {
        return (std.ByteAllocator*)self;
    }

    internal static unsafe std.ByteAllocator* GetAllocatorConst(std.lf* self)
    {
        return (std.ByteAllocator*)self;
    }

    internal static unsafe std.VersionNumberAllocator* CopyAllocator(std.VersionNumberAllocator* self, std.VersionNumberAllocator* _Al)
    {
        return self;
    }

    internal static unsafe APP.TELRELOR.VersionNumberC** GetFirstSlot(std.li* self)
    {
        return (APP.TELRELOR.VersionNumberC**)self;
    }

    internal static unsafe APP.TELRELOR.VersionNumberC** GetFirstSlotConst(std.li* self)
    {
        return (APP.TELRELOR.VersionNumberC**)self;
    }

    internal static unsafe std.VersionNumberAllocator* GetAllocator(std.li* self)
    {
        return (std.VersionNumberAllocator*)self;
    }

    internal static unsafe std.VersionNumberAllocator* GetAllocatorConst(std.li* self)
    {
        return (std.VersionNumberAllocator*)self;
    }

    internal static unsafe void OrphanRange(std.VersionNumberVector* self, APP.TELRELOR.VersionNumberC* first, APP.TELRELOR.VersionNumberC* last)
    {
    }

    internal static unsafe sbyte* Forward(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe std.VersionRecordBuilderAllocator* GetAllocator(std.lk* self)
    {
        return (std.VersionRecordBuilderAllocator*)self;
    }

    internal static unsafe std.VersionRecordBuilderAllocator* GetAllocatorConst(std.lk* self)
    {
        return (std.VersionRecordBuilderAllocator*)self;
    }

    internal static unsafe std.ll* GetVectorValue(std.ld* self)
    {
        // The vector-value view is the same address as self, reinterpreted.
        return (std.ll*)self;
    }

    internal static unsafe std.ll* GetVectorValueConst(std.ld* self)
    {
        return (std.ll*)self;
    }

    /// <summary>
    /// The body is empty, so neither self nor _Right changes.
    /// </summary>
    internal static unsafe void SwapValues(std.ld* self, std.ld* _Right)
    {
    }

    internal static unsafe void OrphanAll(std.ld* self)
    {
    }

    internal static unsafe void DestroyRange(std.VersionRecordBuilderVector* self, APP.TELRELOR.Builder.VersionRecordBuilderC* _First, APP.TELRELOR.Builder.VersionRecordBuilderC* _Last)
    {
        // The vector's own address is cast and passed as the allocator argument, so the vector and
        // its allocator view share one address.
        DestroyVersionRecordBuilderRange(_First, _Last, (std.VersionRecordBuilderAllocator*)self);
    }

    /// <summary>
    /// This is the element limit for 32-byte records (ulong.MaxValue / 32). It must stay in step
    /// with the clamp in Allocate and SizeOfVersionRecordArray.
    /// </summary>
    internal static unsafe ulong MaxSize(std.VersionRecordBuilderVector* self)
    {
        return 576460752303423487UL;
    }

    internal static unsafe APP.TELRELOR.Builder.VersionRecordBuilderC* Allocate(std.VersionRecordBuilderAllocator* self, ulong _Count)
    {
        // The element size here is 32 bytes, and 576460752303423487 is ulong.MaxValue / 32. A
        // larger count would wrap the product, so the size is forced to ulong.MaxValue instead.
        // That makes the allocation fail rather than return a buffer that is too small. Example: 2
        // elements need 64 bytes.
        ulong size = _Count * 32UL;
        // The clamp matters at the boundary. For example, a count of 576460752303423488 would give
        // 2^64, which wraps to 0 and would look like a valid empty request that returns null. With
        // the clamp it becomes ulong.MaxValue instead.
        if (576460752303423487UL < _Count)
        {
            size = ulong.MaxValue;
        }
        void* ptr;
        // Requests of 4096 bytes or more go through AllocateLargeBlock, and smaller nonzero
        // requests go through AllocateMemory. Each block must be released on the same path that
        // allocated it, so release code has to repeat this 4096 threshold.
        if (size >= 4096UL)
        {
            ptr = AllocateLargeBlock(size);
        }
        else if (size != 0UL)
        {
            ptr = AllocateMemory(size);
        }
        else
        {
            // A zero-element request yields null and allocates nothing. Callers must accept a null
            // buffer when the count is zero.
            ptr = null;
        }
        // The raw block is only cast to the element type, and no element is constructed here.
        // UninitializedMove or similar code fills the slots afterwards.
        return (APP.TELRELOR.Builder.VersionRecordBuilderC*)ptr;
    }

    internal static unsafe std.ByteAllocator* GetAllocator(std.lm* self)
    {
        return (std.ByteAllocator*)self;
    }

    internal static unsafe std.ByteAllocator* GetAllocatorConst(std.lm* self)
    {
        return (std.ByteAllocator*)self;
    }

    /// <summary>
    /// The byte vector's value view is self at offset 0, as with the other GetVectorValue
    /// overloads.
    /// </summary>
    internal static unsafe std.ln* GetVectorValue(std.lf* self)
    {
        return (std.ln*)self;
    }

    internal static unsafe std.ln* GetVectorValueConst(std.lf* self)
    {
        return (std.ln*)self;
    }

    internal static unsafe void SwapValues(std.lf* self, std.lf* _Right)
    {
    }

    internal static unsafe void OrphanAll(std.lf* self)
    {
    }

    internal static unsafe std.VersionNumberAllocator* GetAllocator(std.lo* self)
    {
        return (std.VersionNumberAllocator*)self;
    }

    internal static unsafe std.VersionNumberAllocator* GetAllocatorConst(std.lo* self)
    {
        return (std.VersionNumberAllocator*)self;
    }

    internal static unsafe std.lp* GetVectorValue(std.li* self)
    {
        return (std.lp*)self;
    }

    internal static unsafe std.lp* GetVectorValueConst(std.li* self)
    {
        return (std.lp*)self;
    }

    /// <summary>
    /// The body is empty, so calling it exchanges nothing between self and _Right.
    /// </summary>
    internal static unsafe void SwapValues(std.li* self, std.li* _Right)
    {
    }

    internal static unsafe void OrphanAll(std.li* self)
    {
    }

    /// <summary>
    /// The body is empty, so the bytes in [_First, _Last) are left as they are.
    /// </summary>
    internal static unsafe void DestroyRange(std.ByteVector* self, byte* _First, byte* _Last)
    {
    }

    /// <summary>
    /// The byte vector's limit is long.MaxValue, which is lower than the allocator limit of
    /// ulong.MaxValue. A difference between two pointers must still fit in a signed 64-bit value.
    /// </summary>
    internal static unsafe ulong MaxSize(std.ByteVector* self)
    {
        return 9223372036854775807UL;
    }

    /// <summary>
    /// The elements here are single bytes, so the count is the byte size and no overflow clamp is
    /// needed. The size limit for this allocator is therefore ulong.MaxValue.
    /// </summary>
    internal static unsafe byte* Allocate(std.ByteAllocator* self, ulong _Count)
    {
        void* ptr;
        // The threshold applies directly to the count. For example, 4095 bytes go to
        // AllocateMemory and 4096 bytes go to AllocateLargeBlock.
        if (_Count >= 4096UL)
        {
            ptr = AllocateLargeBlock(_Count);
        }
        else if (_Count != 0UL)
        {
            ptr = AllocateMemory(_Count);
        }
        else
        {
            ptr = null;
        }
        return (byte*)ptr;
    }

    internal static unsafe void DestroyRange(std.VersionNumberVector* self, APP.TELRELOR.VersionNumberC* _First, APP.TELRELOR.VersionNumberC* _Last)
    {
    }

    /// <summary>
    /// This is the element limit for 3-byte version numbers (ulong.MaxValue / 3). It must stay in
    /// step with the clamp in Allocate and SizeOfVersionNumberArray.
    /// </summary>
    internal static unsafe ulong MaxSize(std.VersionNumberVector* self)
    {
        return 6148914691236517205UL;
    }

    internal static unsafe APP.TELRELOR.VersionNumberC* Allocate(std.VersionNumberAllocator* self, ulong _Count)
    {
        // The element size here is 3 bytes, and 6148914691236517205 is ulong.MaxValue / 3. Counts
        // above it are clamped to ulong.MaxValue, so the product cannot wrap. Example: 4 version
        // numbers take 12 bytes.
        ulong size = _Count * 3UL;
        // Without the clamp, a count of 6148914691236517206 would give 18446744073709551618, which
        // wraps to 2. That would produce a 2-byte buffer for a huge request.
        if (6148914691236517205UL < _Count)
        {
            size = ulong.MaxValue;
        }
        void* ptr;
        // This uses the same 4096-byte split between AllocateLargeBlock and AllocateMemory as the
        // 32-byte allocator, and the release path must match it.
        if (size >= 4096UL)
        {
            // At 3 bytes per element, 1365 version numbers take 4095 bytes and still use
            // AllocateMemory. 1366 take 4098 bytes and use AllocateLargeBlock.
            ptr = AllocateLargeBlock(size);
        }
        else if (size != 0UL)
        {
            ptr = AllocateMemory(size);
        }
        else
        {
            ptr = null;
        }
        return (APP.TELRELOR.VersionNumberC*)ptr;
    }

    /// <summary>
    /// This maps the stream open-mode bits in _Mode to a different bit layout. Bit 1 absent sets 4
    /// in the result, bit 2 absent sets 2, bit 8 passes through as 8, and bit 4 becomes 16.
    /// Example: a _Mode of 1 gives 2, and a _Mode of 3 gives 0.
    /// </summary>
    internal static int TranslateMode(int _Mode)
    {
        // Bits other than 1, 2, 4 and 8 are ignored. For example, a _Mode of 0 gives 6, 8 gives
        // 14, 4 gives 22, and 16 gives 6, the same result as 0.
        int translated = 0;
        int firstBits;
        if ((_Mode & 1) != 0)
        {
            // At this point translated is still 0, so having bit 1 set contributes nothing.
            firstBits = translated;
        }
        else
        {
            firstBits = 4;
        }
        translated = firstBits;
        // This test is inverted, like the one for bit 1. The flag is added when bit 2 is absent.
        if ((_Mode & 2) == 0)
        {
            translated |= 2;
        }
        if ((_Mode & 8) != 0)
        {
            translated |= 8;
        }
        if ((_Mode & 4) != 0)
        {
            translated |= 16;
        }
        return translated;
    }

    internal static unsafe std.CharAllocator* Self(std.CharAllocator* self)
    {
        // The char allocator is returned as itself, the same as Forward and Move do for this type.
        return self;
    }

    internal static unsafe std.ll* GetVectorValue(std.lk* self)
    {
        return (std.ll*)self;
    }

    internal static unsafe std.ll* GetVectorValueConst(std.lk* self)
    {
        return (std.ll*)self;
    }

    internal static unsafe ulong MaxSize(std.VersionRecordBuilderAllocator* allocator)
    {
        // This returns the same limit as MaxSize on the vector. The two values and the clamp
        // constant in Allocate must all stay equal.
        return 576460752303423487UL;
    }

    internal static unsafe std.ln* GetVectorValue(std.lm* self)
    {
        return (std.ln*)self;
    }

    internal static unsafe std.ln* GetVectorValueConst(std.lm* self)
    {
        return (std.ln*)self;
    }

    internal static unsafe ulong MaxSize(std.ByteAllocator* allocator)
    {
        // The byte allocator allows the full ulong range, since one element is one byte and no
        // product can overflow.
        return ulong.MaxValue;
    }

    internal static unsafe std.lp* GetVectorValue(std.lo* self)
    {
        return (std.lp*)self;
    }

    internal static unsafe std.lp* GetVectorValueConst(std.lo* self)
    {
        return (std.lp*)self;
    }

    internal static unsafe ulong MaxSize(std.VersionNumberAllocator* allocator)
    {
        // This must match MaxSize on the version-number vector and the constant in
        // SizeOfVersionNumberArray.
        return 6148914691236517205UL;
    }

    internal static unsafe std.ByteVector* Forward(std.ByteVector* _Arg)
    {
        return _Arg;
    }

    internal static unsafe APP.TELRELOR.Builder.VersionInfoVectorC* Forward(APP.TELRELOR.Builder.VersionInfoVectorC* _Arg)
    {
        return _Arg;
    }

    internal static unsafe APP.TELRELOR.Builder.VersionRecordBuilderC* Forward(APP.TELRELOR.Builder.VersionRecordBuilderC* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// A move here only hands over the address. The object it points to is not changed and no
    /// ownership is recorded.
    /// </summary>
    internal static unsafe APP.TELRELOR.Builder.VersionRecordBuilderC* Move(APP.TELRELOR.Builder.VersionRecordBuilderC* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Unfancy returns a plain element pointer, which here is the same pointer it was given.
    /// </summary>
    internal static unsafe APP.TELRELOR.Builder.VersionRecordBuilderC* Unfancy(APP.TELRELOR.Builder.VersionRecordBuilderC* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.VersionRecordBuilderAllocator* Forward(std.VersionRecordBuilderAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.VersionRecordBuilderVector* Forward(std.VersionRecordBuilderVector* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// This moves elements from [_First, _Last) into uninitialized storage at _Dest, using the
    /// vector's allocator. It returns whatever UninitializedMoveVersionRecordBuilders returns.
    /// </summary>
    internal static unsafe APP.TELRELOR.Builder.VersionRecordBuilderC* UninitializedMove(std.VersionRecordBuilderVector* self, APP.TELRELOR.Builder.VersionRecordBuilderC* _First, APP.TELRELOR.Builder.VersionRecordBuilderC* _Last, APP.TELRELOR.Builder.VersionRecordBuilderC* _Dest)
    {
        return UninitializedMoveVersionRecordBuilders(_First, _Last, _Dest, (std.VersionRecordBuilderAllocator*)self);
    }

    internal static unsafe byte* Unfancy(byte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.ByteAllocator* Forward(std.ByteAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte* UninitializedMove(std.ByteVector* self, byte* _First, byte* _Last, byte* _Dest)
    {
        // As with the record-builder overload, self is cast to the allocator argument, and
        // UninitializedMoveBytes decides the result.
        return UninitializedMoveBytes(_First, _Last, _Dest, (std.ByteAllocator*)self);
    }

    internal static unsafe APP.TELRELOR.VersionNumberC* Forward(APP.TELRELOR.VersionNumberC* _Arg)
    {
        return _Arg;
    }

    internal static unsafe APP.TELRELOR.VersionNumberC* Move(APP.TELRELOR.VersionNumberC* _Arg)
    {
        return _Arg;
    }

    internal static unsafe APP.TELRELOR.VersionNumberC* Unfancy(APP.TELRELOR.VersionNumberC* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.VersionNumberAllocator* Forward(std.VersionNumberAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.VersionNumberVector* Forward(std.VersionNumberVector* _Arg)
    {
        return _Arg;
    }

    internal static unsafe APP.TELRELOR.VersionNumberC* UninitializedMove(std.VersionNumberVector* self, APP.TELRELOR.VersionNumberC* _First, APP.TELRELOR.VersionNumberC* _Last, APP.TELRELOR.VersionNumberC* _Dest)
    {
        // The version-number vector's address doubles as its allocator for
        // UninitializedMoveVersionNumbers.
        return UninitializedMoveVersionNumbers(_First, _Last, _Dest, (std.VersionNumberAllocator*)self);
    }

    internal static unsafe std.CharAllocator* Move(std.CharAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.cy* Forward(std.cy* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The comparison is on the addresses stored in the two slots, read as unsigned. It returns the
    /// slot holding the higher address, and returns _Left when the two are equal.
    /// </summary>
    internal static unsafe sbyte** MaxPointer(sbyte** _Left, sbyte** _Right)
    {
        sbyte** result;
        // The values are compared as unsigned, so an address with the top bit set counts as the
        // highest, not as negative. For example, slots holding 0x10 and 0x20 return _Right.
        if ((ulong)(*(long*)_Left) >= (ulong)(*(long*)_Right))
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    /// <summary>
    /// The char pointer is returned as is, and the chars it points to are not touched.
    /// </summary>
    internal static unsafe sbyte* Move(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe std.StringValue* Forward(std.StringValue* _Val)
    {
        return _Val;
    }

    internal static ulong SizeOfVersionRecordArray(ulong _Count)
    {
        // This mirrors the 32-byte size computation in Allocate. Counts above ulong.MaxValue / 32
        // give ulong.MaxValue instead of a wrapped product. Example: a count of 3 gives 96.
        ulong result = _Count * 32UL;
        ulong clamped;
        // The boundary is inclusive. A count of exactly 576460752303423487 keeps its product,
        // 18446744073709551584. One more gives ulong.MaxValue, the same boundary Allocate uses
        // with its reversed comparison.
        if (576460752303423487UL >= _Count)
        {
            clamped = result;
        }
        else
        {
            clamped = ulong.MaxValue;
        }
        return clamped;
    }

    /// <summary>
    /// The body is empty, so the byte range and the allocator are left untouched.
    /// </summary>
    internal static unsafe void DestroyRange(byte* _First, byte* _Last, std.ByteAllocator* _Al)
    {
    }

    /// <summary>
    /// The version numbers in [_First, _Last) are not processed in any way, because the body is
    /// empty.
    /// </summary>
    internal static unsafe void DestroyRange(APP.TELRELOR.VersionNumberC* _First, APP.TELRELOR.VersionNumberC* _Last, std.VersionNumberAllocator* _Al)
    {
    }

    internal static ulong SizeOfVersionNumberArray(ulong _Count)
    {
        // This mirrors the 3-byte size computation in Allocate. Counts above ulong.MaxValue / 3
        // give ulong.MaxValue. Example: a count of 5 gives 15.
        ulong result = _Count * 3UL;
        ulong clamped;
        // At the limit count of 6148914691236517205 the product is exactly ulong.MaxValue, so
        // clamped and unclamped results agree there. Only larger counts reach the else branch.
        if (6148914691236517205UL >= _Count)
        {
            clamped = result;
        }
        else
        {
            clamped = ulong.MaxValue;
        }
        return clamped;
    }
}
