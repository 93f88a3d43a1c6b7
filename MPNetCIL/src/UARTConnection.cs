using System.Runtime.InteropServices;
using HW;
using LORLAFEN;

namespace MPNetCIL
{
	public class UARTConnection
	{
		private bool status;

		private unsafe UARTWin32DrvC* driver;

		/// <summary>
		/// Builds a native UART driver at 115200 baud. status becomes true only if construction
		/// succeeded and the driver reports OK.
		/// </summary>
		public unsafe UARTConnection(ushort comPortNumber)
		{
			status = false;
			UARTWin32DrvC* ptr;
			// Raw native allocation of the driver's size; the constructor below runs in place in
			// this block.
			UARTWin32DrvC* ptr2 = (UARTWin32DrvC*)Module1.@new(156u);
			bool flag = false;
			try
			{
				if (ptr2 != null)
				{
					ptr = Module1.ConstructUARTWin32Drv(ptr2, (UARTDrvIF2C.BaudRate)115200, comPortNumber, true);
					flag = true;
				}
				else
				{
					ptr = null;
					flag = true;
				}
			}
			finally
			{
				// flag is still false only if the constructor threw, so the block is freed only
				// then.
				if (!flag)
				{
					Module1.delete(ptr2);
				}
			}
			driver = ptr;
			if (ptr != null && Module1.IsUARTWin32DrvStatusOk(ptr))
			{
				status = true;
			}
		}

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
