/*
 * Adapts a LogDelegate callback to an ILogOutput. It reads the component and message as ANSI C
 * strings, converts the level, and forwards all three.
 */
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
			// Keeping the delegate in a field ties its lifetime to this wrapper, so it is not
			// collected while the wrapper is reachable.
			mDelegate = Log;
		}

		private unsafe void Log(sbyte* ipComponent, LogLevelT iLogLevel, sbyte* ipMessage)
		{
			// A call with either pointer null is dropped without logging.
			if (ipComponent != null && ipMessage != null)
			{
				IntPtr componentPointer = new IntPtr(ipComponent);
				String component = Marshal.PtrToStringAnsi(componentPointer);
				LogLevel logLevel = LogLevelConverter.Convert(iLogLevel);
				IntPtr messagePointer = new IntPtr(ipMessage);
				string message = Marshal.PtrToStringAnsi(messagePointer);
				mDestinationInterface.@Log(component, logLevel, message);
			}
		}
	}
}
