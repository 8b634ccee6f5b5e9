namespace DetectComPort
{
    public class DetectSerialPorts
    {
    }
}
