/*
 * Holds one node's state change as a read-only record: the constructor fixes node number, line,
 * old state and new state, and getter-only properties expose them.
 */
using global::System;

namespace MPNetCIL
{
	public class LSVChangedNodeStateReport
	{
		private byte mNodeNr;

		private byte mLine;

		private LSVNodeState mStateOld;

		private LSVNodeState mStateNew;

		public byte NodeNr
		{
			get
			{
				return mNodeNr;
			}
		}

		public byte Line
		{
			get
			{
				return mLine;
			}
		}

		public LSVNodeState StateOld
		{
			get
			{
				return mStateOld;
			}
		}

		public LSVNodeState StateNew
		{
			get
			{
				return mStateNew;
			}
		}

		/// <summary>
		/// Values are stored as given; nothing checks that stateOld differs from stateNew.
		/// </summary>
		public LSVChangedNodeStateReport(byte nodeNr, byte line, LSVNodeState stateOld, LSVNodeState stateNew)
		{
			mNodeNr = nodeNr;
			mLine = line;
			mStateOld = stateOld;
			mStateNew = stateNew;
		}
	}
}
