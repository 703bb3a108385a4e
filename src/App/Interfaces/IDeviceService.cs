/*
 * Contract that DeviceService fulfils by listing serial port names and trying to open one.
 */
namespace Plugin.App.Interfaces
{
    public interface IDeviceService
    {
        string[] GetScanners();

        bool CheckScanner(string portName);
    }
}
