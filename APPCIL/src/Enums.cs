using System;

namespace APPCIL
{
	/// <summary>
	/// Logical state of a system item. The order is fixed: the API's SILogicalState and the
	/// compound states share these numbers.
	/// </summary>
	[Serializable]
	public enum MP_LogicalTypeEnum : byte
	{
		MP_ET_INVALID,
		MP_ET_NORMAL,
		MP_ET_TROUBLE,
		MP_ET_FIRE,
		MP_ET_FIRE_PRE,
		MP_ET_VERIFY_FIRE,
		MP_ET_HEAT,
		MP_ET_SUPERVISORY,
		MP_ET_SMOKE,
		MP_ET_ACTIVATION,
		MP_ET_ACTIVATION_FAILED,
		MP_ET_TAMPER,
		MP_ET_COVER_OPEN,
		MP_ET_PAPER_OUT,
		MP_ET_WARNING,
		MP_ET_TROUBLE_LIGHT,
		MP_ET_WATCHDOGRESTART,
		MP_ET_ON,
		MP_ET_OFF,
		MP_ET_POLLUTION,
		MP_ET_POLLUTION_LIGHT,
		MP_ET_MONITOR,
		MP_ET_WATER,
		MP_ET_POWERFAIL,
		MP_ET_MANUAL_ALARM,
		MP_ET_PAS_WAIT_FOR_ACK,
		MP_ET_PAS_INVESTIGATE,
		MP_ET_AC_CHANGED,
		MP_ET_AC_COUNTDOWN_STARTED,
		MP_ET_AC_TAMPER,
		MP_ET_FIRE_INT,
		MP_ET_ERROR,
		MP_ET_UNKNOWN,
		MP_ET_MATCHALL,
		MP_ET_NET_CONFIG_MISMATCH,
		MP_ET_UNKNOWN_ITEM,
		MP_ET_MISSING_ITEM,
		MP_ET_INCOMPATIBLE_SOFTWARE,
		MP_ET_INCOMPATIBLE_NET_PROTOCOL,
		MP_ET_INFO_ALARM,
		MP_ET_CHEMICAL,
		MP_ET_WARNING_HEAT,
		MP_ET_WARNING_SMOKE,
		MP_ET_WARNING_CHEMICAL,
		MP_ET_REBOOT_READY,
		MP_ET_LASTLOGICAL
	}

	/// <summary>
	/// Compound states that combine a logical state with an admin flag; they continue the logical
	/// numbers, and MP_ET_COMP_INVALID shares 0 with MP_ET_INVALID.
	/// </summary>
	[Serializable]
	public enum MP_CompoundStateEnum : byte
	{
		MP_ET_COMP_INVALID = 0,
		MP_ET_FIRSTCOMPOUND = MP_LogicalTypeEnum.MP_ET_LASTLOGICAL + 1,
		MP_ET_NORMAL_WALKTEST,
		MP_ET_TROUBLE_WALKTEST,
		MP_ET_ACTIVATION_WALKTEST,
		MP_ET_ACTIVATION_FAILED_WALKTEST,
		MP_ET_ON_WALKTEST,
		MP_ET_OFF_WALKTEST,
		MP_ET_SUPERVISORY_WALKTEST,
		MP_ET_WATER_WALKTEST,
		MP_ET_HEAT_WALKTEST,
		MP_ET_SMOKE_WALKTEST,
		MP_ET_CHEMICAL_WALKTEST,
		MP_ET_FIRE_WALKTEST,
		MP_ET_ALARM_WALKTEST,
		MP_ET_NORMAL_BYPASS,
		MP_ET_TROUBLE_BYPASS,
		MP_ET_ACTIVATION_BYPASS,
		MP_ET_ACTIVATION_FAILED_BYPASS,
		MP_ET_ALARM_BYPASS,
		MP_ET_NORMAL_BLOCKED,
		MP_ET_TROUBLE_BLOCKED,
		MP_ET_ACTIVATION_BLOCKED,
		MP_ET_ACTIVATION_FAILED_BLOCKED,
		MP_ET_ALARM_BLOCKED,
		MP_ET_NORMAL_DAY,
		MP_ET_TROUBLE_DAY,
		MP_ET_WATER_DAY,
		MP_ET_HEAT_DAY,
		MP_ET_SMOKE_DAY,
		MP_ET_FIRE_DAY,
		MP_ET_ALARM_DAY,
		MP_ET_LAST
	}

