using System;

namespace FSM5000FSIAPI.Version4
{
	/// <summary>
	/// System item type. The numbers are those of APPCIL's MP_SITypeEnum, which is cast straight
	/// across; each value has one name, since the presentation lists the names by value.
	/// </summary>
	[Serializable]
	public enum SIType : byte
	{
		/// <summary>
		/// The node licence of the FSI itself, not a panel's item.
		/// </summary>
		Licence = 0,
		Panel,
		SI_POINT,
		DigitalModule,
		SI_COUPLER,
		SI_CONTROL,
		SI_INPUT,
		SI_CITYTIE,
		SI_FIREEXTINGUISHER,
		SI_SOUNDER,
		SI_STROBE,
		SI_NAC,
		SI_BUZZER,
		SI_AUXPOWER,
		SI_BATTERY,
		SI_MAINPOWER,
		SI_RAILPOWER,
		SI_GROUND,
		SI_MONITORING,
		SI_DOORHOLDER,
		SI_HVAC,
		SI_KEYDEPOT,
		SI_FBF,
		SI_DIALER,
		SI_STATUS,
		SI_PRINTER,
		SI_RAMV,
		COMMCONTROL,
		SI_TRANSFER,
		SI_DIAGNOSTICS,
		SI_HISTORY,
		SI_ADDRESSCARD,
		SI_ALARMCOUNTER,
		SI_FAT,
		SI_DAMPER,
		SI_LOOP,
		SI_CANBUS,
		SI_SET,
		SI_COUNTER,
		SI_TIMER,
		SI_ZONE,
		SI_LOOP_SET,
		SI_WT_GROUP,
		SI_CONV_ZONE,
		SI_BYPASS_GROUP,
		SI_BLOCK_GROUP,
		SI_INPUT_GROUP,
		SI_OUTPUT_GROUP,
		SI_USER,
		SI_DISPLAY,
		SI_TC_CHANNEL,
		SI_DOWNLOAD,
		SI_NETWORKNODE,
		SI_NETWORK_LINE,
		SI_TOPOLOGY,
		SI_NETADDRESS,
		SI_REDUNDANT_TRANSFER,
		SI_VAS,
		SI_VIRTUAL,
		SI_LAST,
		SI_UNITTEST,
		SI_DUMMY
	}
}
