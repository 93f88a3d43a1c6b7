/*
 * Converts node states between the managed and native enums by plain numeric casts. It also offers
 * round-trip checks that look values up in a three-entry table. The static constructor pairs each
 * native state with the managed state of the same name, so the checks show whether the names and
 * the numeric casts agree.
 */
using System;
using System.Runtime.InteropServices;

namespace MPNetCIL
{
	public class LSVNodeStateConverter
	{
		/// <summary>
		/// Filled once by the static constructor, which the runtime runs before any static member
		/// of this class is used.
		/// </summary>
		private static LSVNodeStateTable.Entry[] mEntries;

		public static MPNETAPI.LSVNodeStateT Convert(LSVNodeState value)
		{
			new LSVNodeStateTable();
			return (MPNETAPI.LSVNodeStateT)value;
		}

		public static LSVNodeState Convert(MPNETAPI.LSVNodeStateT value)
		{
			new LSVNodeStateTable();
			return (LSVNodeState)value;
		}

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
		public static bool TestLoop(LSVNodeState value)
		{
			new LSVNodeStateTable();
			// True when the value maps to a native state and back to itself through the table.
			return LSVNodeStateTable.TestLoop(value, mEntries);
		}

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
		public static bool TestLoopNumber(LSVNodeState value)
		{
			new LSVNodeStateTable();
			// True when the table's native match has the same number; for example, OK (1) must map
			// to a native OK that is also 1.
			return LSVNodeStateTable.TestLoopNumber(value, mEntries);
		}

		static LSVNodeStateConverter()
		{
			LSVNodeStateTable.Entry[] entries = new LSVNodeStateTable.Entry[3];
			entries[0] = new LSVNodeStateTable.Entry(MPNETAPI.LSVNodeStateT.LSV_NODESTATE_UNDEFINED, LSVNodeState.LSV_NODESTATE_UNDEFINED);
			entries[1] = new LSVNodeStateTable.Entry(MPNETAPI.LSVNodeStateT.LSV_NODESTATE_OK, LSVNodeState.LSV_NODESTATE_OK);
			entries[2] = new LSVNodeStateTable.Entry(MPNETAPI.LSVNodeStateT.LSV_NODESTATE_MISSED, LSVNodeState.LSV_NODESTATE_MISSED);
			mEntries = entries;
		}
	}
}