	/// <summary>
	/// System item type; the API's SIType shares these numbers.
	/// </summary>
	[Serializable]
	public enum MP_SITypeEnum : byte
	{
		MP_SI_INVALID,
		MP_SI_PANEL,
		MP_SI_POINT,
		MP_SI_MODULE,
		MP_SI_COUPLER,
		MP_SI_CONTROL,
		MP_SI_INPUT,
		MP_SI_CITYTIE,
		MP_SI_FIREEXTINGUISHER,
		MP_SI_SOUNDER,
		MP_SI_STROBE,
		MP_SI_NAC,
		MP_SI_BUZZER,
		MP_SI_AUXPOWER,
		MP_SI_BATTERY,
		MP_SI_MAINPOWER,
		MP_SI_RAILPOWER,
		MP_SI_GROUND,
		MP_SI_MONITORING,
		MP_SI_DOORHOLDER,
		MP_SI_HVAC,
		MP_SI_KEYDEPOT,
		MP_SI_FBF,
		MP_SI_DIALER,
		MP_SI_STATUS,
		MP_SI_PRINTER,
		MP_SI_RAMV,
		MP_SI_NETWORK,
		MP_SI_TRANSFER,
		MP_SI_DIAGNOSTICS,
		MP_SI_HISTORY,
		MP_SI_ADDRESSCARD,
		MP_SI_ALARMCOUNTER,
		MP_SI_FAT,
		MP_SI_DAMPER,
		MP_SI_LOOP,
		MP_SI_CANBUS,
		MP_SI_SET,
		MP_SI_COUNTER,
		MP_SI_TIMER,
		MP_SI_ZONE,
		MP_SI_LOOP_SET,
		MP_SI_WT_GROUP,
		MP_SI_CONV_ZONE,
		MP_SI_BYPASS_GROUP,
		MP_SI_BLOCK_GROUP,
		MP_SI_INPUT_GROUP,
		MP_SI_OUTPUT_GROUP,
		MP_SI_USER,
		MP_SI_DISPLAY,
		MP_SI_TC_CHANNEL,
		MP_SI_DOWNLOAD,
		MP_SI_NETWORKNODE,
		MP_SI_NETWORK_LINE,
		MP_SI_TOPOLOGY,
		MP_SI_NETADDRESS,
		MP_SI_REDUNDANT_TRANSFER,
		MP_SI_VAS,
		MP_SI_VIRTUAL,
		MP_SI_LAST,
		MP_SI_UNITTEST,
		MP_SI_DUMMY
	}

	[Serializable]
	public enum MP_ReportStateEnum : byte
	{
		MP_RS_INVALID,
		MP_RS_DELETED,
		MP_RS_NEW,
		MP_RS_ACKNOWLEDGED,
		MP_RS_RESET,
		MP_RS_RESET_AND_ACKNOWLEDGED,
		MP_RS_REMOVED,
		MP_RS_LAST
	}

	/// <summary>
	/// Control codes of the OPC control datagram, numbered in the order of the protocol's codes.
	/// </summary>
	[Serializable]
	public enum OPCServerControlEnum : byte
	{
		RequestItemTypes = 2,
		RequestItems = 3,
		RequestConfigChecksum = 5,
		RequestAllItemStates = 6,
		/// <summary>
		/// Argument 0: in sync; any other: out of sync.
		/// </summary>
		SyncState = 7,
		/// <summary>
		/// Argument 0: unassigned, 1: assigned, 2: to be validated.
		/// </summary>
		AssignmentState = 8,
		RequestAssignment = 9,
		RenewLicence = 10
	}

	[Serializable]
	public enum OperatorTypeEnum : byte
	{
		NotSpecified,
		Off,
		On,
		Pulse
	}

	[Serializable]
	public enum SIStateHandlingEnum : byte
	{
		New,
		TobeVerified,
		Unhandled,
		Handling,
		HandlingNotificationRequested,
		Handled,
		Transferred,
		NotHandled,
		Remainder
	}

	/// <summary>
	/// The API's Classification shares these numbers.
	/// </summary>
	[Serializable]
	public enum ClassificationEnum : byte
	{
		ClassificationInvalid,
		Information,
		OperatorRequest
	}

	/// <summary>
	/// TCT_TIME_CHANGE_INFO_NET is the time change information of the net's master time,
	/// TCT_NET_TIME_CHANGE the change of the net time itself.
	/// </summary>
	[Serializable]
	public enum TimeChangeType : byte
	{
		TCT_NO_TYPE,
		TCT_LOCAL_TIME_CHANGE,
		TCT_TIMEZONE_CHANGE,
		TCT_DST_CHANGE,
		TCT_TIME_CHANGE_INFO_NET,
		TCT_NET_TIME_CHANGE
	}

	/// <summary>
	/// Character set of a label; ISO 8859-n has the number n.
	/// </summary>
	[Serializable]
	public enum ISOType : byte
	{
		ISO_UNKNOWN = 0
	}
}
