/*
 * Builds the text commands for a device (gyb, txtrg, sniff, mem, memlr, memr, memers, stop) and
 * parses what comes back, either as text lines in RespLine or as a byte stream in RespBin. A Set*
 * method stamps m_CommandRsp with the send time and sets iResult to -1. The parsers later set
 * iResult to 0 for OK or 1 for NG, and GetRetCmd polls that value. Binary gyb records are split
 * into time and three axis values, then added to m_rspBinDat and, when m_flgWrite is set, written
 * as CSV lines through m_fileAccess. Memory-list lines are stored per entry slot in m_rspMemlrDat.
 */
using System;
using System.Collections.Generic;

public class GybCmd : CmdResp
{
    /// <summary>
    /// Holds received bytes across RespBin calls, so a record split over two reads is completed by
    /// the next call.
    /// </summary>
    protected List<byte> m_RxBin;

    protected string m_strCmd;
    /// <summary>
    /// Set when the buffer no longer starts with a valid record. RespBin then drops bytes until it
    /// finds a 0xc1 delimiter. The flag stays set across calls until that byte arrives.
    /// </summary>
    protected bool m_bSnoop;

    /// <summary>
    /// Filled through the ref argument of IsBatt and returned by getBattDat.
    /// </summary>
    protected float m_fVolt;

    protected dataReceiveGybCmd m_rspBinDat;

    protected bool m_flgWrite;

    protected MyFileAccess m_fileAccess;

    protected bool m_flgWriteTimeFormat;

    /// <summary>
    /// Shared between the Set* methods, which reset it, the parsers, which set iResult, and
    /// GetRetCmd, which reads it. It is created with iResult 0, so GetRetCmd returns 0 at once if
    /// no Set* call came first.
    /// </summary>
    protected readonly _command_resp m_CommandRsp;

    protected dataReceiveMemlrCmd m_rspMemlrDat;

    /// <summary>
    /// Slot number (1 to 8) of the last "mem entry N" header seen. 0 means no header is pending,
    /// and data lines are then ignored.
    /// </summary>
    protected int m_flgMemlrNo;

    protected List<string> m_lstMemList;

    public GybCmd()
    {
        m_RxBin = new List<byte>();
        m_rspBinDat = new dataReceiveGybCmd();
        m_rspBinDat.init();
        m_fileAccess = new MyFileAccess();
        m_CommandRsp = new _command_resp();
        m_rspMemlrDat = new dataReceiveMemlrCmd();
        m_rspMemlrDat.init();
    }

