using System.IO;
using System.Runtime.InteropServices;

public class MyFileAccess
{
	public string m_strFilePath;
	public StreamWriter m_swSaveCsvFile;

	public MyFileAccess()
	{
        m_strFilePath = "";
        m_swSaveCsvFile = null;
    }

	public void close()
	{
        if (m_strFilePath != "")
		{
            StreamWriter wTmp = m_swSaveCsvFile;
            if (wTmp != null)
            {
                wTmp.Close();
                m_swSaveCsvFile = null;
            }
		}
	}

	public void  write(ref string strBuffer)
	{
        StreamWriter wTmp = m_swSaveCsvFile;
        if (wTmp != null)
        {
            wTmp.WriteLine(strBuffer);
        }
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsOpen()
	{
        return (m_swSaveCsvFile != null);
	}


}
