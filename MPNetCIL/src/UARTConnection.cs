/*
 * Creates a UARTWin32DrvC for the given COM port at 115200 baud and records whether it came up.
 * The constructor allocates a native block, constructs the driver in it, and frees the block only
 * if construction throws. GetUnmanaged then returns the raw driver pointer, and GetStatus returns
 * the recorded result.
 */
using System.Runtime.InteropServices;
using HW;
using LORLAFEN;

namespace MPNetCIL
{
	public class UARTConnection
	{
		private bool status;

		private unsafe UARTWin32DrvC* driver;

		public unsafe UARTConnection(ushort comPortNumber)
		{
			status = false;
			UARTWin32DrvC* constructedDriver;
			UARTWin32DrvC* memory = (UARTWin32DrvC*)Module1.@new(156u);
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					constructedDriver = Module1.ConstructUARTWin32Drv(memory, (UARTDrvIF2C.BaudRate)115200, comPortNumber, true);
					constructed = true;
				}
				else
				{
					// A failed allocation leaves the driver null and status false without
					// throwing.
					constructedDriver = null;
					constructed = true;
				}
			}
			finally
			{
				// constructed is still false only if the constructor threw, so the block is freed only
				// then.
				if (!constructed)
				{
					Module1.delete(memory);
				}
			}
			driver = constructedDriver;
			// status becomes true only for a non-null driver whose status check passes; otherwise
			// it keeps its false default.
			if (constructedDriver != null && Module1.IsUARTWin32DrvStatusOk(constructedDriver))
			{
				status = true;
			}
		}

		/// <summary>
		/// Returns null when the allocation failed.
		/// </summary>
		public unsafe UARTWin32DrvC* GetUnmanaged()
		{
			return driver;
		}

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
		public bool GetStatus()
		{
			return status;
		}
	}
}
