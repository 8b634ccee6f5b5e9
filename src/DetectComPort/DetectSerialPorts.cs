/*
 * Returns the names of the serial ports the system currently reports.
 */
using System.IO.Ports;

namespace DetectComPort
{
    public class DetectSerialPorts
    {
        // シリアルポート名の一覧
        public static string[] get()
        {
            return SerialPort.GetPortNames();
        }
    }
}