    /// <summary>
    /// The start time is zero-padded to nine digits and gets a "+" prefix when bAbsolute is false.
    /// For example (false, 1500, 10, 100, 1) gives "gyb +000001500 10 100 1".
    /// </summary>
    protected string GetGybCmd(Boolean bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
    {
        string strAbsolute;

        if (bAbsolute == true)
        {
            strAbsolute = "";
        }
        else
        {
            strAbsolute = "+";
        }

        return "gyb " + strAbsolute + nStartTime.ToString("000000000") + " " + nSampling.ToString() + " " + nCount.ToString() + " " + nTimes.ToString();
    }

    /// <summary>
    /// Three literal "n" fields sit between the start time and the three threshold values. For
    /// example ("AA", false, "10", "1", "2", "3") gives "txtrg AA +10 n n n 1 2 3".
    /// </summary>
    protected string GetTrgCmd(string BDadd,Boolean bAbsolute, string nStartTime,string nTrgGX, string nTrgGY, string nTrgGZ)
    {
        string strAbsolute;
        string strSpace;

        if (bAbsolute == true)
        {
            strAbsolute = "";
        }
        else
        {
            strAbsolute = "+";
        }

        strSpace = " ";
        return "txtrg " + BDadd + strSpace + strAbsolute + nStartTime + " " + "n" + " " + "n" + " " + "n" + " " + nTrgGX + strSpace + nTrgGY + strSpace + nTrgGZ;
    }

    /// <summary>
    /// Unlike the other builders, these strings already end in CR LF.
    /// </summary>
    protected string GetSniffCmd(Boolean bAbsolute, Boolean flgOff)
    {
        if (flgOff == true) return "sniff off\r\n";

        return "sniff 5\r\n";
    }

    protected string GetMemCmd(Boolean bAbsolute, int iMode)
    {
        return "mem" + " " + iMode.ToString();
    }

    protected string GetMemlrCmd(Boolean bAbsolute)
    {
        return "memlr";
    }

    protected string GetMemrCmd(Boolean bAbsolute, int iLst)
    {
        return "memr" + " " + iLst.ToString();
    }

    protected string GetMemersCmd(Boolean bAbsolute)
    {
        return "memers";
    }

    /// <summary>
    /// Matches each reply line against the command named in strCmdToken[0], ignoring case. It
    /// returns false once a final OK or NG (or a batt "volt:" line) is recognised, and true
    /// otherwise, including for null or empty tokens.
    /// </summary>
    public override Boolean RespLine(string[] strCmdToken , string strLine)
    {
        if (strCmdToken == null) return true;
        if (strCmdToken.Length <= 0) return true;

        //sett コマンド応答のチェック用
        if (strCmdToken[0].ToLower() == "sett")
        {
            if (string.Compare(strLine.ToLower(), "ok") == 0)
            {
                m_CommandRsp.iResult = 0;
                System.Diagnostics.Debug.WriteLine("sett command ret OK");
                return false;
            }
            else if (string.Compare(strLine.ToLower(), "ng") == 0)
            {
                m_CommandRsp.iResult = 1;
                System.Diagnostics.Debug.WriteLine("sett command ret NG");
                return false;
            }
        }
        //batt コマンド応答のチェック用
        if (strCmdToken[0].ToLower() == "batt")
        {
            // The length check comes first so that Substring cannot throw on lines shorter than
            // five characters.
            if (strLine.Length >= 5 && strLine.Substring(0, 5).ToLower() == "volt:")
            {
                m_CommandRsp.iResult = 0;
                System.Diagnostics.Debug.WriteLine("batt command ret volt:");
                return false;
            }
            else if (string.Compare(strLine.ToLower(), "ok") == 0)
            {
                m_CommandRsp.iResult = 0;
                System.Diagnostics.Debug.WriteLine("batt command ret OK");
                return false;
            }
            else if (string.Compare(strLine.ToLower(), "ng") == 0)
            {
                m_CommandRsp.iResult = 1;
                System.Diagnostics.Debug.WriteLine("batt command ret NG");
                return false;
            }
        }
        //txtrg コマンド応答のチェック用
        if (strCmdToken[0].ToLower() == "txtrg")
        {
            if (string.Compare(strLine.ToLower(), "ok") == 0)
            {
                m_CommandRsp.iResult = 0;
                System.Diagnostics.Debug.WriteLine("txtrg command ret OK");
                return false;
            }
            else if (string.Compare(strLine.ToLower(), "ng") == 0)
            {
                m_CommandRsp.iResult = 1;
                System.Diagnostics.Debug.WriteLine("txtrg command ret NG");
                return false;
            }
        }
        //gyb コマンド応答のチェック用
        if (strCmdToken[0].ToLower() == "gyb")
        {
            if (string.Compare(strLine.ToLower(), "ok") == 0)
            {
                m_CommandRsp.iResult = 0;
                System.Diagnostics.Debug.WriteLine("gyb command ret OK");
                return false;
            }
            else if (string.Compare(strLine.ToLower(), "ng") == 0)
            {
                m_CommandRsp.iResult = 1;
                System.Diagnostics.Debug.WriteLine("gyb command ret NG");
                return false;
            }
        }
        //memlr コマンド応答のチェック用
        if (strCmdToken[0].ToLower() == "memlr")
        {
            // The headers are matched by prefix. The data line that follows a header is passed to
            // OnMemlrRecord using the slot number kept in m_flgMemlrNo.
            if (strLine.Length >= 11 && strLine.Substring(0, 11).ToLower() == "mem entry 1")
            {
                m_flgMemlrNo = 1;
            }
            else if (strLine.Length >= 11 && strLine.Substring(0, 11).ToLower() == "mem entry 2")
            {
                m_flgMemlrNo = 2;
            }
            else if (strLine.Length >= 11 && strLine.Substring(0, 11).ToLower() == "mem entry 3")
            {
                m_flgMemlrNo = 3;
            }
            else if (strLine.Length >= 11 && strLine.Substring(0, 11).ToLower() == "mem entry 4")
            {
                m_flgMemlrNo = 4;
            }
            else if (strLine.Length >= 11 && strLine.Substring(0, 11).ToLower() == "mem entry 5")
            {
                m_flgMemlrNo = 5;
            }
            else if (strLine.Length >= 11 && strLine.Substring(0, 11).ToLower() == "mem entry 6")
            {
                m_flgMemlrNo = 6;
            }
            else if (strLine.Length >= 11 && strLine.Substring(0, 11).ToLower() == "mem entry 7")
            {
                m_flgMemlrNo = 7;
            }
            else if (strLine.Length >= 11 && strLine.Substring(0, 11).ToLower() == "mem entry 8")
            {
                m_flgMemlrNo = 8;
            }
            else if (strLine.Length >= 2 && strLine.Substring(0, 2).ToLower() == "ok")
            {
                m_CommandRsp.iResult = 0;
                System.Diagnostics.Debug.WriteLine("memlr command ret OK");
            }
            else
            {
                if (m_flgMemlrNo != 0)
                {
                    OnMemlrRecord(m_flgMemlrNo, strLine);
                }
            }
        }
        //memers コマンド応答のチェック用
        if (strCmdToken[0].ToLower() == "memers")
        {
            if (string.Compare(strLine.ToLower(), "ok") == 0)
            {
                m_CommandRsp.iResult = 0;
                System.Diagnostics.Debug.WriteLine("memers command ret OK");
                return false;
            }
            else if (string.Compare(strLine.ToLower(), "ng") == 0)
            {
                m_CommandRsp.iResult = 1;
                System.Diagnostics.Debug.WriteLine("memers command ret NG");
                return false;
            }
        }
        //mem コマンド応答のチェック用
        if (strCmdToken[0].ToLower() == "mem")
        {
            if (string.Compare(strLine.ToLower(), "ok") == 0)
            {
                m_CommandRsp.iResult = 0;
                System.Diagnostics.Debug.WriteLine("mem command ret OK");
                return false;
            }
            else if (string.Compare(strLine.ToLower(), "ng") == 0)
            {
                m_CommandRsp.iResult = 1;
                System.Diagnostics.Debug.WriteLine("mem command ret NG");
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Appends the new bytes and loops until the buffer is empty or too short to decide. Each pass
    /// tries battery, OK and NG replies first, then a 14-byte gyb record. A record is "g" "y" "b",
    /// then 10 data bytes, then a 0xc1 terminator at index 13.
    /// </summary>
    public override void RespBin(string[] strCmdToken, List<byte> RxBuf)
    {
        bool ret;

        m_RxBin.AddRange(RxBuf);

        // With nothing buffered there is nothing to parse, so the loop is skipped.
        if (m_RxBin.Count == 0) return;
        while (true)
        {
            
            if (m_bSnoop == true)
            {
                // Resynchronising: every byte before the next 0xc1 is discarded. If none is found
                // the buffer empties, m_bSnoop stays true, and the scan resumes on the next call.
                while (m_RxBin.Count > 0)
                {
                    if (m_RxBin[0] == 0xc1)
                    {
                        break;
                    }
                    else
                    {
                        m_RxBin.RemoveRange(0, 1);
                    }
                }
                if (m_RxBin.Count > 0)
                {
                    m_bSnoop = false;
                    // The delimiter itself is removed, so parsing restarts at the byte after it.
                    m_RxBin.RemoveRange(0, 1);
                }
            }
            
            ret = IsBatt(ref m_RxBin, ref m_fVolt);
            if (ret == true)
            {
                System.Diagnostics.Debug.WriteLine("GybCmd::RespBin() volt " + m_fVolt.ToString());
            }
            else
            {
                ret = IsOk(ref m_RxBin);
                if (ret == true)
                {
                    m_CommandRsp.iResult = 0;
                    System.Diagnostics.Debug.WriteLine("GybCmd::RespBin() OK found");
                }
                else
                {
                    ret = IsNg(ref m_RxBin);
                    if (ret == true)
                    {
                        m_CommandRsp.iResult = 1;
                        System.Diagnostics.Debug.WriteLine("GybCmd::RespBin() NG found");
                    }
                    else if (m_RxBin.Count >= 14)
                    {
                        // Both the header and the terminator must match before the record is
                        // consumed. Otherwise snoop mode is turned on, and the next pass drops
                        // bytes up to the next 0xc1.
                        if (m_RxBin[0] == 'g' && m_RxBin[1] == 'y' && m_RxBin[2] == 'b' && m_RxBin[13] == 0xc1)
                        {
                            OnOneRecord(m_RxBin);

                            m_RxBin.RemoveRange(0, 14);
                        }
                        else
                        {
                            m_bSnoop = true;
                        }
                    }
                    else
                    {
                        // Fewer than 14 bytes and no recognised reply, so the loop waits for more
                        // data rather than treating a partial record as bad.
                        break;
                    }
                }
            }
            
            if (m_RxBin.Count == 0) break;
        }

    }

    /// <summary>
    /// Reads one record starting at index 0 of the buffer. RespBin removes the 14 bytes only after
    /// this returns.
    /// </summary>
    public void OnOneRecord(List<byte> RxBin)
    {
        short iGx;
        short iGy;
        short iGz;

        uint nAllmSec;

        Union1 conv = new Union1();

        //time division
        nAllmSec = RxBin[3] * 256u;
        // Bytes 3 to 6 are combined most-significant first. For example 00 01 02 03 gives
        // ((0*256+1)*256+2)*256+3 = 66051.
        nAllmSec = (nAllmSec + RxBin[4]) * 256;
        nAllmSec = (nAllmSec + RxBin[5]) * 256;
        nAllmSec = nAllmSec + RxBin[6];
        // x-component division
        conv.b1 = RxBin[7];
        conv.b0 = RxBin[8];
        iGx = conv.a;
        //y-component division
        conv.b1 = RxBin[9];
        conv.b0 = RxBin[10];
        iGy = conv.a;
        //z-component division
        conv.b1 = RxBin[11];
        conv.b0 = RxBin[12];
        iGz = conv.a;

        m_rspBinDat.addData(nAllmSec, iGx, iGy, iGz);

        // CSV output happens only while m_flgWrite is set. The record is stored in m_rspBinDat
        // before this check either way.
        if (m_flgWrite == true)
        {
            if (m_flgWriteTimeFormat == true)
            {
                uint nmSec;
                uint nSec;
                uint nMin;
                uint nHor;
                string strStr2;

                // Splits the time into hours, minutes, seconds and milliseconds. For example
                // 3723456 gives nSec 3723 and nmSec 456, then seconds 3, minutes 62 % 60 = 2, and
                // hours 1, written as "010203456". Hours do not wrap, so 100 hours or more widens
                // the field.
                nSec = nAllmSec / 1000;
                nmSec = nAllmSec - (nSec * 1000);
                nSec = nSec % 60;
                nMin = nAllmSec / (60 * 1000);
                nMin = nMin % 60;
                nHor = nAllmSec / (60 * 1000 * 60);

                // The empty field between "gyb" and the time keeps the same column layout as the
                // untimed format below.
                strStr2 = "gyb" + "," + "," + nHor.ToString("00") + nMin.ToString("00") + nSec.ToString("00") + nmSec.ToString("000") + "," + iGx.ToString() + "," + iGy.ToString() + "," + iGz.ToString();
                m_fileAccess.write(ref strStr2);
            }
            else
            {
                string strStr;

                strStr = "gyb" + "," + "," + nAllmSec.ToString() + "," + iGx.ToString() + "," + iGy.ToString() + "," + iGz.ToString();
                m_fileAccess.write(ref strStr);
            }
        }
    }

    /// <summary>
    /// Entries 1 to 8 go to array slots 0 to 7, trimmed, with each tab replaced by two spaces.
    /// Other numbers store nothing.
    /// </summary>
    public void OnMemlrRecord(int iMemNo, string strMemlrDat)
    {
        switch (iMemNo)
        {
            case 1:
                m_rspMemlrDat.arrMemlrData[0] = strMemlrDat.Trim().Replace("\t","  ");
                break;
            case 2:
                m_rspMemlrDat.arrMemlrData[1] = strMemlrDat.Trim().Replace("\t","  ");
                break;
            case 3:
                m_rspMemlrDat.arrMemlrData[2] = strMemlrDat.Trim().Replace("\t","  ");
                break;
            case 4:
                m_rspMemlrDat.arrMemlrData[3] = strMemlrDat.Trim().Replace("\t","  ");
                break;
            case 5:
                m_rspMemlrDat.arrMemlrData[4] = strMemlrDat.Trim().Replace("\t","  ");
                break;
            case 6:
                m_rspMemlrDat.arrMemlrData[5] = strMemlrDat.Trim().Replace("\t","  ");
                break;
            case 7:
                m_rspMemlrDat.arrMemlrData[6] = strMemlrDat.Trim().Replace("\t","  ");
                break;
            case 8:
                m_rspMemlrDat.arrMemlrData[7] = strMemlrDat.Trim().Replace("\t","  ");
                break;
            default:
                break;
        }
        // Clearing the slot means only the first line after each "mem entry" header is stored. Any
        // later lines are ignored until the next header.
        m_flgMemlrNo = 0;
    }

    /// <summary>
    /// The Set* methods only prepare m_strCmd and arm m_CommandRsp. They do not send anything, and
    /// each must run before GetRetCmd so that the timeout counts from the right moment.
    /// </summary>
    public void SetGybCmd(Boolean bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        m_strCmd = this.GetGybCmd(bAbsolute, nStartTime, nSampling, nCount, nTimes);
    }

    /// <summary>
    /// The Send* methods write directly and leave m_CommandRsp untouched, so a GetRetCmd after them
    /// reflects whatever result was last stored.
    /// </summary>
    public void SendGybCmd(Boolean bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
    {
        raise_OnWriteCmd(false, this.GetGybCmd(bAbsolute, nStartTime, nSampling, nCount, nTimes));
    }

    public void SetStopAllCmd()
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        m_strCmd = "stop all";
    }

    public void SendStopAllCmd()
    {
        raise_OnWriteCmd(true , "stop all");
    }

    public Boolean StopTxtrg()
    {
        return raise_OnWriteCmd(true, "stop txtrg");
    }

    public void SetTrgCmd(string strBDadd,Boolean bAbsolute, string nStartTime, string nTrgGX, string nTrgGY, string nTrgGZ)
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        m_strCmd = GetTrgCmd(strBDadd, bAbsolute, nStartTime, nTrgGX, nTrgGY, nTrgGZ);
    }

    public Boolean SendTrgCmd(string strBDadd, Boolean bAbsolute, string nStartTime, string nTrgGX, string nTrgGY, string nTrgGZ)
    {
        return raise_OnWriteCmd(false, GetTrgCmd(strBDadd, bAbsolute, nStartTime, nTrgGX, nTrgGY, nTrgGZ));
    }

    public void SetSniffCmd(Boolean bAbsolute,Boolean flgOff)
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        if (flgOff == true)
        {
            m_strCmd = "sniff off\r\n";
        }
        else
        {
            m_strCmd = "sniff 5\r\n";
        }
    }

    public void SetSettCmd(Boolean bAbsolute,ValueType dt)
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        m_strCmd = GetSettCmd(bAbsolute, dt);
    }

    /// <summary>
    /// Polls until a parser stores a result. It returns 0 for OK, 1 for NG, 2 once more than 5000
    /// ms have passed since dtSendDt, and 99 if reading the state throws. The loop does not sleep
    /// between checks.
    /// </summary>
    public int GetRetCmd()
    {
        while (true)
        {
            try
            {
                DateTime dtNow = DateTime.Now;

                short iResult = this.m_CommandRsp.iResult;
                if (iResult != -1)
                {
                    return iResult;
                }

                DateTime t = this.m_CommandRsp.dtSendDt.AddMilliseconds(5000.0);
                if (DateTime.Compare(dtNow, t) > 0)
                {
                    return 2;
                }
            }
            catch
            {
                break;
            }
        }

        return 99;
    }

    public float getBattDat()
    {
        return m_fVolt;
    }

    /// <summary>
    /// Assigns the stored m_rspBinDat to the caller's variable.
    /// </summary>
    public void getRspBinDat(ref dataReceiveGybCmd listData)
    {
        listData = m_rspBinDat;
    }

    public void getRspMemlrDat(ref dataReceiveMemlrCmd memlrData)
    {
        memlrData = m_rspMemlrDat;
    }

    public void delLstRspBinDat(int iSize)
    {
        m_rspBinDat.delList(iSize);
    }

    public Boolean IsOpen()
    {
        return m_fileAccess.m_swSaveCsvFile != null;
    }

    /// <summary>
    /// The folder and file name are joined with a backslash. The method returns true when the open
    /// call reports true.
    /// </summary>
    public Boolean openCsvFile( string strFilePath, string strFileName, Boolean flg)
    {
        if (m_fileAccess.open(strFilePath + "\\" + strFileName, flg) == true)
        {
            return true;
        }
        m_flgWrite = true;
        return false;
    }

    public void closeCsvFile()
    {
        // Close is called only when a writer exists, so calling this without an open file does
        // nothing.
        if (m_fileAccess.m_swSaveCsvFile != null)
        {
            m_fileAccess.close();
        }
    }

    /// <summary>
    /// Clears the collected records and then re-initialises the container, the same init call the
    /// constructor makes.
    /// </summary>
    public void init()
    {
        m_rspBinDat.clrList();
        m_rspBinDat.init();
    }

    public void setWriteTimeFormat(Boolean flg)
    {
        m_flgWriteTimeFormat = flg;
    }

    public void SetMemCmd(Boolean bAbsolute,int iMode)
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        m_strCmd = GetMemCmd(bAbsolute,iMode);
    }

