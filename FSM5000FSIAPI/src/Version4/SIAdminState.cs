/*
 * Admin flags of an item, one bit each, combined with bitwise OR. None, which is zero, means no
 * flag is set.
 */
using System;

namespace FSM5000FSIAPI.Version4
{
	[Flags]
	[Serializable]
	public enum SIAdminState : ulong
	{
		None = 0,
		Walktest = 1,
		Bypass = 2,
		AlternativeSensitivity = 4,
		DayMode = 8,
		Blocked = 16,
		Monitor = 32,
		Silence = 64,
		Muting = 128,
		Drill = 256,
		ControlledByButton = 512,
		Unknown = 1024,
		Arm = 2048,
		SensorTest = 4096,
		ArmCodeNecessary = 8192,
		ArmedAlarm = 16384,
		EnableDisplayAlarm = 32768,
		WalktestSimultaneous = 65536
	}
}
