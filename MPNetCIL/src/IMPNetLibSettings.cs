/*
 * Exposes a single call that resets the library's settings to defaults.
 */
namespace MPNetCIL
{
	public interface IMPNetLibSettings
	{
		void SetDefaultSettings();
	}
}
