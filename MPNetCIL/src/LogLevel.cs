/*
 * Log levels spaced by 40, from NONE at 0 to TRACE at 240, with ALL at 255.
 */
namespace MPNetCIL
{
	public enum LogLevel
	{
		LOGLEVEL_NONE = 0,
		LOGLEVEL_FATAL = 40,
		LOGLEVEL_ERROR = 80,
		LOGLEVEL_WARN = 120,
		LOGLEVEL_INFO = 160,
		LOGLEVEL_DEBUG = 200,
		LOGLEVEL_TRACE = 240,
		LOGLEVEL_ALL = 255
	}
}
