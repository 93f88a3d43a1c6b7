/*
 * Top-level handle to the library. It carries the lifecycle calls, accessors for the
 * communication, supervision, settings and configuration facets, the log sink and per-component
 * log levels.
 */
namespace MPNetCIL
{
	public interface IMPNetLibControl
	{
		void Destroy();

		void Initialize();

		void Reinitialize();

		INetCommunication NetCommunication { get; }

		IMPNetLibSettings SystemSettings { get; }

		INodeSupervision NodeSupervision { get; }

		ILineSupervision LineSupervision { get; }

		IMPNetLibConfiguration Configuration { get; }

		ILogOutput LogOutput { set; }

		void SetLogLevel(string ipComponent, LogLevel iLogLevel);

		byte PNA { get; }

		void StopNetworkServices();
	}
}
