/// <summary>
/// Holds eight string slots, which start as null and become empty strings after init.
/// </summary>
public class dataReceiveMemlrCmd
{
    public string[] arrMemlrData;

    public dataReceiveMemlrCmd()
    {
        arrMemlrData = new string[0x08];
    }

    public void init()
    {
        for (int i = 0; i < arrMemlrData.Length; i++)
        {
            this.arrMemlrData[i] = "";
        }
    }
}
