/*
 * Administrative states stored as ulong, each on its own bit except NORMAL, so they can be OR-ed:
 * BYPASS | BLOCKED gives 18.
 */
using System;

namespace FSM5000FSIAPI.Version1
{
	[Serializable]
	public enum SIAdminState : ulong
	{
		NORMAL = 0,
		WALKTEST = 1,
		BYPASS = 2,
		ALTERNATIVE_SENSIVITY = 4,
		DAYMODE = 8,
		BLOCKED = 16,
		MONITOR = 32,
		SILENCE = 64,
		MUTING = 128,
		DRILL = 256,
		CONTROLLED_BY_BUTTON = 512,
		UNKNOWN = 1024,
		ARM = 2048,
		SENSORTEST = 4096,
		ARMCODE_NECESSARY = 8192,
		ARMED_ALARM = 16384,
		DISPLAYALARM_ENABLED = 32768,
		WALKTEST_SIMULTANEOUS = 65536
	}
}
