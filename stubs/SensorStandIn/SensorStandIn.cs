//==================================================================================
// Stand-in for one wireless motion sensor (model ageb, agb, gyb or senb) behind a
// Bluetooth serial port. It is not the sensor's firmware: it reads and writes the
// sensor's end of a socat pty pair and answers as ../../shared/PROTOCOL.md says.
// Its clock is the PC's time of day; sample values are computed from the time.
//
//   mono SensorStandIn.exe MODEL PTY_PATH      (stubs/sensor.sh starts it)
//==================================================================================
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

class SensorStandIn
{
    static string m_strModel;
    static FileStream m_fsOut;
    static readonly object m_lockOut = new object();
    static int m_iMemMode;
    static readonly List<List<byte[]>> m_lstMemEntry = new List<List<byte[]>>();
    static readonly List<string> m_lstMemInfo = new List<string>();
    static int m_iRun;              // 測定の世代。変わると送信中の測定は止まる
    static float m_fVolt = 3.7f;

    static int Main(string[] args)
    {
        if (args.Length < 2 || Array.IndexOf(new[] { "ageb", "agb", "gyb", "senb" }, args[0]) < 0)
        {
            Console.Error.WriteLine("usage: SensorStandIn.exe ageb|agb|gyb|senb PTY_PATH");
            return 2;
        }
        m_strModel = args[0];
        while (true)
        {
            // プログラム側が閉じても、次に開かれるまで待って読み続ける
            using (FileStream fsIn = new FileStream(args[1], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (m_fsOut = new FileStream(args[1], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                try
                {
                    ReadLines(fsIn);
                }
                catch (IOException)
                {
                }
            }
            Thread.Sleep(200);
        }
    }

    static void ReadLines(FileStream fsIn)
    {
        StringBuilder sbLine = new StringBuilder();
        byte[] buf = new byte[256];
        int iRead;
        while ((iRead = fsIn.Read(buf, 0, buf.Length)) > 0)
        {
            for (int i = 0; i < iRead; i++)
            {
                if (buf[i] == '\n')
                {
                    string strLine = sbLine.ToString().Trim();
                    sbLine.Clear();
                    if (strLine.Length > 0)
                    {
                        Console.WriteLine("< " + strLine);
                        OnCommand(strLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
                else if (buf[i] != '\r')
                {
                    sbLine.Append((char)buf[i]);
                }
            }
        }
    }

    static void Send(byte[] data)
    {
        lock (m_lockOut)
        {
            m_fsOut.Write(data, 0, data.Length);
            m_fsOut.Flush();
        }
    }

    static void SendLine(string strLine)
    {
        Console.WriteLine("> " + strLine);
        Send(Encoding.ASCII.GetBytes(strLine + "\r\n"));
    }

    static void OnCommand(string[] arrTok)
    {
        uint nStart;
        int nInterval, nCount, nTimes, iNo;
        switch (arrTok[0])
        {
            case "ageb":
            case "agb":
            case "gyb":
            case "senb":
                if (arrTok[0] != m_strModel || arrTok.Length != 5 || !ParseStart(arrTok[1], out nStart)
                    || !int.TryParse(arrTok[2], out nInterval) || !int.TryParse(arrTok[3], out nCount)
                    || !int.TryParse(arrTok[4], out nTimes) || nInterval <= 0 || nCount <= 0 || nTimes <= 0)
                {
                    SendLine("ng");
                    return;
                }
                SendLine("ok");
                StartRun(Delay(arrTok[1], nStart), nInterval, (long)nCount * nTimes, m_iMemMode);
                break;
            case "txtrg":
                if (arrTok.Length < 9 || !ParseStart(arrTok[2], out nStart))
                {
                    SendLine("ng");
                    return;
                }
                SendLine("ok");
                StartRun(Delay(arrTok[2], nStart), 100, long.MaxValue, 0);
                break;
            case "stop":
                Interlocked.Increment(ref m_iRun);
                SendLine("ok");
                break;
            case "batt":
                SendLine("volt:" + m_fVolt.ToString("0.000"));
                break;
            case "sniff":
            case "gsensor":
            case "sett":
                SendLine("ok");
                break;
            case "mem":
                if (arrTok.Length != 2 || !int.TryParse(arrTok[1], out iNo) || iNo < 0 || iNo > 2)
                {
                    SendLine("ng");
                    return;
                }
                m_iMemMode = iNo;
                SendLine("ok");
                break;
            case "memlr":
                lock (m_lstMemEntry)
                {
                    for (int i = 0; i < m_lstMemEntry.Count; i++)
                    {
                        SendLine("mem entry " + (i + 1));
                        SendLine(m_lstMemInfo[i] + " records " + m_lstMemEntry[i].Count);
                    }
                }
                SendLine("ok");
                break;
            case "memr":
                List<byte[]> lstRec = null;
                lock (m_lstMemEntry)
                {
                    if (arrTok.Length == 2 && int.TryParse(arrTok[1], out iNo) && iNo >= 1 && iNo <= m_lstMemEntry.Count)
                    {
                        lstRec = new List<byte[]>(m_lstMemEntry[iNo - 1]);
                    }
                }
                if (lstRec == null)
                {
                    SendLine("ng");
                    return;
                }
                SendLine("ok");
                foreach (byte[] rec in lstRec)
                {
                    Send(rec);
                }
                break;
            case "memers":
                lock (m_lstMemEntry)
                {
                    m_lstMemEntry.Clear();
                    m_lstMemInfo.Clear();
                }
                SendLine("ok");
                break;
            default:
                SendLine("ng");
                break;
        }
    }

    // [+]TTTTTTTTT：曜日(0～6)＋ミリ秒8桁
    static bool ParseStart(string strStart, out uint nStart)
    {
        string strNum = strStart.StartsWith("+") ? strStart.Substring(1) : strStart;
        return uint.TryParse(strNum, out nStart) && strNum.Length == 9 && nStart % 100000000 < 86400000;
    }

    static int Delay(string strStart, uint nStart)
    {
        int iMs = (int)(nStart % 100000000);
        if (strStart.StartsWith("+"))
        {
            return iMs;
        }
        DateTime dtNow = DateTime.Now;
        int iDays = ((int)(nStart / 100000000) - (int)dtNow.DayOfWeek + 7) % 7;
        double dDelay = iDays * 86400000.0 + iMs - dtNow.TimeOfDay.TotalMilliseconds;
        return dDelay > 0 ? (int)Math.Min(dDelay, int.MaxValue) : 0;
    }

    static void StartRun(int iDelay, int nInterval, long nRecords, int iMemMode)
    {
        int iRun = Interlocked.Increment(ref m_iRun);
        List<byte[]> lstEntry = null;
        if (iMemMode != 0)
        {
            lock (m_lstMemEntry)
            {
                if (m_lstMemEntry.Count < 8)
                {
                    lstEntry = new List<byte[]>();
                    m_lstMemEntry.Add(lstEntry);
                    m_lstMemInfo.Add(DateTime.Now.AddMilliseconds(iDelay).ToString("yyyy/MM/dd HH:mm:ss") + " " + m_strModel + " " + nInterval + "ms");
                }
            }
        }
        Thread th = new Thread(() =>
        {
            DateTime dtNext = DateTime.Now.AddMilliseconds(iDelay);
            for (long n = 0; n < nRecords; n++)
            {
                TimeSpan tsWait = dtNext - DateTime.Now;
                if (tsWait > TimeSpan.Zero)
                {
                    Thread.Sleep(tsWait);
                }
                if (iRun != m_iRun)
                {
                    return;
                }
                byte[] rec = Record((uint)DateTime.Now.TimeOfDay.TotalMilliseconds);
                if (lstEntry != null)
                {
                    lock (m_lstMemEntry)
                    {
                        lstEntry.Add(rec);
                    }
                }
                if (iMemMode != 1)
                {
                    try
                    {
                        Send(rec);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
                dtNext = dtNext.AddMilliseconds(nInterval);
            }
        });
        th.IsBackground = true;
        th.Start();
    }

    // 機種名、時刻(4バイト)、16ビット値(上位バイトが先)、0xC1
    static byte[] Record(uint nTime)
    {
        int iValues = m_strModel == "ageb" ? 8 : m_strModel == "agb" ? 6 : 3;
        List<byte> lst = new List<byte>(Encoding.ASCII.GetBytes(m_strModel));
        lst.Add((byte)(nTime >> 24));
        lst.Add((byte)(nTime >> 16));
        lst.Add((byte)(nTime >> 8));
        lst.Add((byte)nTime);
        for (int i = 0; i < iValues; i++)
        {
            // 軸ごとに位相をずらした正弦波（ADは0～1023）
            double dPhase = 2 * Math.PI * (nTime % 2000) / 2000.0 + i * 0.8;
            short v = i >= 6 ? (short)(512 + 400 * Math.Sin(dPhase)) : (short)((i % 2 == 0 ? 1000 : 300) * Math.Sin(dPhase));
            lst.Add((byte)(v >> 8));
            lst.Add((byte)v);
        }
        lst.Add(0xC1);
        return lst.ToArray();
    }
}
