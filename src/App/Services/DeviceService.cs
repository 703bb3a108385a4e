/*
 * Lists the machine's serial port names and checks a port by opening and at once closing it. Any
 * exception while building or opening the port, such as a missing or busy port or an unusable
 * name, turns into false instead of propagating.
 */
using System.IO.Ports;
using Plugin.App.Interfaces;

namespace Plugin.App.Services
{
    public class DeviceService : IDeviceService
    {
        public string[] GetScanners() => SerialPort.GetPortNames();

        public bool CheckScanner(string portName)
        {
            try
            {
                using (var port = new SerialPort(portName))
                {
                    port.Open();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
