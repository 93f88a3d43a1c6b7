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

		public LSVChangedNodeStateReport(byte nodeNr, byte line, LSVNodeState stateOld, LSVNodeState stateNew)
		{
			mNodeNr = nodeNr;
			mLine = line;
			mStateOld = stateOld;
			mStateNew = stateNew;
		}

		/// <summary>
		/// Reads the native struct at fixed offsets: byte 0 is the node, byte 1 the line, and
		/// 32-bit states at offsets 4 and 8. Bytes 2 and 3 are never read.
		/// </summary>
		public unsafe LSVChangedNodeStateReport(MPNETAPI.LSVChangedNodeStateReportT* iReport)
		{
			mNodeNr = *(byte*)iReport;
			mLine = *((byte*)iReport + 1);
			mStateOld = LSVNodeStateConverter.Convert((MPNETAPI.LSVNodeStateT)(*(int*)((byte*)iReport + 4)));
			mStateNew = LSVNodeStateConverter.Convert((MPNETAPI.LSVNodeStateT)(*(int*)((byte*)iReport + 8)));
		}
	}
}
