public class dataReceiveMemlrCmd
{
    public string[] arrMemlrData;

    public dataReceiveMemlrCmd()
    {
        arrMemlrData = new string[0x08];
    }

    public void init()
    {
        for (int i = 0; i < 0x08; i++)
        {
            this.arrMemlrData[i] = "";
        }
    }
}
