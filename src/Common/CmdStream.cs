/*
 * Frames the bytes of any stream into text lines or a raw binary block. Subclasses supply Read,
 * Write and ReadBufferSize; DataReceived reads one chunk into m_RxBuf and calls AnalyzeRxBuf. In
 * command mode, each CR LF-terminated line goes to RxLine together with the tokens of the last
 * text command, and RxLine's result decides whether line mode continues. Once line mode is off,
 * the whole buffer is handed to RxBin and cleared on every call until SetCmdMode(true). WriteCmd
 * records a command's tokens before sending it, so replies can be matched to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class CmdStream
{
    /// <summary>
    /// Null until WriteCmd is called with bRespBin true; AnalyzeRxBuf checks it before switching a
    /// long unterminated run to binary mode.
    /// </summary>
    protected string[] m_strBinCmdToken;
    protected string[] m_strTextCmdToken;
    protected List<byte> m_RxBuf;
    protected bool m_bCmdMode;
    protected byte m_ChCr = 0x0D;
    protected byte m_ChLf = 0x0A;
    protected string m_strCrLf = "\r\n";

    public CmdStream()
    {
        m_bCmdMode = true;
        m_RxBuf = new List<byte>();
    }

    virtual public int Read(byte[] buffer, int offset, int count)
    {
        return 0;
    }

    virtual public void Write(string text)
    {
    }

    virtual public int BytesToRead
    {
        get { return 0; }
    }

    virtual public int ReadBufferSize
    {
        get { return 0; }
    }

    virtual  public bool RxLine(string[] strCmdToken, string strLine)
    {
        return true;
    }

    virtual public void RxBin(string[] strCmdToken, List<byte> RxBuf)
    {
    }

    public void DataReceived(Object sender, object e)
    {
        int iReadBytes;
        byte[] temp = null;
        int iReadBufferSize = ReadBufferSize;

        // With the base class's ReadBufferSize of 0 this is an empty buffer, so nothing is read.
        temp = new byte[iReadBufferSize];
        try
        {
            iReadBytes = Read(temp, 0, iReadBufferSize);
        }
        catch (TimeoutException)
        {
            iReadBytes = 0;
        };
        if (iReadBytes > 0)
        {
            // Trims the buffer to the bytes actually read, so unused zero bytes are not appended.
            Array.Resize<byte>(ref temp, iReadBytes);
            m_RxBuf.AddRange(temp);

            AnalyzeRxBuf();
        }
     }

    public bool WriteCmd(bool bRespBin, string text)
    {
        if (bRespBin)
        {
            // The tokens are stored before writing and stay stored even if Write then fails.
            m_strBinCmdToken = tokenizer(text, " ");
        }
        else
        {
            m_strTextCmdToken = tokenizer(text, " ");
        }

        try
        {
            Write(text + m_strCrLf);
        }
        catch (Exception)
        {
            // Any write exception becomes a false return.
            return false;
        }

        return true;
    }

    public void SetCmdMode(bool bCmdMode)
    {
        m_bCmdMode = bCmdMode;
    }

    public void ClearRxBuff()
    {
        m_RxBuf.RemoveRange(0, m_RxBuf.Count);
    }

    protected string[] tokenizer(string str, string strSep)
    {
        int i;
        int co = -1;
        bool flag = false;

        string[] strToken = new string[1];

        if (str == null)
        {
            return strToken;
        }

        // Every character in strSep is a separator and runs of them collapse, e.g. "sett  +1"
        // gives ["sett", "+1"]; null, empty or separator-only input gives a one-element array
        // holding null.
        for (i = 0; i < str.Length; i++)
        {
            if (flag == false)
            {
                if (strSep.Contains(str[i].ToString()))
                    continue;
                ++co;
                Array.Resize<string>(ref strToken, co + 1);
                flag = true;
            }

            if (strSep.Contains(str[i].ToString()))
            {
                flag = false;
            }
            else
            {
                strToken[co] += str[i];
            }
        }

        return strToken;
    }

    protected void AnalyzeRxBuf()
    {
        int i;
        if (m_bCmdMode)
        {
            for (i = 0; i < m_RxBuf.Count; i++)
            {
                if (m_RxBuf[i] == m_ChCr)
                {
                    // A CR that is the last byte waits for the next read instead of being treated
                    // as the end of a line.
                    if (i + 1 < m_RxBuf.Count)
                    {
                        if (m_RxBuf[i + 1] == m_ChLf)
                        {
                            byte[] buffer = new byte[i];
                            String strLine;

                            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();

                            m_RxBuf.CopyTo(0, buffer, 0, buffer.Length);
                            // Removes the line together with its CR LF; the line itself is decoded
                            // without them.
                            m_RxBuf.RemoveRange(0, i + 2);

                            strLine = ascii.GetString(buffer);

                            bool bTmp = RxLine(m_strTextCmdToken, strLine);
                            m_bCmdMode = bTmp;

                            if (!bTmp)
                            {
                                break;
                            }
                            // Set to -1 so the loop increment restarts the scan at 0 on the
                            // shortened buffer.
                            i = -1;
                        }
                    }
                }
                else if (i > 80)
                {
                    if (m_strBinCmdToken == null)
                    {
                        // 異常処理
                        string[] s = tokenizer("dummy dummy", " ");
                        m_strBinCmdToken = s;
                        System.Diagnostics.Debug.WriteLine("CmdStream::AnalyzeRxBuf : " + "Long text error! : m_strBinCmdToken[" + string.Join(" ", s) + "]");
                        // With no binary command recorded, the bytes up to here are dropped and
                        // analysis stops until the next read.
                        m_RxBuf.RemoveRange(0, i + 1);
                        return;
                    }
                    else if (m_strBinCmdToken.Length > 0)
                    {
                        // Any tokenizer result has at least one element, so once a binary command
                        // has been recorded, a long run switches to binary mode.
                        m_bCmdMode = false;
                        break;
                    }
                    else
                    {
                        // 異常処理
                        m_RxBuf.RemoveRange(0, i + 1);
                        i = 0;
                    }
                }
            }
        }

        if (m_bCmdMode == false)
        {
            // The token argument is null, not the stored binary tokens, and the buffer is cleared
            // right after, so RxBin must copy anything it needs to keep.
            RxBin(null, m_RxBuf);
            m_RxBuf.RemoveRange(0, m_RxBuf.Count);
        }
    }
}
