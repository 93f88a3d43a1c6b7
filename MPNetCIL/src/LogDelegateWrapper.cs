using global::System;
using LOG4MP;
using global::System.Runtime.InteropServices;

namespace MPNetCIL
{
	internal class LogDelegateWrapper
	{
		private ILogOutput mDestinationInterface;

		private LogDelegate mDelegate;

		public unsafe LogDelegateWrapper(ILogOutput wrappedInterface)
		{
			mDestinationInterface = wrappedInterface;
			// Keeping the delegate in a field ties its lifetime to this wrapper.
			mDelegate = Log;
		}

		private unsafe void Log(sbyte* ipComponent, LogLevelT iLogLevel, sbyte* ipMessage)
		{
			// The call is dropped when either pointer is null. Both strings are read as
			// null-terminated ANSI text.
			if (ipComponent != null && ipMessage != null)
			{
				IntPtr sptr = new IntPtr(ipComponent);
				String stringAnsi = Marshal.PtrToStringAnsi(sptr);
				LogLevel iLogLevel2 = LogLevelConverter.Convert(iLogLevel);
				IntPtr sptr2 = new IntPtr(ipMessage);
				string stringAnsi2 = Marshal.PtrToStringAnsi(sptr2);
				mDestinationInterface.@Log(stringAnsi, iLogLevel2, stringAnsi2);
			}
		}
	}
}
