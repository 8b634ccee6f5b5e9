/*
 * Wraps one text file writer: open either creates the file and writes the current date and time as
 * its first line, or appends to it. close and write do nothing when no writer exists, and IsOpen
 * reports whether one does.
 */
using System.IO;

public class MyFileAccess
{
	public string m_strFilePath;
	public StreamWriter m_swSaveCsvFile;

	public MyFileAccess()
	{
        m_strFilePath = "";
        m_swSaveCsvFile = null;
    }

	// flg：trueは新規作成してタイトル行（オープン日時）を書込む、falseは追記
	// 戻り値：オープンできた場合false、できない場合true
	public bool open(string strFilePath, bool flg)
	{
        try
        {
            // The second argument is StreamWriter's append flag, so flg true truncates or creates
            // the file.
            m_swSaveCsvFile = new StreamWriter(strFilePath, !flg);
        }
        catch (System.Exception)
        {
            // Failure returns true, the reverse of the usual convention.
            return true;
        }
        m_strFilePath = strFilePath;
        if (flg)
        {
            m_swSaveCsvFile.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
        }
        return false;
	}

	public void close()
	{
        // The path is never cleared, so this check only skips a close before the first successful
        // open.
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

	public bool IsOpen()
	{
        return (m_swSaveCsvFile != null);
	}


}