    public void SetMemlrCmd(Boolean bAbsolute)
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        m_strCmd = GetMemlrCmd(bAbsolute);
    }

    public void SetMemrCmd(Boolean bAbsolute,int iLst)
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        m_strCmd = GetMemrCmd(bAbsolute, iLst);
    }

    public void SetMemersCmd(Boolean bAbsolute)
    {
        m_CommandRsp.dtSendDt = DateTime.Now;
        m_CommandRsp.iResult = -1;
        m_strCmd = GetMemersCmd(bAbsolute);
    }

    /// <summary>
    /// Always builds the command with bAbsolute true. Like the other Send-style methods, it returns
    /// the result of raise_OnWriteCmd without arming m_CommandRsp.
    /// </summary>
    public Boolean SetMemMode(Boolean bCmdTrace,int iMemMode)
    {
        string strCmd;

        strCmd =  GetMemCmd(true, iMemMode);
        return raise_OnWriteCmd(bCmdTrace, strCmd);
    }

    public Boolean GetMemList(Boolean bCmdTrace)
    {
        return raise_OnWriteCmd(bCmdTrace, "memlr");
    }

    public Boolean GetMemData(Boolean bCmdTrace,int iMemNo)
    {
        string strCmd;

        strCmd = GetMemrCmd(true, iMemNo);
        return raise_OnWriteCmd(bCmdTrace, strCmd);
    }

    public Boolean DelMemData(Boolean bCmdTrace)
    {
        return raise_OnWriteCmd(bCmdTrace, "memers");
    }

    /// <summary>
    /// iResult is -1 while a reply is pending, 0 for OK and 1 for NG. dtSendDt is the reference
    /// time for the 5000 ms timeout in GetRetCmd.
    /// </summary>
    public class _command_resp
    {
        public string strCmdName;
        public DateTime dtSendDt;
        public short iResult;

        public _command_resp()
        {
        }
    }
}
