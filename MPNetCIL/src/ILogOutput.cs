/*
 * Receives each log line as component name, level and message text.
 */
namespace MPNetCIL
{
	public interface ILogOutput
	{
		void Log(string ipComponent, LogLevel iLogLevel, string ipMessage);
	}
}
