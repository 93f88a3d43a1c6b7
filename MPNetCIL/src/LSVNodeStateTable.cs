/*
 * Holds the lookup logic behind the node-state round-trip checks. Each Entry pairs a native and a
 * managed state, and the two ConvertWithTable overloads scan an entry array linearly in either
 * direction. TestLoop and TestLoopNumber compare the results of that scan, while the Convert
 * overloads ignore any table and cast numerically.
 */
using System.Runtime.InteropServices;

namespace MPNetCIL
{
	public class LSVNodeStateTable
	{
		public class Entry
		{
			public MPNETAPI.LSVNodeStateT NativeState;

			public LSVNodeState ManagedState;

			public Entry(MPNETAPI.LSVNodeStateT nativeState, LSVNodeState managedState)
			{
				this.NativeState = nativeState;
				this.ManagedState = managedState;
			}
		}

		public static MPNETAPI.LSVNodeStateT Convert(LSVNodeState value)
		{
			return (MPNETAPI.LSVNodeStateT)value;
		}

		public static LSVNodeState Convert(MPNETAPI.LSVNodeStateT value)
		{
			return (LSVNodeState)value;
		}

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
		public static bool TestLoop(LSVNodeState value, Entry[] entries)
		{
			MPNETAPI.LSVNodeStateT nativeValue = ConvertWithTable(value, entries);
			// Goes managed to native and back. Because the reverse scan stops at the first native
			// match, two rows sharing a native value would return the earlier row's managed state
			// and fail.
			return value == ConvertWithTable(nativeValue, entries);
		}

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
		public static bool TestLoopNumber(LSVNodeState value, Entry[] entries)
		{
			// Compares numbers across the two enums, which checks that the table agrees with the
			// casts used by Convert.
			return (int)value == (int)ConvertWithTable(value, entries);
		}

		private static MPNETAPI.LSVNodeStateT ConvertWithTable(LSVNodeState value, Entry[] entries)
		{
			int i = 0;
			int count = entries.Length;
			while (i < count)
			{
				if (entries[i].ManagedState == value)
				{
					break;
				}
				i++;
			}
			// On a match, i is that row. With no match, i equals entries.Length, so a value absent
			// from the table (such as 3) or an empty array throws IndexOutOfRangeException here.
			return entries[i].NativeState;
		}

		/// <summary>
		/// Mirror of the overload above: it matches on NativeState and returns the first matching
		/// row's ManagedState, with the same out-of-range case.
		/// </summary>
		private static LSVNodeState ConvertWithTable(MPNETAPI.LSVNodeStateT value, Entry[] entries)
		{
			int i = 0;
			int count = entries.Length;
			while (i < count)
			{
				if (entries[i].NativeState == value)
				{
					break;
				}
				i++;
			}
			return entries[i].ManagedState;
		}
	}
}
