using System;

namespace FSM5000FSIAPI.Version4
{
	/// <summary>
	/// Numbers up to LASTLOGICAL are those of APPCIL's MP_LogicalTypeEnum, which is cast straight
	/// across; SICompoundState repeats them. The states the FSI itself reports follow.
	/// </summary>
	[Serializable]
	public enum SILogicalState : byte
	{
		INVALID,
		NORMAL,
		TROUBLE,
		FIRE,
		FIRE_PRE,
		VERIFY_FIRE,
		HEAT,
		SUPERVISORY,
		SMOKE,
		ACTIVATION,
		ACTIVATION_FAILED,
		TAMPER,
		COVER_OPEN,
		PAPER_OUT,
		WARNING,
		TROUBLE_LIGHT,
		WATCHDOGRESTART,
		ON,
		OFF,
		POLLUTION,
		POLLUTION_LIGHT,
		MONITOR,
		WATER,
		POWERFAIL,
		MANUAL_ALARM,
		PAS_WAIT_FOR_ACK,
		PAS_INVESTIGATE,
		AC_CHANGED,
		AC_COUNTDOWN_STARTED,
		AC_TAMPER,
		FIRE_INT,
		ERROR,
		UNKNOWN,
		MATCHALL,
		NET_CONFIG_MISMATCH,
		UNKNOWN_ITEM,
		MISSING_ITEM,
		INCOMPATIBLE_SOFTWARE,
		INCOMPATIBLE_NET_PROTOCOL,
		INFO_ALARM,
		CHEMICAL,
		WARNING_HEAT,
		WARNING_SMOKE,
		WARNING_CHEMICAL,
		REBOOT_READY,
		LASTLOGICAL,

		NORMAL_OR_OK = NORMAL,
		DigitalOn = ON,

		/// <summary>
		/// A panel heard on the network; the presentation shows it as connected and in
		/// operational isolation mode.
		/// </summary>
		Detected = 78,
		Connected = Detected,
		OperationalIsolationMode = Detected,
		/// <summary>
		/// A panel gone silent.
		/// </summary>
		Missed = 79,
		FailureIsolationMode = Missed,

		/// <summary>
		/// The node licence: never renewed, or expired.
		/// </summary>
		SILS_NotUsed = 80,
		UnlicencedState = SILS_NotUsed,
		NoSystemLicence = SILS_NotUsed,
		LicenseExpired = SILS_NotUsed,
		SILS_Good = 81,
		/// <summary>
		/// Not renewed for an hour; the countdown to expiry runs.
		/// </summary>
		SILS_GoodTimeExpired = 82,
		LicenseCountdown = SILS_GoodTimeExpired
	}
}
