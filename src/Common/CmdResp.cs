/*
 * Builds the text commands sent to the device and parses replies at the front of a receive buffer.
 * Commands never touch a port directly: they are passed to whatever is subscribed to OnWriteCmd
 * (SensorStream subscribes its WriteCmd), and that handler's result is returned. RespLine and
 * RespBin are the hooks that SensorStream calls with received lines and binary data. The Is*
 * helpers check a prefix and remove the matched bytes from the list only when it matches, so a
 * caller can try them in turn on the same buffer.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class CmdResp
{
    public CmdResp()
    {
    }

    /// <summary>
    /// The return value decides the receive mode: CmdStream stores it as its command-mode flag, so
    /// returning false switches the stream to passing raw bytes to RespBin.
    /// </summary>
    virtual public bool RespLine(string[] strCmdToken, string strLine)
    {
        return true;
    }
    virtual public void RespBin(string[] strCmdToken, List<byte> RxBuf)
    {
    }

    public bool IsStr(ref List<byte> m_RxBin, string str)
    {
        int i;

        if (m_RxBin.Count >= str.Length)
        {
            for (i = 0; i < str.Length; i++)
            {
                // OR-ing 0x20 folds ASCII capitals to lower case, so the match ignores case and
                // str must be given in lower case; a buffer shorter than str is left untouched.
                byte ch = (byte)(m_RxBin[i] | 0x20);

                if (ch != str[i])
                {
                    return false;
                }
            }

            m_RxBin.RemoveRange(0, str.Length);
            return true;
        }
        return false;
    }

    public bool GetBatt(bool bCmdTrace)
    {
        WriteCmdEvt handler;
        // No CR LF here because CmdStream.WriteCmd appends one; bCmdTrace is passed on as the
        // bRespBin flag, so it chooses which token set the command is stored in.
        string text = "batt";

        handler = m_OnWriteCmd;
        if (handler != null)
        {
            return handler(bCmdTrace, text);
        }

        return false;
    }

    public bool IsBatt(ref List<byte> m_RxBin, ref float fVolt)
    {
        // Needs a whole 12-byte reply: "volt:" then five ASCII characters read as a number, e.g.
        // "volt:3.712" plus two more bytes gives 3.712. The match is case-sensitive, unlike IsStr.
        if (m_RxBin.Count >= 12) {
            if (m_RxBin[0x00] != 'v') {
                return false;
            }
            if (m_RxBin[0x01] != 'o') {
                return false;
            }
            if (m_RxBin[0x02] != 'l') {
                return false;
            }
            if (m_RxBin[0x03] != 't') {
                return false;
            }
            if (m_RxBin[0x04] != ':') {
                return false;
            }

            byte[] volt = new byte[5];
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            
            m_RxBin.CopyTo(5, volt, 0, 5);

            // The 12 bytes are removed before parsing, so if the five characters are not a number,
            // Convert.ToSingle throws after they are already gone.
            m_RxBin.RemoveRange(0, 12);

            fVolt = Convert.ToSingle(ascii.GetString(volt), System.Globalization.CultureInfo.InvariantCulture);

            return true;
        }

        return false;

    }

    public bool IsOk(ref List<byte> m_RxBin)
    {
        int i;

        string ok_str = "ok";

        // Four bytes must be present although only two are compared; all four are removed on a
        // match.
        if (m_RxBin.Count >= 4)
        {
            for (i = 0; i < 2; i++)
            {

                byte ch = (byte)(m_RxBin[i] | 0x20);
                
                if (ch != ok_str[i])
                {
                    return false;
                }
            }

            m_RxBin.RemoveRange(0, 4);

            return true;
        }

        return false;
    }

    public bool IsNg(ref List<byte> m_RxBin)
    {
        int i;

        string ng_str = "ng";

        if (m_RxBin.Count >= 4)
        {
            for (i = 0; i < 2; i++)
            {
                byte ch = (byte)(m_RxBin[i] | 0x20);
                
                if (ch != ng_str[i])
                {
                    return false;
                }
            }

            m_RxBin.RemoveRange(0, 4);

            return true;
        }

        return false;
    }

    public bool SetSniffOff()
    {
        WriteCmdEvt handler;
        string text = "sniff off\r\n";

        handler = m_OnWriteCmd;
        if (handler != null)
        {
            return handler(false, text);
        }

        return false;

    }

    public bool SetSniff()
    {
        WriteCmdEvt handler;
        string text = "sniff 5\r\n";

        handler = m_OnWriteCmd;
        if (handler != null)
        {
            return handler(false, text);
        }

        return false;


    }

    /// <summary>
    /// Add and remove are synchronized. With several subscribers, invoking the combined delegate
    /// returns only the last handler's result.
    /// </summary>
    public event WriteCmdEvt OnWriteCmd
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            m_OnWriteCmd = (WriteCmdEvt)Delegate.Combine(m_OnWriteCmd, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            m_OnWriteCmd = (WriteCmdEvt)Delegate.Remove(m_OnWriteCmd, value);
        }
    }

    private WriteCmdEvt m_OnWriteCmd;

    // [sett]コマンド文字列生成：時刻は曜日(0～6)＋その日のミリ秒8桁
    protected string GetSettCmd(bool bAbsolute, ValueType dt)
    {
        DateTime dtSett = (DateTime)dt;
        // Packs the weekday (Sunday = 0) and the milliseconds since midnight, truncated, into one
        // number, e.g. Tuesday 01:00:00 gives 2 × 100000000 + 3600000 = 203600000. Saturday's
        // largest value, 686399999, still fits in nine digits.
        uint nTime = (uint)dtSett.DayOfWeek * 100000000 + (uint)dtSett.TimeOfDay.TotalMilliseconds;
        // The nine-digit format keeps leading zeros, so Sunday 00:00:01 gives "sett 000001000"; a
        // relative setting adds "+" before the digits.
        return "sett " + (bAbsolute ? "" : "+") + nTime.ToString("000000000");
    }

            
    protected bool raise_OnWriteCmd(bool bRespBin, string text)
    {
        // The delegate is copied into a local first, so an unsubscribe on another thread cannot
        // null it between the check and the call.
        WriteCmdEvt handler = m_OnWriteCmd;
        if (handler != null)
        {
            return handler(bRespBin, text);
        }
        return false;
    }
}
